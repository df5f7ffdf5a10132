using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using Win32Types;
using FileDialogExtenders;
using System.Text.RegularExpressions;

namespace Fluency
{
	/// <summary>
	/// Offers additional functionality to SaveFileDialog & OpenFileDialog controls. 
	/// </summary>
	public class ExtendedFileDialog : FileDialogControlBase
	{
		private const int EdgeBuffer = 5;
		private System.Windows.Forms.ComboBox ddlTextEncoding;
		private System.Windows.Forms.Label lblTextEncoding;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code
        private void InitializeComponent()
        {
			this.ddlTextEncoding = new System.Windows.Forms.ComboBox();
			this.lblTextEncoding = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ddlTextEncoding
			// 
			this.ddlTextEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ddlTextEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlTextEncoding.FormattingEnabled = true;
			this.ddlTextEncoding.Location = new System.Drawing.Point(270, 4);
			this.ddlTextEncoding.Name = "ddlTextEncoding";
			this.ddlTextEncoding.Size = new System.Drawing.Size(261, 21);
			this.ddlTextEncoding.TabIndex = 0;
			// 
			// lblTextEncoding
			// 
			this.lblTextEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTextEncoding.AutoSize = true;
			this.lblTextEncoding.Location = new System.Drawing.Point(188, 7);
			this.lblTextEncoding.Name = "lblTextEncoding";
			this.lblTextEncoding.Size = new System.Drawing.Size(76, 13);
			this.lblTextEncoding.TabIndex = 1;
			this.lblTextEncoding.Text = "Text Encoding";
			// 
			// ExtendedFileDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblTextEncoding);
			this.Controls.Add(this.ddlTextEncoding);
			this.FileDlgOkCaption = "&Save";
			this.FileDlgStartLocation = FileDialogExtenders.AddonWindowLocation.BottomRight;
			this.FileDlgType = Win32Types.FileDialogType.SaveFileDialog;
			this.Name = "ExtendedFileDialog";
			this.Size = new System.Drawing.Size(555, 28);
			this.EventFilterChanged += new FileDialogExtenders.FileDialogControlBase.FilterChangedEventHandler(this.ExtendedSaveDialog_EventFilterChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion
		#region Editable Properties
		public List<Encoding> Encodings
		{
			get{return _encodings;}
			set{_encodings = value;}
		}
		/// <summary>
		/// String containing the portion of a "|" seperated filter
		/// </summary>
		public string Filter
		{
			get{return base.FileDlgFilter;}
			set{base.FileDlgFilter = value;}
		}
		/// <summary>
		/// String for the file extention to use if the user does not provide one
		/// </summary>
		public string DefaultExt
		{
			get{return base.FileDlgDefaultExt;}
			set{base.FileDlgDefaultExt = value;}
		}
		/// <summary>
		/// String containing the initial filename to save or open the file to/from
		/// </summary>
		public string FileName
		{
			get{return base.FileDlgFileName;}
			set{base.FileDlgFileName = value;}
		}
		/// <summary>
		/// String containing the selected filenames, if more than one file selected
		/// </summary>
		public string[] FileNames
		{
			get{return base.FileDlgFileNames;}
		}
		/// <summary>
		/// String containing the title bar text
		/// </summary>
		public string Title
		{
			get{return base.FileDlgCaption;}
			set{base.FileDlgCaption = value;}
		}
		/// <summary>
		/// The selected filter index in the Filter string seperated by "|"
		/// </summary>
		public int FilterIndex
		{
			get{return base.FileDlgFilterIndex;}
			set{base.FileDlgFilterIndex = value;}
		}
		/// <summary>
		/// String containing the directory to initially show
		/// </summary>
		public string InitialDirectory
		{
			get{return base.FileDlgInitialDirectory;}
			set{base.FileDlgInitialDirectory = value;}
		}
		#endregion
		#region Read Only Properties
		/// <summary>
		/// Get the filters in a manageable way
		/// </summary>
		public List<string> Filters
		{
			get
			{
				MatchCollection tempMatches = filterSplitter.Matches(this.Filter);
				List<string> originalFilters = new List<string>();
				foreach (Match matched in tempMatches)
				{
					originalFilters.Add(matched.Value);
				}
				return originalFilters;
			}
		}
		/// <summary>
		/// Gets the filter according to the count of FilterIndex. Note the standard way to do this is FilterIndex-1!!
		/// </summary>
		public string SelectedFileFormat
		{
			get
			{
				// FilterIndex is 1-based like the native dialog, so index 1 reads Filters[0]; an
				// index of 0 or past the match count throws.
				return this.Filters[this.FilterIndex-1];
			}
		}
		public System.Text.Encoding SelectedEncoding
		{
			get
			{
				try
				{
					// The combo items are built from Encodings in the same order, so the selected
					// position maps straight back; a list changed after construction or no
					// selection gives null here.
					return this.Encodings[this.ddlTextEncoding.SelectedIndex];
				}
				catch{return null;}
			}
		}
		#endregion
		#region Private Members
		private System.ComponentModel.IContainer components = null;
		private List<Encoding> _encodings = new List<Encoding>();
		/// <summary>
		/// Each match is one "description|pattern" pair, so match N lines up with filter index N+1;
		/// a pair whose description or pattern doesn't fit the expression is skipped and later
		/// indexes shift.
		/// </summary>
		private static Regex filterSplitter = new Regex(@"[\d\p{L}\s]+[^\|]+\|(\*\.[\p{L}\d\*]+;?)+", RegexOptions.Compiled);
		#endregion
		#region Constructors
		public ExtendedFileDialog(FileDialogType dialogType): base()
		{
			base.MSDialog = new SaveFileDialog();
			//required for Windows Form Designer support
			InitializeComponent();

			base.FileDlgType = dialogType;
			if (dialogType == FileDialogType.OpenFileDialog) { base.FileDlgOkCaption = "&Open"; }
			else { base.FileDlgOkCaption = "Save"; base.FileDlgCheckFileExists = false;}

			// Defaults fill the picker at construction; replacing Encodings later doesn't refresh
			// the combo.
			_encodings.AddRange(new Encoding[]{Encoding.UTF8,Encoding.ASCII,Encoding.BigEndianUnicode});
			PopulateEncodingList();
		}
		#endregion
		#region Public Back-end Methods: Change Dialog Behavior, Show Child Controls, etc.
		public virtual void ExtendedSaveDialog_EventFilterChanged(System.Windows.Forms.IWin32Window sender, int index)
		{
			// The picker only makes sense when writing text, so it shows just for a text or log
			// filter on a save dialog.
			if (ExtentionSelected(".txt", false, index) && base.FileDlgType == FileDialogType.SaveFileDialog)
			{
				this.lblTextEncoding.Visible = true; this.ddlTextEncoding.Visible = true;
				// The add-on panel is sized to the combo plus a small margin; a height of 0 in the
				// other branch collapses it.
				this.Height = this.ddlTextEncoding.Height + EdgeBuffer;
			}
			else 
			{
				this.Height = 0; this.ddlTextEncoding.Visible = false; this.lblTextEncoding.Visible = false;
			}
		}
		private void PopulateEncodingList()
		{
			this.ddlTextEncoding.Items.Clear();
			foreach (Encoding encoding in this.Encodings)
			{
				this.ddlTextEncoding.Items.Add(encoding.EncodingName);
			}
			// Assumes at least one encoding; an empty list makes this throw.
			this.ddlTextEncoding.SelectedIndex = 0;
		}
		/// <summary>
		/// Given a set of file types (IE ".txt"), returns a list of indexes in which they can be properly represented (IE 1,2)
		/// </summary>
		public List<int> IndexesOf(params string[] fileTypes)
		{
			MatchCollection tempMatches = filterSplitter.Matches(this.FileDlgFilter);
			List<int> foundIndexes = new List<int>();
			for (int i = 0; i < fileTypes.Length; i++)
			{
				// A quick test on the whole filter string skips the per-pair scan when the type is
				// absent.
				if (this.FileDlgFilter.Contains(fileTypes[i]))
				{
					for (int j = 0; j < tempMatches.Count; j++ )
					{
						// Matching is by substring, so ".t" would also hit ".txt", and a type
						// found in two pairs adds both indexes.
						if (tempMatches[j].Value.Contains(fileTypes[i]))
							foundIndexes.Add(j + 1);
					}
				}
			}
			return foundIndexes;
		}
		public bool ExtentionSelected(string fileType, bool includeWildCard)
		{
			return ExtentionSelected(fileType, includeWildCard, this.FileDlgFilterIndex);
		}
		public bool ExtentionSelected(string fileType, bool includeWildCard, int newIndex)
		{
			List<string> typesToSearch = new List<string>(new string[] { fileType });
			// Log files are plain text too, so asking for ".txt" also matches ".log" filters.
			if (fileType == ".txt") { typesToSearch.Add(".log"); }
			if (includeWildCard) { typesToSearch.Add(".*"); }
			List<int> extentions = new List<int>(IndexesOf(typesToSearch.ToArray()));
			foreach (int extention in extentions)
			{
				if (extention == newIndex)
				{
					return true;
				}
			}
			return false;
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Sets the picker's visibility for the starting filter, since no filter-change event
			// has fired yet.
			ExtendedSaveDialog_EventFilterChanged(this, this.FileDlgFilterIndex);
		}
		#endregion
	}
}
