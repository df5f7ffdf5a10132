/*
 * Opens a window split into two halves, with the source file in a browser on the left and the
 * target on the right.
 */
using System;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Source and target HTML previews (XML through XSL, web pages) side by side.</summary>
    public class ExtendedPreview : Form
    {
        public ExtendedPreview(string sourceFile, string targetFile)
        {
            Text = "Preview";
            Width = 1000;
            Height = 700;
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            Controls.Add(split);
            split.SplitterDistance = split.Width / 2;
            // Uri needs an absolute path or address; a relative one throws.
            split.Panel1.Controls.Add(new WebBrowser { Dock = DockStyle.Fill, Url = new Uri(sourceFile) });
            split.Panel2.Controls.Add(new WebBrowser { Dock = DockStyle.Fill, Url = new Uri(targetFile) });
        }
    }
}
