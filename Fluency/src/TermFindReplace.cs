using System;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// A dialog box to do Find, Find Next, Replace and Replace All on TM terms.
    /// </summary>
    public partial class TermFindReplace : Form
    {
        #region Member Variables

        /// <summary>
        /// These must match the column names of DGVTerms, because cells are looked up by name. A
        /// mismatch throws inside RowMatches and every row then fails to match.
        /// </summary>
        private const string COL_LOCALE = "Locale";
        private const string COL_DEF = "Definition";
        private const string COL_DOMAIN = "Domain";
        private const string COL_PROJECT = "Project";
        private const string COL_CLIENT = "Client";
        private const string COL_NOTE = "Notes";
        private const string COL_GLOSS = "Gloss";

        /// <summary>
        /// Track the current row for Find Next so subsequent calls skip previously found rows.
        /// </summary>
        private int _currentRow = 0;
        
        /// <summary>
        /// We're doing a find-next, so the dialog box might still be open;
        /// in that case we need to get a reference to the TM manager so we
        /// can change the selected cell in its Data Grid View.
        /// </summary>
        private ManageTerm _parent;


        /// <summary>
        /// All the info needed for searching once the "find" or "replace" buttons are clicked.
        /// </summary>
        private Term_FandRSearchTerms _currentSearch;

        /// <summary>
        /// For comparing with _currentSearch to see if we need to reset search
        /// </summary>
        private Term_FandRSearchTerms _lastSearch;

        /// <summary>
        /// Set only by Next; true when the inputs differ from the previous Next.
        /// </summary>
        private bool _searchChanged;

        /// <summary>
        /// For regex searches, to store a valid regex if it can be made
        /// </summary>
        private System.Text.RegularExpressions.Match _regexMatch;

        /// <summary>
        /// To store a regex for replacing and searching.
        /// </summary>
        private System.Text.RegularExpressions.Regex _search = null;

        private bool _regexWarned = false;

        private bool _expanded = false;
        private int _expandedHeight;
        /// <summary>
        /// Client heights below this hide the filter rows, which start at y = 150.
        /// </summary>
        private const int COMPACT_HEIGHT = 170;

        private const string LINK_TEXT_COMPACT = "Use more filters";
        private const string LINK_TEXT_EXPANDED = "Use less filters";

        #endregion

        #region Public

        /// <summary>
        /// Fills the filter dropdowns from the term grid and defaults the search
        /// to the column and contents of the selected cell, if any.
        /// </summary>
        /// <param name="parent">The calling ManageTerm instance (for setting selected cell on Next)</param>
        public TermFindReplace(ManageTerm parent)
        {
            _parent = parent;

            // call the designer code to lay out this form
            this.InitializeComponent();

            // Must be read after InitializeComponent and before the height is reduced, or the
            // expanded height would also be 170.
            _expandedHeight = this.Height;

            this.Height = COMPACT_HEIGHT;

            // add the items to the filter dropdowns from the datagridview contents!
            // start fresh:
            this.cbDomain.Items.Clear();
            // cbGloss gets no "Any" item; its empty text still matches every gloss.
            this.cbLocale.Items.Clear();
            this.cbDefinition.Items.Clear();
            this.cbGloss.Items.Clear();
            this.cbProject.Items.Clear();
            this.cbClient.Items.Clear();

            // go through table and add unique items to comboboxes
            for (int i = 0; i < _parent.DGVTerms.Rows.Count; i++)
            {
                // Null cells are skipped, and Contains on the string value keeps each value once.
                // Empty strings are added here and removed by the sweep below.
                if (_parent.DGVTerms.Rows[i].Cells[COL_LOCALE].Value != null
                    && !this.cbLocale.Items.Contains(_parent.DGVTerms.Rows[i].Cells[COL_LOCALE].Value.ToString()))
                {
                    this.cbLocale.Items.Add(
                        _parent.DGVTerms.Rows[i].Cells[COL_LOCALE].Value.ToString());
                }
                if (_parent.DGVTerms.Rows[i].Cells[COL_DEF].Value != null
                    && !this.cbDefinition.Items.Contains(_parent.DGVTerms.Rows[i].Cells[COL_DEF].Value.ToString()))
                {
                    this.cbDefinition.Items.Add(
                        _parent.DGVTerms.Rows[i].Cells[COL_DEF].Value.ToString());
                }
                if (_parent.DGVTerms.Rows[i].Cells[COL_GLOSS].Value != null
                    && !this.cbGloss.Items.Contains(_parent.DGVTerms.Rows[i].Cells[COL_GLOSS].Value.ToString()))
                {
                    this.cbGloss.Items.Add(
                        _parent.DGVTerms.Rows[i].Cells[COL_GLOSS].Value.ToString());
                }

                if (_parent.DGVTerms.Rows[i].Cells[COL_DOMAIN].Value != null
                    && !this.cbDomain.Items.Contains(_parent.DGVTerms.Rows[i].Cells[COL_DOMAIN].Value.ToString()))
                {
                    this.cbDomain.Items.Add(
                        _parent.DGVTerms.Rows[i].Cells[COL_DOMAIN].Value.ToString());
                }
                if (_parent.DGVTerms.Rows[i].Cells[COL_PROJECT].Value != null
                    && !this.cbProject.Items.Contains(_parent.DGVTerms.Rows[i].Cells[COL_PROJECT].Value.ToString()))
                {
                    this.cbProject.Items.Add(
                        _parent.DGVTerms.Rows[i].Cells[COL_PROJECT].Value.ToString());
                }
                if (_parent.DGVTerms.Rows[i].Cells[COL_CLIENT].Value != null
                    && !this.cbClient.Items.Contains(_parent.DGVTerms.Rows[i].Cells[COL_CLIENT].Value.ToString()))
                {
                    this.cbClient.Items.Add(
                        _parent.DGVTerms.Rows[i].Cells[COL_CLIENT].Value.ToString());
                }
            }

            // add "Any" options at the top and make it the default
            cbLocale.Items.Insert(0, "Any");
            // "Any" is inserted after the loop so it stays at index 0. No item is selected;
            // RowMatches treats empty text the same as "Any".
            cbDefinition.Items.Insert(0, "Any");
            cbDomain.Items.Insert(0, "Any");
            cbProject.Items.Insert(0, "Any");
            cbClient.Items.Insert(0, "Any");

            // clear any empty items
            foreach (Control cb in this.Controls)
            {
                if (cb is ComboBox)
                {
                    ComboBox ccbb = (ComboBox) cb;
                    // The i-- after each removal re-checks the item that shifts into slot i. Only
                    // direct children of the form are visited, and all the combo boxes are direct
                    // children.
                    for (int i = 0; i < ccbb.Items.Count; i++)
                    {
                        if (ccbb.Items[i].ToString() == "")
                        {
                            ccbb.Items.Remove(ccbb.Items[i]);
                            i--;
                        }
                    }
                }
            }

            // default to the column of the selected cell
            try
            {
                // With no selected cell, SelectedCells[0] throws, and the default is simply not
                // set.
                cbSearchColumn.SelectedItem = _parent.DGVTerms.Columns[
                    _parent.DGVTerms.SelectedCells[0].ColumnIndex].Name;
            }
            catch
            {
            }

            // default to phrase in selected cell
            try
            {
                // A null cell value throws here and leaves txtFind empty.
                txtFind.Text = _parent.DGVTerms.SelectedCells[0].Value.ToString();
            }
            catch
            {
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A snapshot of every input. Replace and Next compare it with Equals to detect a changed
        /// search.
        /// </summary>
        private Term_FandRSearchTerms getSearch()
        {
            return new Term_FandRSearchTerms()
                       {
                           wordFind = txtFind.Text,
                           wordReplace = txtReplace.Text,
                           searchColumn = this.cbSearchColumn.Text,
                           caseSensitive = ckbxCaseReplace.Checked,
                           wholeWord = ckbxWholeReplace.Checked,
                           useRegex = ckbxRegexReplace.Checked,
                           domain = cbDomain.Text,
                           locale = cbLocale.Text,
                           definition = cbDefinition.Text,
                           gloss = cbGloss.Text,
                           project = cbProject.Text,
                           note = txtNote.Text,
                           client = cbClient.Text,
                           srcLang = _parent.SrcLang,
                           tarLang = _parent.TarLang
                       };
        }

        private string ReplaceWarningEmpty(bool replaceAll)
        {
            string suffix = replaceAll ? "from here on" : "in this cell";

            // Drops the label's trailing colon: "Replacement Word/Phrase:" becomes "Replacement
            // Word/Phrase".
            return "The " + lblReplace.Text.Substring(0, lblReplace.Text.Length - 1) + " field is empty. " +
                "That means that all occurances of \"" + 
                _currentSearch.wordFind + "\" " + 
                suffix + " " +
                "will be replaced with nothing and currently cannot be undone " +
                "(unless you exit the ManageTM window without saving)!  Are you sure you want to do this?";
        }

        private string ReplaceWarningRegex()
        {
            return "It seems like you are using Regular Expressions, please double check your syntax, " +
                "as syntax errors could change things you didn't intend to change and cannot be undone " +
                "(other exiting the ManageTM window without saving).  Do you want to continue?";
        }

        /// <summary>
        /// Replace text in the datagrid.
        /// </summary>
        /// <param name="replaceAll">Track whether to replace all or just one instance of found text.</param>
        private void Replace(bool replaceAll)
        {
            // if we should keep going
            bool go = true;

            // if the search fields were updated, then reset the search
            if (!getSearch().Equals(_currentSearch)) _search = null;

            // call Next first so the user can change the seeting of the
            // selected cell without fear of the changes getting replaced
            if (_search == null) Next(true);

            DialogResult test;

            // handle regex warning
            if (_currentSearch.useRegex && !_regexWarned)
            {
                // Defaults to No so that a stray Enter does not start the replace.
                test = MessageBox.Show(Form.ActiveForm ?? this,
                                        ReplaceWarningRegex(),
                                        "Are you sure?",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button2);

                if (test == DialogResult.No)
                {
                    go = false;
                }
                else
                {
                    // After one Yes, the regex warning is not shown again while this dialog is
                    // open.
                    _regexWarned = true;
                }
            }

            // handle empty replacement warning
            if (go && (_currentSearch.wordReplace == null || _currentSearch.wordReplace == ""))
            {
                test = MessageBox.Show(Form.ActiveForm ?? this,
                                        ReplaceWarningEmpty(replaceAll),
                                        "Replace with Nothing?",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button2);

                if (test == DialogResult.No)
                {
                    go = false;
                }

            }

            // _search is null when the last pattern failed to build. In that case nothing is
            // written, although the warnings may already have been shown.
            if (go && _search != null)
            {
                // A single Replace touches only _currentRow; Replace All runs from _currentRow to
                // the last row, so rows above it are never changed. _currentRow can be -1 here,
                // and RowMatches catches the out-of-range row and returns false.
                int max = replaceAll ? _parent.DGVTerms.Rows.Count : _currentRow + 1;

                for (int i = _currentRow; i < max; i++)
                {
                    if (RowMatches(i))
                    {
                        // _search was just rebuilt by CellMatches for this row, and Regex.Replace
                        // changes every match in the cell, not only the first. wordReplace is a
                        // replacement pattern, so "$" sequences in it are substitution tokens even
                        // when the find text was escaped.
                        _parent.DGVTerms.Rows[i].Cells[_currentSearch.searchColumn].Value = _search.Replace(
                            _parent.DGVTerms.Rows[i].Cells[_currentSearch.searchColumn].Value.ToString(),
                            _currentSearch.wordReplace);
                    }
                }
                // only update once if replacing all
                if (!replaceAll) Next(true);
            }
        }

        /// <summary>
        /// suppress hides the "Text not found" box; Replace passes true so it can run its own
        /// warnings.
        /// </summary>
        private void Next(bool suppress)
        {
            // check for new search
            _lastSearch = _currentSearch;
            _currentSearch = getSearch();
            // A changed search restarts the scan from the first row.
            _searchChanged = !_currentSearch.Equals(_lastSearch);

            if (_searchChanged)
            {
                // -1 so the scan below starts at row 0.
                _currentRow = -1;
            }

            // true when we find another match
            bool match = false;

            // fail fast
            if (_currentSearch.wordFind.Trim() != "" && cbSearchColumn.Text.Trim() != "")
            {
                // The scan stops at the first match after _currentRow and does not wrap around.
                for (int i = _currentRow + 1; i < _parent.DGVTerms.RowCount && !match; i++)
                {
                    if (RowMatches(i))
                    {
                        match = true;
                        _currentRow = i;     // The next i
                    }
                }

                if (match)
                {
                    // Clearing the selection first makes the matched cell SelectedCells[0] below.
                    foreach (DataGridViewCell cell in _parent.DGVTerms.SelectedCells)
                    {
                        cell.Selected = false;
                    }
                    _parent.DGVTerms.Rows[_currentRow].Cells[_currentSearch.searchColumn].Selected = true;
                    if (!_parent.DGVTerms.SelectedCells[0].Displayed)
                    {
                        // Scroll only when the matched cell is off screen.
                        _parent.DGVTerms.FirstDisplayedScrollingRowIndex = _parent.DGVTerms.SelectedCells[0].RowIndex;
                    }
                }
                else if (!suppress)
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Text not found");
                    // After a miss the next Find Next starts again from the top. With suppress
                    // set, _currentRow is left as it was.
                    _currentRow = -1;
                }
            }
        }

        private bool RowMatches(int rowNum)
        {
            bool match = false;

            try
            {
                // Every filter must pass. A null cell in any filter column rejects the row even
                // when that filter is "Any" or empty, and filter values are compared as exact,
                // case-sensitive strings.
                if (_parent.DGVTerms.Rows[rowNum].Cells[_currentSearch.searchColumn].Value != null
                    && CellMatches(rowNum))
                {
                    if (_parent.DGVTerms.Rows[rowNum].Cells[COL_DOMAIN].Value != null
                        && (_currentSearch.domain == "Any" || _currentSearch.domain == ""
                            || _parent.DGVTerms.Rows[rowNum].Cells[COL_DOMAIN].Value.ToString() == _currentSearch.domain))
                    {
                        if (_parent.DGVTerms.Rows[rowNum].Cells[COL_LOCALE].Value != null
                            && (_currentSearch.locale == "Any" || _currentSearch.locale == ""
                                || _parent.DGVTerms.Rows[rowNum].Cells[COL_LOCALE].Value.ToString() == _currentSearch.locale))
                        {
                            if (_parent.DGVTerms.Rows[rowNum].Cells[COL_DEF].Value != null
                                && (_currentSearch.definition == "Any" || _currentSearch.definition == ""
                                    || _parent.DGVTerms.Rows[rowNum].Cells[COL_DEF].Value.ToString() == _currentSearch.definition))
                            {
                                if (_parent.DGVTerms.Rows[rowNum].Cells[COL_GLOSS].Value != null
                                && (_currentSearch.gloss == "Any" || _currentSearch.gloss == ""
                                    || _parent.DGVTerms.Rows[rowNum].Cells[COL_GLOSS].Value.ToString() == _currentSearch.gloss))
                                {
                                    if (_parent.DGVTerms.Rows[rowNum].Cells[COL_PROJECT].Value != null
                                        && (_currentSearch.project == "Any" || _currentSearch.project == ""
                                            || _parent.DGVTerms.Rows[rowNum].Cells[COL_PROJECT].Value.ToString() == _currentSearch.project))
                                    {
                                        if (_parent.DGVTerms.Rows[rowNum].Cells[COL_CLIENT].Value != null
                                            && (_currentSearch.client == "Any" || _currentSearch.client == ""
                                                || _parent.DGVTerms.Rows[rowNum].Cells[COL_CLIENT].Value.ToString() == _currentSearch.client))
                                        {
                                            // Note has no "Any" entry; only an empty note box
                                            // matches every row.
                                            if (_parent.DGVTerms.Rows[rowNum].Cells[COL_NOTE].Value != null
                                                && ( _currentSearch.note == ""
                                                    || _parent.DGVTerms.Rows[rowNum].Cells[COL_NOTE].Value.ToString() == _currentSearch.note))
                                            {
                                                match = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // may cause an exception while typing -- treated as a failed match in that case
            catch
            {
                // An unknown column name, e.g. text typed into the column box, throws and is
                // treated as no match.
                _search = null;
                return false;
            }

            return match;
        }

        private bool CellMatches(int row)
        {
            bool match = false;
            try
            {
                // find the current row contents
                string newText = _parent.DGVTerms.Rows[row].Cells[_currentSearch.searchColumn].Value.ToString();

                // add words boundary characters if necessary
                string boundaries = ckbxWholeReplace.Checked ? @"\b" : "";

                // The regex is rebuilt for every row from the checkboxes, not from _currentSearch.
                // Without the regex option the find text is escaped, so "a.b" matches only
                // literally; whole-word wraps it as \bcat\b.
                _search = ckbxRegexReplace.Checked ? new System.Text.RegularExpressions.Regex(boundaries + _currentSearch.wordFind + boundaries) :
                    new System.Text.RegularExpressions.Regex(boundaries + System.Text.RegularExpressions.Regex.Escape(_currentSearch.wordFind) + boundaries);

                if (!ckbxCaseReplace.Checked)
                    _search = new System.Text.RegularExpressions.Regex(_search.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                _regexMatch = _search.Match(newText);
                match = _regexMatch.Success;
            }
            // may cause an exception while typing -- treated as a failed match in that case
            catch
            {
                // An invalid pattern, often met while the user is still typing, throws here;
                // clearing _search makes Replace skip the write.
                _search = null;
                return false;
            }

            return match;
        }

        #endregion

        private void lnkLblExpandCollapse_LinkClicked(object sender, 
            LinkLabelLinkClickedEventArgs e)
        {
            if (!_expanded)
            {
                // Restores the designer height captured in the constructor, which shows the filter
                // rows.
                this.Height = _expandedHeight;
                lnkLblExpandCollapse.Text = LINK_TEXT_EXPANDED;
                _expanded = true;
            }
            else
            {
                this.Height = COMPACT_HEIGHT;
                lnkLblExpandCollapse.Text = LINK_TEXT_COMPACT;
                _expanded = false;
            }
        }

        private void btnFindN_Click(object sender, EventArgs e)
        {
            Next(false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            Replace(false);
        }
        private void btnRepAll_Click(object sender, EventArgs e)
        {
            Replace(true);
        }
    }
}
