/*
 * Read-only help window: one multiline text box fills the form and shows every shortcut, one per
 * line, as a key and its action separated by a tab, in the main window's font. It only displays
 * text and takes no input.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Help window listing the keyboard shortcuts of the main window (Form1.GlobalHotKeyPress).</summary>
    public class KeyboardShortcuts : Form
    {
        public KeyboardShortcuts(Form1 mainForm)
        {
            Text = "Keyboard and Mouse Shortcuts";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(440, 520);
            // Taking the main form's font keeps the list the same size as the main window's text.
            Font = mainForm.Font;
            // Lines are joined with "\r\n" because a multiline TextBox breaks lines only on a
            // carriage return and line feed pair. The tab after each key lines the actions up at
            // the text box's tab stops.
            Controls.Add(new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Dock = DockStyle.Fill,
                Text = string.Join("\r\n", new[] {
                    "F1\tUser manual", "Esc\tClose quick search / restore the layout", "Shift+F3\tChange case",
                    "F3, Ctrl+F3\tFind next / previous", "Ctrl+F\tFind", "Ctrl+H\tReplace", "Ctrl+S\tSave", "Ctrl+Q\tSave as",
                    "Ctrl+M\tMerge segments", "Ctrl+.\tSplit segment", "Ctrl+J\tJump", "Ctrl+L\tHyperlinks", "Ctrl+K\tQuick search",
                    "Ctrl+1 .. Ctrl+5\tSource, target preview, target, terminology, translation memories",
                    "Ctrl+6 .. Ctrl+0\tResources, extended terminology, definition, concordance, Google",
                    "Ctrl+Up / Ctrl+Down\tPrevious / next segment", "Ctrl+O, Ctrl+P\tRead aloud",
                    "Ctrl+Shift+Enter\tMark the segment complete", "Ctrl+Shift+J\tJump to segment", "Ctrl+Shift+-\tInsert hyphen",
                    "Ctrl+Shift+[ / ]\tPrevious / next empty segment", "Ctrl+Shift+Space\tNo-break space",
                    "Ctrl+Shift+R\tShow / hide all resources", "Ctrl+Shift+I\tSwap words", "Ctrl+Shift+B\tBrowser full screen",
                    "Ctrl+Shift+,\tTarget preview full screen", "Ctrl+Shift+.\tSource text full screen", "Ctrl+Shift+/\tTarget text full screen",
                    "Ctrl+Shift+C\tCopy tags", "Ctrl+Shift+S\tCopy source", "Ctrl+Shift+N / P\tNext / previous incomplete segment",
                    "Ctrl+Shift+1 .. 9\tInsert translation memory match", "Ctrl+Shift+V\tOpen view",
                    "Alt, Alt+Shift + key\tInsert your symbols", "Double-click a resource\tCopy it into the target" })
            });
        }
    }
}
