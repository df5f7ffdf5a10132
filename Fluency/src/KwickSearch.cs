using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Quick search results (Ctrl+K): the segments that hold the searched text; double-click or Enter goes to one.
    /// Closing only hides the window, so the main window keeps one instance.
    /// </summary>
    public class KwickSearch : Form
    {
        private readonly ListBox lstResults = new ListBox();
        private List<int> _segments = new List<int>();
        private Action<int> _goTo;

        public KwickSearch()
        {
            Text = "Quick Search";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new Size(420, 260);
            lstResults.Dock = DockStyle.Fill;
            lstResults.HorizontalScrollbar = true;
            lstResults.DoubleClick += (s, e) => GoToSelected();
            lstResults.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) GoToSelected(); else if (e.KeyCode == Keys.Escape) Close(); };
            Controls.Add(lstResults);
        }

        /// <summary>Lists lines (one per hit, segments[i] is its segment) and shows the window; goTo is called with the chosen segment.</summary>
        public void ShowResults(IWin32Window owner, string query, List<string> lines, List<int> segments, Action<int> goTo)
        {
            Text = "Quick Search: \"" + query + "\" (" + lines.Count + ")";
            _segments = segments;
            _goTo = goTo;
            lstResults.Items.Clear();
            lstResults.Items.AddRange(lines.ToArray());
            if (lines.Count == 0) lstResults.Items.Add("No segment holds \"" + query + "\"");
            if (!Visible) Show(owner);
            Activate();
            lstResults.Focus();
        }

        private void GoToSelected()
        {
            if (lstResults.SelectedIndex >= 0 && lstResults.SelectedIndex < _segments.Count) _goTo(_segments[lstResults.SelectedIndex]);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
