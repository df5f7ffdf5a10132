/*
 * A message box that can remember its answer. MessageBoxExManager keeps boxes by name in a static
 * dictionary for the life of the program, and each MessageBoxEx builds a fresh dialog in Show from
 * its text, icon and button list. When saving is allowed and the checkbox is ticked, the chosen
 * button text is stored, and every later Show returns it without opening a window.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Utils.MessageBoxExLib
{
    public enum MessageBoxExIcon { None, Information, Warning, Error, Question }

    /// <summary>
    /// Named message boxes, made once and shown again by name.
    /// </summary>
    public static class MessageBoxExManager
    {
        static readonly Dictionary<string, MessageBoxEx> _boxes = new Dictionary<string, MessageBoxEx>();

        public static MessageBoxEx GetMessageBox(string name)
        {
            MessageBoxEx box;
            return _boxes.TryGetValue(name, out box) ? box : null;
        }

        public static MessageBoxEx CreateMessageBox(string name)
        {
            // Replaces any box already stored under that name, so its saved answer is lost.
            return _boxes[name] = new MessageBoxEx();
        }
    }

    /// <summary>
    /// A message box whose "don't ask again" answer (AllowSaveResponse) is kept: once saved, Show answers it without showing.
    /// </summary>
    public class MessageBoxEx
    {
        readonly List<string> _buttons = new List<string>();
        string _savedResponse;

        public string Text { get; set; }
        public string Caption { get; set; }
        public MessageBoxExIcon Icon { get; set; }
        public bool AllowSaveResponse { get; set; }
        public string SaveResponseText { get; set; }

        public void AddButtons(MessageBoxButtons buttons)
        {
            // OKCancel -> OK, Cancel; YesNoCancel -> Yes, No, Cancel
            foreach (string b in Regex.Split(buttons.ToString(), "(?<=OK|[a-z])(?=[A-Z])"))
                _buttons.Add(b);
        }

        /// <summary>Shows the box; returns the text of the button chosen.</summary>
        public string Show(IWin32Window owner)
        {
            if (_savedResponse != null) return _savedResponse;
            using (Form f = new Form { Text = Caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, ShowInTaskbar = false })
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
                // None, or any other value, leaves icon null, and no picture is added.
                Icon icon = Icon == MessageBoxExIcon.Information ? SystemIcons.Information : Icon == MessageBoxExIcon.Warning ? SystemIcons.Warning
                    : Icon == MessageBoxExIcon.Error ? SystemIcons.Error : Icon == MessageBoxExIcon.Question ? SystemIcons.Question : null;
                FlowLayoutPanel message = new FlowLayoutPanel { AutoSize = true };
                if (icon != null) message.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Size = icon.Size });
                // A maximum width of 400 with height 0 makes the label wrap long text and grow
                // downward.
                message.Controls.Add(new Label { Text = Text, AutoSize = true, MaximumSize = new Size(400, 0) });
                panel.Controls.Add(message);
                CheckBox save = new CheckBox { Text = SaveResponseText, AutoSize = true, Visible = AllowSaveResponse };
                panel.Controls.Add(save);
                FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
                string response = null;
                // With no buttons added, the box shows a single OK.
                foreach (string b in _buttons.Count > 0 ? _buttons : new List<string> { "OK" })
                {
                    Button btn = new Button { Text = b };
                    // Each button records its own text and closes the form. Closing from the title
                    // bar leaves response null, which is returned but never saved.
                    btn.Click += (s, e) => { response = b; f.Close(); };
                    buttons.Controls.Add(btn);
                }
                panel.Controls.Add(buttons);
                f.Controls.Add(panel);
                f.ShowDialog(owner);
                if (AllowSaveResponse && save.Checked && response != null) _savedResponse = response;
                return response;
            }
        }
    }
}
