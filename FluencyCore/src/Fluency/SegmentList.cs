/*
 * Keeps a file's segments as a bindable list with a current-segment cursor, and edits them by
 * merging and splitting. Each insert, replace or removal first tells the parent file that a change
 * is coming, then sets or clears the segment's owner link. With that link, a segment's own setters
 * report through OnSegmentChanging and OnSegmentChanged. List changes reach the parent through
 * OnListChanged. Cursor moves through the SegmentCurr setter validate the index and raise the
 * segment-number event. Next and Prev follow list order unless a filter string is set, in which
 * case Filter chooses the neighbour.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Fluency
{
	[Serializable]
	public class SegmentList : BindingList<SegmentClass>
	{
		/// <summary>
		/// The owning translation file. It is not serialized, and while it is null no events are
		/// forwarded.
		/// </summary>
		[NonSerialized]
		internal FluencyTranslationFile _parent;
		/// <summary>
		/// -1 means the cursor has not been set yet. The getter turns it into 0 on first read.
		/// </summary>
		private int _segmentCurr = -1;
		[XmlIgnore]
		public SegmentClass Current
		{
			get { return this[SegmentCurr]; }
			set { this[SegmentCurr] = value; }
		}
		private string _filtered = "";

		private SegmentClass OldValue;

		public int SegmentCurr
		{
			get
			{
				// The first read goes through the setter, so it is validated and raises the
				// segment-number event. On an empty list the value 0 is allowed.
				if (_segmentCurr < 0)
				{
					this.SegmentCurr = 0;
				}
				return _segmentCurr;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value", (Object)value,
						"New Value cannot be less than zero!");
				}
				// On an empty list only 0 is accepted. Otherwise the index must be between 0 and
				// Count-1, so with 5 items, 4 passes and 5 throws.
				if (Count == 0 && value != 0)
				{
					throw new ArgumentOutOfRangeException("value", "New Value must be zero if there are no items in the collection");
				}
				if (Count != 0 && value >= Count)
				{
					throw new ArgumentOutOfRangeException("value", (Object)value, "New Value cannot be more than or equal to the size of this list (" + Count + ")");
				}
				_segmentCurr = value;
				OnSegmentNumChanged(EventArgs.Empty);
			}
		}

		protected virtual void OnSegmentNumChanged(EventArgs e)
		{
			if (_parent != null)
			{
				_parent.OnSegmentNumChanged(e);
			}
		}

		private int _incompleteSegment;
		public int IncompleteSegment
		{
			get { return _incompleteSegment; }
			set { _incompleteSegment = value; }
		}
		public string Filtered
		{
			get { return _filtered; }
			set { _filtered = value; }
		}
		/// <summary>
		/// Computed on each read by counting the segments that are flagged Incomplete or have a
		/// null or empty target.
		/// </summary>
		[XmlIgnore]
		public int Untranslated
		{
			get
			{
				int i = 0;
				foreach (SegmentClass seg in this)
				{
					if (seg.Incomplete || String.IsNullOrEmpty(seg.TargetRTF))
					{
						i++;
					}
				}
				return i;
			}
		}

		public SegmentList() { }
		/// <summary>
		/// _parent is set before the segments are added, so each Add already forwards its change
		/// notifications to the parent file.
		/// </summary>
		public SegmentList(SentenceList sentenceList, FluencyTranslationFile parent)
		{
			this._parent = parent;
			this.Filtered = sentenceList._filtered;
			foreach (SentenceClass sentence in sentenceList)
			{
				this.Add(new SegmentClass(sentence));
			}
			// This runs after the items are added, so the setter checks the index against them.
			this.SegmentCurr = sentenceList._sentenceCurr;
		}
		public void MarkReady()
		{
			this[SegmentCurr].IsParsed = true;
		}
		public String GetSourceString()
		{
			if (Count == 0)
			{
				return "";
			}
			return this[SegmentCurr].SourceText;
		}
		public String GetSourceString(int segment)
		{
			if (Count == 0)
			{
				return "";
			}
			return this[segment].SourceText;
		}
		/// <summary>
		/// Returns 0 when curSent is out of range, because the exception is swallowed. CurrLen does
		/// the same.
		/// </summary>
		public int CurrStart(int curSent)
		{
			int s = 0;
			try
			{
				s = this[curSent].SourceStart;
			}
			catch { }
			return s;
		}
		public int CurrLen(int curSent)
		{
			int len = 0;
			try
			{
				len = this[curSent].SourceLength;
			}
			catch { }
			return len;
		}
		public void SetIncomplete(bool incomplete)
		{
			foreach (SegmentClass seg in this)
			{
				seg.Incomplete = incomplete;
			}
			// Keeps the incomplete counter in step with the flags: it becomes Count when every
			// segment is incomplete and 0 when none is.
			_incompleteSegment = incomplete ? this.Count : 0;
		}
		/// <summary>
		/// Asks Utilities.DoRangesOverlap whether the point CharIndex falls within the span from
		/// SourceStart to SourceStart+SourceLength. The first match wins, and -1 means no segment
		/// matched.
		/// </summary>
		public int GetWhichSegment(int CharIndex)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (Utilities.DoRangesOverlap(this[i].SourceStart, this[i].SourceLength + this[i].SourceStart, CharIndex, CharIndex))
				{
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// Returns the last segment whose TargetStart is at or below CharIndex, stopping at the
		/// first larger start. With starts 0, 10 and 25 and CharIndex 12, the result is 1. On an
		/// empty list, or when CharIndex comes before every start, the result is 0.
		/// </summary>
		public int GetWhichSegmentFromTar(int CharIndex)
		{
			int i = 0;
			for (int ii = 0; ii < this.Count; ii++)
			{
				if (CharIndex < this[ii].TargetStart)
				{
					break;
				}
				i = ii;
			}
			return i;
		}
		/// <summary>
		/// An index out of range is ignored silently instead of throwing as the setter would.
		/// </summary>
		public void SetCurrent(int newCurr)
		{
			if (newCurr < this.Count && newCurr >= 0)
			{
				this.SegmentCurr = newCurr;
			}
		}
		/// <summary>
		/// At either end the cursor stays where it is. When a filter is set, the move goes through
		/// Filter instead.
		/// </summary>
		public void Prev()
		{
			if (Filtered == null || Filtered == "")
			{
				if (SegmentCurr > 0)
				{
					SegmentCurr -= 1;
				}
			}
			else { Filter(-1); }
		}
		public void Next()
		{
			if (_filtered == null || _filtered == "")
			{
				if ((SegmentCurr + 1) < this.Count)
				{
					SegmentCurr += 1;
				}
			}
			else { Filter(1); }
		}
		/// <summary>
		/// Writes the field directly, so no validation runs and no segment-number event is raised.
		/// </summary>
		public void First()
		{
			_segmentCurr = 0;
		}
		[Obsolete("Use Clear() instead (it will clear other properties too)", true)]
		public void ClearEx()
		{
			_segmentCurr = 0;
			_incompleteSegment = 0;
			Clear();
		}
		/// <summary>
		/// Clear() ends up here, so the cursor, the incomplete counter and the filter are reset
		/// along with the items.
		/// </summary>
		protected override void ClearItems()
		{
			_incompleteSegment = 0;
			_segmentCurr = 0;
			_filtered = "";
			base.ClearItems();
		}
		public void ClearCurrent()
		{
			this[_segmentCurr].Gloss.Clear();
			this[_segmentCurr].IsParsed = false;
		}
		public void Add(int Start, int Length)
		{
			SegmentClass seg = new SegmentClass(Start, Length);
			this.Add(seg);
		}
		public void Add(int start, int length, int noteNum)
		{
			SegmentClass seg = new SegmentClass(start, length);
			seg.NoteNum = noteNum;
			this.Add(seg);
		}
		public void AddRange(System.Collections.Generic.IEnumerable<SegmentClass> items)
		{
			foreach (SegmentClass item in items)
			{
				this.Add(item);
			}
		}
		/// <summary>
		/// The forward branch inserts a blank segment at sentToMerge, which shifts the segments
		/// being merged to sentToMerge+1 through sentToMerge+numMergeSegs. It gives that segment
		/// the source slice and the merged target, then removes the originals. For example, with
		/// sentToMerge 3 and numMergeSegs 2, the old items 3 and 4 move to 4 and 5, are combined
		/// into item 3, and are removed by two RemoveAt(4) calls. The RichTextBox is used as a
		/// scratch buffer for joining RTF.
		/// </summary>
		public void Merge(int Start, int Length, bool mergeForward, string sourceText, bool mergetarget, int sentToMerge, int numMergeSegs)
		{
			RichTextBox tempMergeBox = new RichTextBox();
			if (mergeForward)
			{
				this.Insert(sentToMerge, new SegmentClass());
				int n = numMergeSegs + 1;
				for (int i = 1; i < n; i++)
				{
					this[sentToMerge].SourceText = sourceText.Substring(Start, Length);
					if (mergetarget)
					{
						if (i == 1) { this[sentToMerge].TargetRTF = this[sentToMerge + i].TargetRTF; }
						else
						{
							// Loads the text built so far, puts the caret at its end and inserts
							// the next segment's RTF there. If the control rejects that RTF, the
							// fallback strips the control words and inserts the rest as plain
							// text.
							tempMergeBox.Rtf = this[sentToMerge].TargetRTF;
							tempMergeBox.SelectionStart = tempMergeBox.Text.Length;
							try
							{
								tempMergeBox.SelectedRtf = this[sentToMerge + i].TargetRTF;
							}
							catch
							{
								// Matches a backslash control word that is not escaped, with an
								// optional signed number and one trailing space, so "\b0 " is
								// removed.
								Regex findFormatting = new Regex(@"(?<!\\)(\\[A-Za-z~][A-Za-z]*-?[0-9]*\s?)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
								tempMergeBox.SelectedText = findFormatting.Replace(this[sentToMerge + i].TargetRTF, "");
							}
							if (tempMergeBox.Text.Trim() != "")
							{
								// Cuts off the last \par and everything after it, then closes the
								// group with "}", so the stored target has no trailing paragraph
								// break. This only runs when the joined text is not blank.
								if (tempMergeBox.Rtf.LastIndexOf(@"\par") > -1) this[sentToMerge].TargetRTF = tempMergeBox.Rtf.Remove(tempMergeBox.Rtf.LastIndexOf(@"\par")) + "}";
								else this[sentToMerge].TargetRTF = tempMergeBox.Rtf;

							}
							// The target span runs from the first merged segment's start to the
							// end of the second. With starts 10 and 30 and a second length of 8,
							// the length is 28.
							this[sentToMerge].TargetStart = this[sentToMerge + 1].TargetStart;
							this[sentToMerge].TargetLength = this[sentToMerge + 2].TargetStart - this[sentToMerge + 1].TargetStart + this[sentToMerge + 2].TargetLength;
						}
					}
					else
					{
						if (i == 1)
						{
							this[sentToMerge].TargetRTF = this[sentToMerge + i].TargetRTF;
							this[sentToMerge].TargetStart = this[sentToMerge + i].TargetStart;
							this[sentToMerge].TargetLength = this[sentToMerge + i].TargetLength;
						}
					}
				}
				// The merged segment is incomplete if either of the first two segments was. When
				// both were, the counter goes down by one, because two incomplete segments became
				// one.
				if (this[sentToMerge + 1].Incomplete || this[sentToMerge + 2].Incomplete)
				{
					this[sentToMerge].Incomplete = true;
					if (this[sentToMerge + 1].Incomplete && this[sentToMerge + 2].Incomplete)
					{
						_incompleteSegment -= 1;
					}
				}
				this[sentToMerge].IsParsed = true;
				// Each RemoveAt shifts the next original down into sentToMerge+1, so the same
				// index is removed numMergeSegs times.
				for (int i = 1; i < n; i++)
				{
					this.RemoveAt(sentToMerge + 1);
				}
			}
			else
			{
				// The backward branch inserts a blank segment after sentToMerge and joins the
				// segments at sentToMerge-1 and sentToMerge into it (i = -1 and 0). Removing index
				// sentToMerge-1 twice then leaves the merged segment there. With sentToMerge 4,
				// the blank goes in at 5, items 3 and 4 are joined, and the result ends up at 3.
				this.Insert((sentToMerge + 1), new SegmentClass());
				int n = 1;
				for (int i = -1; i < n; i++)
				{
					this[sentToMerge + 1].SourceText = sourceText.Substring(Start, Length);
					if (mergetarget)
					{
						if (i == -1) { this[sentToMerge + 1].TargetRTF = this[sentToMerge + i].TargetRTF; }
						else
						{
							tempMergeBox.Rtf = this[sentToMerge + 1].TargetRTF;
							tempMergeBox.SelectionStart = tempMergeBox.Text.Length;
							try
							{
								tempMergeBox.SelectedRtf = this[sentToMerge + i].TargetRTF;
							}
							catch
							{
								Regex findFormatting = new Regex(@"(?<!\\)(\\[A-Za-z~][A-Za-z]*-?[0-9]*\s?)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
								tempMergeBox.SelectedText = findFormatting.Replace(this[sentToMerge + i].TargetRTF, "");
							}
							if (tempMergeBox.Text.Trim() != "")
							{
								if (tempMergeBox.Rtf.LastIndexOf(@"\par") > -1) this[sentToMerge + 1].TargetRTF = tempMergeBox.Rtf.Remove(tempMergeBox.Rtf.LastIndexOf(@"\par")) + "}";
								else this[sentToMerge + 1].TargetRTF = tempMergeBox.Rtf;
							}
							this[sentToMerge + 1].TargetStart = this[sentToMerge - 1].TargetStart;
							this[sentToMerge + 1].TargetLength = this[sentToMerge].TargetStart - this[sentToMerge - 1].TargetStart + this[sentToMerge].TargetLength;
						}
					}
					else
					{
						if (i == -1)
						{
							this[sentToMerge + 1].TargetRTF = this[sentToMerge + i].TargetRTF;
							this[sentToMerge + 1].TargetStart = this[sentToMerge + i].TargetStart;
							this[sentToMerge + 1].TargetLength = this[sentToMerge + i].TargetLength;
						}
					}
				}
				if (this[sentToMerge].Incomplete || this[sentToMerge - 1].Incomplete)
				{
					this[(sentToMerge + 1)].Incomplete = true;
					if (this[sentToMerge].Incomplete && this[sentToMerge - 1].Incomplete)
					{
						_incompleteSegment -= 1;
					}
				}
				this[sentToMerge + 1].IsParsed = true;
				for (int i = -1; i < n; i++)
				{
					this.RemoveAt(sentToMerge - 1);
				}
				sentToMerge -= 1;
				// Goes through the setter, so the moved cursor is validated and the segment-number
				// event is raised.
				SegmentCurr -= 1;
			}
			tempMergeBox.Dispose();
		}
		/// <summary>
		/// Orders the two positions so that StartCurr is not after StartNew. The current segment
		/// keeps the source up to StartCurr, and the new segment gets the source from StartNew to
		/// the old end. The target length is halved with integer division, so 15 becomes 7 and 8,
		/// and the new target starts right after the first half. The source text is cut
		/// StartCurr-SourceStart characters in, and the rest goes to the new segment. A split
		/// within one character of SourceStart does nothing.
		/// </summary>
		public void Split(int StartCurr, int StartNew)
		{
			if (StartCurr > StartNew)
			{
				int Swap = StartCurr; StartCurr = StartNew; StartNew = Swap;
			}
			if (StartNew > (this[SegmentCurr].SourceStart + 1))
			{
				this.Insert((SegmentCurr + 1), new SegmentClass(StartNew,
					(this[SegmentCurr].SourceStart + this[SegmentCurr].SourceLength) - StartNew));

				this[_segmentCurr].SourceLength = StartCurr - this[_segmentCurr].SourceStart;
				int TargetLengthBuffer = this[_segmentCurr].TargetLength;
				this[_segmentCurr].TargetLength = this[_segmentCurr].TargetLength / 2;

				this[(_segmentCurr + 1)].TargetStart = this[_segmentCurr].TargetStart +
					this[_segmentCurr].TargetLength;
				this[(_segmentCurr + 1)].TargetLength = TargetLengthBuffer -
					this[_segmentCurr].TargetLength;
				string SourceTextBuffer = this[_segmentCurr].SourceText;
				this[_segmentCurr].SourceText =
					this[_segmentCurr].SourceText.Remove(StartCurr - this[_segmentCurr].SourceStart);
				this[(_segmentCurr + 1)].SourceText =
					SourceTextBuffer.Remove(0, this[_segmentCurr].SourceText.Length);
				// A split incomplete segment yields two incomplete segments, so the counter goes
				// up by one.
				if (this[_segmentCurr].Incomplete)
				{
					this[(_segmentCurr + 1)].Incomplete = true;
					this._incompleteSegment++;
				}
				this[_segmentCurr + 1].IsParsed = false;
			}
		}
		/// <summary>
		/// The "alpha" and "length" filters sort a copy of the list and move to the current
		/// segment's neighbour in that order, if one exists. A filter containing "&lt;RegEx" has
		/// its tags stripped and is used as a pattern, and a bad pattern shows a message box. Any
		/// other filter is split on "&amp;&amp;", and every term must appear in SourceText ignoring
		/// case. For example, "cat&amp;&amp;dog" needs both words. Scanning starts one step from
		/// the cursor in the given direction and stops at the first match.
		/// </summary>
		private void Filter(int direction)
		{
			SegmentClass[] tempArray = new SegmentClass[this.Count];
			this.CopyTo(tempArray, 0);
			List<SegmentClass> tempSeg = new List<SegmentClass>();
			tempSeg.AddRange(tempArray);
			switch (_filtered)
			{
				case "alpha":
					tempSeg.Sort(CompareSegmentsByAlpha);
					if (((tempSeg.IndexOf(this[_segmentCurr]) + direction) >= 0) &&
						((tempSeg.IndexOf(this[_segmentCurr]) + direction) < this.Count))
					{
						SegmentCurr = this.IndexOf(tempSeg[tempSeg.IndexOf(this[_segmentCurr]) + direction]);
					}
					break;
				case "length":
					tempSeg.Sort(CompareSegmentsByLength);
					if (((tempSeg.IndexOf(this[_segmentCurr]) + direction) >= 0) &&
						((tempSeg.IndexOf(this[_segmentCurr]) + direction) < this.Count))
					{
						SegmentCurr = this.IndexOf(tempSeg[tempSeg.IndexOf(this[_segmentCurr]) + direction]);
					}
					break;
				default:
					if (_filtered.IndexOf("<RegEx") > -1)
					{
						try
						{
							Regex r = new Regex(_filtered.Replace("<RegEx>", "").Replace("</RegEx>", ""));
							for (int i = (_segmentCurr + direction); (i < this.Count) && (i >= 0); i += direction)
							{
								if (r.IsMatch(this[i].SourceText)) { SegmentCurr = i; break; }
							}
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
					}
					else
					{
						String[] f = _filtered.Split(new string[] { "&&" }, StringSplitOptions.RemoveEmptyEntries);
						for (int i = (_segmentCurr + direction); (i < this.Count) && (i >= 0); i += direction)
						{
							bool condFulfilled = true;
							foreach (string cond in f)
							{
								if (!this[i].SourceText.ToLower().Contains(cond.ToLower()))
								{
									condFulfilled = false;
									break;
								}
							}
							// Goes through the setter, so the segment-number event is raised for
							// this branch.
							if (condFulfilled) { SegmentCurr = i; break; }
						}
					}
					break;
			}
		}
		/// <summary>
		/// Nulls sort first. Otherwise SourceText is compared with string.CompareTo, which is
		/// culture-sensitive.
		/// </summary>
		private static int CompareSegmentsByAlpha(SegmentClass x, SegmentClass y)
		{
			if (x == null)
			{
				if (y == null) { return 0; }
				else { return -1; }
			}
			else if (y == null) { return 1; }
			else
			{
				int retval = x.SourceText.CompareTo(y.SourceText);
				return retval;
			}
		}
		/// <summary>
		/// Shorter source text sorts first, and texts of equal length fall back to the alphabetical
		/// order above, so "ab" comes before "ac", which comes before "abc".
		/// </summary>
		private static int CompareSegmentsByLength(SegmentClass x, SegmentClass y)
		{
			if (x == null)
			{
				if (y == null) { return 0; }
				else { return -1; }
			}
			else if (y == null) { return 1; }
			else
			{
				int retval = x.SourceText.Length.CompareTo(y.SourceText.Length);
				if (retval != 0) return retval;
				else return x.SourceText.CompareTo(y.SourceText);
			}
		}
		#region Inherited Methods
		/// <summary>
		/// Attaches the owner to items created through BindingList.AddNew as well, so their setters
		/// report changes.
		/// </summary>
		protected override object AddNewCore()
		{
			SegmentClass item = (SegmentClass)base.AddNewCore();
			item._owner = this;
			return item;
		}
		/// <summary>
		/// Announces the addition to the parent before the item is in the list. The owner is
		/// attached only after the base insert.
		/// </summary>
		protected override void InsertItem(int index, SegmentClass item)
		{
			OnSegmentChanging(null, ListChangedType.ItemAdded);
			base.InsertItem(index, item);
			item._owner = this;
		}
		protected override void SetItem(int index, SegmentClass item)
		{
			// Announces the change with the old item's index before replacing it, then attaches
			// the new item.
			OnSegmentChanging(this[index], ListChangedType.ItemChanged);
			base.SetItem(index, item);
			item._owner = this;
		}
		protected override void RemoveItem(int index)
		{
			// Announces the deletion while the index is still valid, then detaches the segment so
			// later edits to it raise nothing here.
			OnSegmentChanging(this[index], ListChangedType.ItemDeleted);
			this[index]._owner = null;
			base.RemoveItem(index);
		}
		/// <summary>
		/// After the normal BindingList handlers run, every list change is also forwarded to the
		/// parent file.
		/// </summary>
		protected override void OnListChanged(ListChangedEventArgs e)
		{
			base.OnListChanged(e);
			if (_parent != null)
			{
				_parent.OnSegmentChanged(e);
			}
		}
		#endregion
		#region Internal Methods
		/// <summary>
		/// Resets OldValue, then reports the change type with the segment's current position in the
		/// list.
		/// </summary>
		internal void OnSegmentChanging(SegmentClass seg, ListChangedType changeType)
		{
			OldValue = SegmentClass.Empty;
			if (_parent != null)
			{
				_parent.OnSegmentChanging(new ListChangedEventArgs(changeType, this.IndexOf(seg)));
			}
		}
		/// <summary>
		/// Turns a segment's property change into an ItemChanged list event at its index, with a
		/// descriptor that may be null. Because it goes through OnListChanged, the parent receives
		/// it too.
		/// </summary>
		internal void OnSegmentChanged(SegmentClass segmentClass, PropertyDescriptor descriptor)
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, this.IndexOf(segmentClass), descriptor));
		}
		#endregion
	}
}
