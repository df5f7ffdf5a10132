/*
 * Holds one segment of a translation file: its source and target spans, its source and target
 * texts, its gloss pairs and its workflow flags. The setters of TargetRTF, Incomplete, notes,
 * tmMatchPercent, Translator and IsRepetition notify the owning SegmentList before and after a
 * real change. They do nothing when the new value is equal or when no owner is attached. The owner
 * link is not serialized, and SegmentList sets it when the segment is inserted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;

namespace Fluency
{
	[DebuggerDisplay("Source: {SourceText} Target: {TargetRTF}")]
	[Serializable]
	public class SegmentClass
	{
		/// <summary>
		/// Back-reference to the containing list. While it is null, change notifications are off
		/// and ID returns null unless it was set explicitly.
		/// </summary>
		[NonSerialized]
		internal SegmentList _owner;
		/// <summary>
		/// Shared blank instance, which SegmentList.OnSegmentChanging stores as its OldValue.
		/// </summary>
		public static readonly SegmentClass Empty = new SegmentClass();

		/// <summary>
		/// -1 is the default when the segment has no note number.
		/// </summary>
		private int _noteNum = -1;
		public int NoteNum
		{
			get { return _noteNum; }
			set { _noteNum = value; }
		}
		private int _SourceStart;
		public int SourceStart
		{
			get { return _SourceStart; }
			set
			{
				// The four span setters reject negative values, so spans stay non-negative. They
				// do not check one span against another.
				if (value < 0) { throw new ArgumentOutOfRangeException("value", (Object)value, "New Value cannot be less than zero"); }
				_SourceStart = value;
			}
		}
		private int _SourceLength;
		public int SourceLength
		{
			get { return _SourceLength; }
			set
			{
				if (value < 0) { throw new ArgumentOutOfRangeException("value", (Object)value, "New Value cannot be less than zero"); }
				_SourceLength = value;
			}
		}
		private int _TargetStart;
		public int TargetStart
		{
			get { return _TargetStart; }
			set
			{
				if (value < 0) { throw new ArgumentOutOfRangeException("value", (Object)value, "New Value cannot be less than zero"); }
				_TargetStart = value;
			}
		}
		private int _TargetLength;
		public int TargetLength
		{
			get { return _TargetLength; }
			set
			{
				if (value < 0) { throw new ArgumentOutOfRangeException("value", (Object)value, "New Value cannot be less than zero"); }
				_TargetLength = value;
			}
		}
		private List<StringPair> _Gloss = new List<StringPair>();
		public List<StringPair> Gloss
		{
			get { return _Gloss; }
			set { _Gloss = value; }
		}
		private bool _IsParsed;
		public bool IsParsed
		{
			get { return _IsParsed; }
			set { _IsParsed = value; }
		}
		private string _SourceText = "";
		public string SourceText
		{
			get { return _SourceText; }
			set { _SourceText = value; }
		}
		private string _SourceRTF = "";
		public string SourceRTF
		{
			get { return _SourceRTF; }
			set { _SourceRTF = value; }
		}
		private String _TargetRTF = "";
		public String TargetRTF
		{
			get { return _TargetRTF; }
			set
			{
				if (this._TargetRTF != value)
				{
					this.OnChanging();
					this._TargetRTF = value;
					this.OnChange();
				}
			}
		}
		private String _TargetTrackChanges = "";
		public String TargetTrackChanges
		{
			get { return _TargetTrackChanges; }
			set { _TargetTrackChanges = value; }
		}
		private bool _IsTrackChanged;
		public bool IsTrackChanged
		{
			get { return _IsTrackChanged; }
			set { _IsTrackChanged = value; }
		}
		private bool _Incomplete;
		public bool Incomplete
		{
			get { return _Incomplete; }
			set
			{
				if (this._Incomplete != value)
				{
					this.OnChanging();
					this._Incomplete = value;
					this.OnChange();
				}
			}
		}
		private int _targetCount;
		public int targetCount
		{
			get { return _targetCount; }
			set { _targetCount = value; }
		}
		private String _notes = "";
		public String notes
		{
			get { return _notes; }
			set
			{
				if (this._notes != value)
				{
					this.OnChanging();
					this._notes = value;
					this.OnChange();
				}
			}
		}
		private int _tmMatchPercent;
		public int tmMatchPercent
		{
			get { return _tmMatchPercent; }
			set
			{
				if (this._tmMatchPercent != value)
				{
					this.OnChanging();
					this._tmMatchPercent = value;
					this.OnChange();
				}
			}
		}
		private String _Translator = "";
		public String Translator
		{
			get { return _Translator; }
			set
			{
				if (this._Translator != value)
				{
					this.OnChanging();
					this._Translator = value;
					this.OnChange();
				}
			}
		}
		private bool _IsRepetition;
		public bool IsRepetition
		{
			get { return _IsRepetition; }
			set
			{
				if (this._IsRepetition != value)
				{
					this.OnChanging();
					this._IsRepetition = value;
					this.OnChange();
				}
			}
		}
		private int _translationSource;
		public int TranslationSource
		{
			get { return _translationSource; }
			set { _translationSource = value; }
		}
		private String _id;
		public String ID
		{
			// An explicit id wins. Otherwise the ID is the segment's 1-based position in its
			// owner, so the third segment gets "3". This lookup is a linear IndexOf on every read.
			get { if (_id != null) return _id; else if (_owner != null) return (_owner.IndexOf(this) + 1).ToString(); else return null; }
			set { _id = value; }
		}
		/// <summary>
		/// Announces the edit to the owner as ItemChanged, using the segment's current index,
		/// before the field changes.
		/// </summary>
		private void OnChanging()
		{
			if (_owner != null)
			{
				_owner.OnSegmentChanging(this, ListChangedType.ItemChanged);
			}
		}
		private void OnChange()
		{
			if (_owner != null)
			{
				_owner.OnSegmentChanged(this, null);
			}
		}
		/// <summary>
		/// Does the same as OnChange() but also passes the changed property's descriptor to the
		/// list's ItemChanged event.
		/// </summary>
		private void OnChange(PropertyDescriptor descriptor)
		{
			if (_owner != null)
			{
				_owner.OnSegmentChanged(this, descriptor);
			}
		}
		public SegmentClass() { }
		public SegmentClass(int sourceStart, int sourceLength)
			: this()
		{
			this.SourceStart = sourceStart;
			this.SourceLength = sourceLength;
		}
		/// <summary>
		/// The setters called here do not notify anyone, because _owner is still null during
		/// construction.
		/// </summary>
		public SegmentClass(SentenceClass seg)
			: this()
		{
			this.NoteNum = seg.NoteNum;
			this.SourceStart = seg.Start;
			this.TargetStart = seg.TargetPreviewStart;
			this.SourceLength = seg.Length;
			this.TargetLength = seg.TargetTextLength;
			this.SourceText = seg.Source;
			this.SourceRTF = seg.SrcRTF;
			this.TargetRTF = seg.Target;
			this.Incomplete = seg.Unfinished;
			this.IsParsed = seg.IsParsed;
			this.targetCount = seg.targetCount;
			this.notes = seg.notes;
			this.tmMatchPercent = seg.tmMatchPercent;
			this.Translator = seg.Translator;
			this.IsRepetition = seg.IsRepetition;
			// For each gloss index i, the code cuts the parse text at parStart[i]/parLength[i] and
			// the gloss text at glsStart[i]/glsLength[i]. It stores the pair only when the two
			// differ and the gloss is not blank, so parse "dog" with gloss "perro" is kept, while
			// a gloss equal to its parse word is skipped. An offset out of range ends the loop
			// silently and keeps the pairs already added.
			try
			{
				for (int i = 0; i < seg.glsStart.Count; i++)
				{
					if ((seg.Parse.Substring(seg.parStart[i], seg.parLength[i]) != seg.Gloss.Substring(seg.glsStart[i], seg.glsLength[i])) &&
						seg.Gloss.Substring(seg.glsStart[i], seg.glsLength[i]).Trim() != "")
					{
						this.Gloss.Add(new StringPair(seg.Parse.Substring(seg.parStart[i], seg.parLength[i]),
							seg.Gloss.Substring(seg.glsStart[i], seg.glsLength[i])));
					}
				}
			}
			catch { }
		}
		/// <summary>
		/// Because the error flag is true, any call to this method fails to compile. The method
		/// copies the segment by serializing it and deserializing the result.
		/// </summary>
		[Obsolete("Use Utilities.Copy<T>(T) instead", true)]
		public SegmentClass XMLCopy()
		{
			string output = Utilities.Serialize<SegmentClass>(this);
			return Utilities.Deserialize<SegmentClass>(output);
		}
	}
}
