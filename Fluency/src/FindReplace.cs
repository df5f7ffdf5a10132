/*
 * Drives a find-and-replace dialog over an owner with a source and a target text. Each search
 * builds a Regex from the checkboxes, runs it over the whole chosen text and picks the hit after
 * _pos, or before the last hit, wrapping once; the owner is then asked to highlight it.
 * _lastStart, _lastLength and _lastSource remember that hit so it can be cleared later and
 * replaced in place. Replacing always acts on the target: the owner is asked first, and if it
 * leaves the text unchanged the segment RTF is edited here through a hidden RichTextBox.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Find and replace window over a window with a source and a target text (IDualDocSerchable).
    /// Hits are shown through the owner's FindNextText/ClearFind; replacing goes through its Replace/ReplaceAll.
    /// An owner that does no replacing itself (its ReplaceAll counts -2, or Replace leaves TargetText as it was)
    /// has the targets of its document replaced here, between its Sense() and RebuildXmlCtrl().
    /// </summary>
    public class FindReplace : Form
    {
        private readonly IDualDocSerchable _owner;
        private readonly TextBox txtFind = new TextBox(), txtReplace = new TextBox();
        private readonly Label lblReplace = new Label(), lblStatus = new Label();
        /// <summary>
        /// chkSelection is passed to the owner's ReplaceAll, and in the fallback loop it limits
        /// replacing to the current segment.
        /// </summary>
        private readonly CheckBox chkCase = new CheckBox(), chkWord = new CheckBox(), chkRegex = new CheckBox(), chkSelection = new CheckBox();
        private readonly RadioButton rdbSource = new RadioButton(), rdbTarget = new RadioButton();
        private readonly Button btnNext = new Button(), btnPrevious = new Button(), btnReplace = new Button(), btnReplaceAll = new Button(), btnClose = new Button();
        /// <summary>
        /// _pos is where the next forward search starts; _lastStart is the index of the hit now
        /// shown, or -1 when none is shown, which both ClearLast and ReplaceOne test.
        /// </summary>
        private int _pos, _lastStart = -1, _lastLength;
        private bool _lastSource;

        /// <summary>find: the find page (else replace); text: what to look for; start: where the search begins.</summary>
        public FindReplace(IDualDocSerchable owner, bool find, string text, int start)
        {
            _owner = owner;
            // A negative start is clamped to 0; a start past the end is clamped against the text
            // length later, in FindNext.
            _pos = Math.Max(0, start);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 190);
            Place(new Label { Text = "Find:" }, 10, 13, 70);
            Place(txtFind, 85, 10, 225);
            Place(lblReplace, 10, 41, 70).Text = "Replace with:";
            Place(txtReplace, 85, 38, 225);
            Place(chkCase, 10, 70, 130).Text = "Match case";
            Place(chkWord, 10, 92, 130).Text = "Whole words";
            Place(chkRegex, 10, 114, 130).Text = "Regular expression";
            Place(rdbSource, 150, 70, 160).Text = "Search source";
            Place(rdbTarget, 150, 92, 160).Text = "Search target";
            Place(chkSelection, 150, 114, 160).Text = "Replace in selection only";
            Place(lblStatus, 10, 160, 300);
            Place(btnNext, 320, 8, 90).Text = "Find Next";
            Place(btnPrevious, 320, 36, 90).Text = "Find Previous";
            Place(btnReplace, 320, 64, 90).Text = "Replace";
            Place(btnReplaceAll, 320, 92, 90).Text = "Replace All";
            Place(btnClose, 320, 155, 90).Text = "Close";
            rdbTarget.Checked = true;
            // Only the first line of the given text is used, so a selection such as "foo\nbar"
            // fills the box with "foo"; null becomes an empty box.
            txtFind.Text = (text ?? "").Split('\n')[0];
            btnNext.Click += (s, e) => FindNext(true);
            btnPrevious.Click += (s, e) => FindNext(false);
            btnReplace.Click += (s, e) => ReplaceOne();
            btnReplaceAll.Click += (s, e) => ReplaceAll();
            btnClose.Click += (s, e) => Close();
            // Editing the search text forgets the last hit without clearing its highlight, so the
            // next search starts from _pos and ReplaceOne searches before it replaces.
            txtFind.TextChanged += (s, e) => _lastStart = -1;
            AcceptButton = btnNext;
            CancelButton = btnClose;
            KeyPreview = true;
            // KeyPreview lets the form see F3 before the focused control does: F3 finds forward
            // and Shift+F3 finds backward.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.F3) { FindNext(!e.Shift); e.Handled = true; } };
            SetMode(find);
        }

        private Control Place(Control c, int x, int y, int width)
        {
            c.Location = new Point(x, y);
            c.Width = width;
            Controls.Add(c);
            return c;
        }

        private void SetMode(bool find)
        {
            Text = find ? "Find" : "Replace";
            foreach (Control c in new Control[] { lblReplace, txtReplace, btnReplace, btnReplaceAll, chkSelection })
                c.Visible = !find;
            // The replace page always switches to the target, because replacing only ever works on
            // target text.
            if (!find) rdbTarget.Checked = true;
        }

        public bool IsUsable()
        {
            return IsUsable(this);
        }

        /// <summary>find switches to the find (true) or replace page; forward finds the next (true) or previous hit.</summary>
        public void MoveNext(bool? forward, bool? find = null)
        {
            // A page switch requested by the owner happens before activation; a null forward only
            // focuses the search box and does not search.
            if (find.HasValue) SetMode(find.Value);
            Activate();
            if (forward.HasValue) FindNext(forward.Value);
            else txtFind.Focus();
        }

        public void UpdateReplacementCount(int count)
        {
            // For example, 1 gives "1 replacement", while 0 or 3 give the plural; Refresh repaints
            // the label at once instead of waiting for the message loop.
            lblStatus.Text = count + (count == 1 ? " replacement" : " replacements");
            lblStatus.Refresh();
        }

        private Regex BuildRegex()
        {
            // An empty search yields null, which every caller treats as nothing to do.
            if (txtFind.Text == "") return null;
            string pattern = chkRegex.Checked ? txtFind.Text : Regex.Escape(txtFind.Text);
            // Whole words wraps the pattern in \b, so "cat" matches in "a cat." but not inside
            // "concat".
            if (chkWord.Checked) pattern = @"\b" + pattern + @"\b";
            // The search ignores case unless Match case is ticked; an invalid user pattern such as
            // "(" throws ArgumentException, and its message is shown in the status line.
            try { return new Regex(pattern, chkCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase); }
            catch (ArgumentException ex)
            {
                lblStatus.Text = ex.Message;
                return null;
            }
        }

        /// <summary>What a match is replaced with: regular expressions may use $1 etc., plain text is taken as it is.</summary>
        private string Replacement
        {
            // Outside regex mode every $ is doubled so that Match.Result inserts it literally; for
            // example "$5" becomes "$$5" and is inserted as "$5".
            get { return chkRegex.Checked ? txtReplace.Text : txtReplace.Text.Replace("$", "$$"); }
        }

        private void ClearLast()
        {
            // A remembered hit is cleared on the owner only when one exists, because -1 means
            // nothing is highlighted.
            if (_lastStart > -1) _owner.ClearFind(_lastStart, _lastLength, _lastSource);
            _lastStart = -1;
        }

        /// <summary>The next (or previous) hit after the last one is shown; the search wraps round once.</summary>
        private bool FindNext(bool forward)
        {
            Regex r = BuildRegex();
            if (r == null) return false;
            bool source = rdbSource.Checked;
            string text = source ? _owner.SourceText : _owner.TargetText;
            // from is used only when searching backwards: it is the start of the last hit, or _pos
            // clamped to the text length when no hit is remembered.
            int from = _lastStart > -1 ? _lastStart : Math.Min(_pos, text.Length);
            // The old highlight is removed before the new one is shown; from has to be captured
            // first because this call resets _lastStart.
            ClearLast();
            // Zero-length matches, such as those from a pattern like "a*", are dropped so that
            // every hit has a visible length and _pos always advances.
            Match[] all = r.Matches(text).Cast<Match>().Where(m => m.Length > 0).ToArray();
            // Forward takes the first hit at or after _pos, or else wraps to the first hit.
            // Backward takes the last hit starting before from, or else wraps to the last hit.
            // Example: with hits at 3 and 10 and _pos 4, forward gives 10; backward from 10 gives
            // 3, and backward from 3 wraps to 10.
            Match hit = forward ? all.FirstOrDefault(m => m.Index >= Math.Min(_pos, text.Length)) ?? all.FirstOrDefault()
                : all.LastOrDefault(m => m.Index < from) ?? all.LastOrDefault();
            if (hit == null)
            {
                lblStatus.Text = "\"" + txtFind.Text + "\" was not found";
                return false;
            }
            _lastStart = hit.Index;
            _lastLength = hit.Length;
            _lastSource = source;
            // The next forward search starts just after this hit, so the same hit is not found
            // twice in a row.
            _pos = hit.Index + hit.Length;
            _owner.FindNextText(hit.Index, hit.Length, source);
            lblStatus.Text = "";
            return true;
        }

        /// <summary>Replaces the hit shown in the target, then shows the next one.</summary>
        private void ReplaceOne()
        {
            Regex r = BuildRegex();
            if (r == null) return;
            // When no target hit is shown, the first click only finds one in the target, and a
            // second click replaces it.
            if (_lastStart < 0 || _lastSource)
            {
                rdbTarget.Checked = true;
                FindNext(true);
                return;
            }
            string before = _owner.TargetText;
            Match m = r.Match(before, _lastStart);
            // The shown hit must still match at exactly the same index; if the text has changed
            // under it, the search is redone instead of replacing stale text.
            if (!m.Success || m.Index != _lastStart) { FindNext(true); return; }
            // Result expands group references such as $1 against this particular match.
            string newText = m.Result(Replacement);
            _owner.Replace(newText, m.Value, m.Index);
            // Sense runs before Segments is read. The offset passed to ReplaceInSegment is the
            // match index minus the segment's TargetPreviewStart, so the first match at or after
            // that point in the segment's own target is replaced (max 1).
            if (_owner.TargetText == before && _owner.CurrentDoc != null && _owner.CurrentDoc.Segments.Count > 0)
            {
                _owner.Sense();
                SentenceList segs = _owner.CurrentDoc.Segments;
                // GetWhichSentenceFromTar maps the match's index in the whole target text to the
                // index of the segment that holds it.
                SentenceClass seg = segs[segs.GetWhichSentenceFromTar(m.Index)];
                if (ReplaceInSegment(seg, r, Replacement, m.Index - seg.TargetPreviewStart, 1) > 0)
                {
                    _owner.CurrentDoc.fileSaved = false;
                    _owner.RebuildXmlCtrl();
                }
            }
            // _pos moves past the inserted text, so the replacement is not found again; for
            // example, replacing "cat" at 12 with "tiger" resumes the search at 17.
            _lastStart = -1;
            _pos = m.Index + newText.Length;
            FindNext(true);
        }

        private void ReplaceAll()
        {
            Regex r = BuildRegex();
            if (r == null) return;
            ClearLast();
            int count;
            // The owner reports how many it replaced through the out parameter. When it returns
            // -2, every segment, or only the current one if the selection box is ticked, is
            // replaced here with no limit.
            _owner.ReplaceAll(r, Replacement, chkSelection.Checked, out count);
            if (count == -2 && _owner.CurrentDoc != null)
            {
                _owner.Sense();
                SentenceList segs = _owner.CurrentDoc.Segments;
                count = 0;
                for (int i = 0; i < segs.Count; i++)
                    if (!chkSelection.Checked || i == segs._sentenceCurr)
                        count += ReplaceInSegment(segs[i], r, Replacement, 0, int.MaxValue);
                if (count > 0)
                {
                    _owner.CurrentDoc.fileSaved = false;
                    _owner.RebuildXmlCtrl();
                }
            }
            // Negative counts from the owner are shown as 0.
            UpdateReplacementCount(Math.Max(0, count));
        }

        /// <summary>Replaces up to max matches at or after offset in a segment's target, keeping its formatting; returns how many.</summary>
        private static int ReplaceInSegment(SentenceClass seg, Regex r, string replacement, int offset, int max)
        {
            // An empty or null target counts as no replacements.
            if (string.IsNullOrEmpty(seg.Target)) return 0;
            using (RichTextBox rtb = new RichTextBox())
            {
                // A target that starts with an RTF header is loaded as RTF so its formatting is
                // kept; a plain target goes in as text and comes back out as RTF.
                if (seg.Target.StartsWith("{\\rtf")) rtb.Rtf = seg.Target;
                else rtb.Text = seg.Target;
                // Match indexes are taken from rtb.Text, the box's plain text, so they line up
                // with the positions that Select uses.
                Match[] hits = r.Matches(rtb.Text).Cast<Match>().Where(m => m.Length > 0 && m.Index >= Math.Max(0, offset)).Take(max).ToArray();
                // If nothing lies at or after offset, the search retries once from 0; that retry
                // cannot recurse again because its offset is 0.
                if (hits.Length == 0 && offset > 0) return ReplaceInSegment(seg, r, replacement, 0, max);
                // Replacing from the last hit backwards keeps the earlier hits' indexes valid
                // while the lengths change.
                foreach (Match m in Enumerable.Reverse(hits))
                {
                    rtb.Select(m.Index, m.Length);
                    rtb.SelectedText = m.Result(replacement);
                }
                // The target is rewritten only when something was replaced, so an untouched plain
                // target is not turned into RTF.
                if (hits.Length > 0) seg.Target = rtb.Rtf;
                return hits.Length;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closing the dialog removes both the last hit and any highlight still left on the
            // owner.
            ClearLast();
            _owner.ClearFindHighlight();
            base.OnFormClosed(e);
        }
    }
}
