using System;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Preferences > Change Password: sets a new password for the user on the TM &amp; Term server. When the server
    /// takes it, the Preferences dialog gets settings with the new password (its _altSettings) and applies them.
    /// </summary>
    public class ChangePassword : System.Windows.Forms.Form
    {
        readonly Preferences _owner;
        readonly Enterprise _settings;
        readonly FluencyServer _fsRes;
        readonly TextBox _old = new TextBox { Left = 130, Top = 10, Width = 160, UseSystemPasswordChar = true },
            _new = new TextBox { Left = 130, Top = 40, Width = 160, UseSystemPasswordChar = true },
            _confirm = new TextBox { Left = 130, Top = 70, Width = 160, UseSystemPasswordChar = true };

        public ChangePassword(Preferences owner, Enterprise settings, FluencyServer fsRes)
        {
            _owner = owner;
            _settings = settings;
            _fsRes = fsRes;
            Text = "Change Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(300, 135);
            Button ok = new Button { Text = "Change", Left = 130, Top = 100 }, cancel = new Button { Text = "Cancel", Left = 215, Top = 100, DialogResult = DialogResult.Cancel };
            ok.Click += Change;
            Controls.AddRange(new Control[] { new Label { Text = "Current password", Left = 10, Top = 13, AutoSize = true }, _old,
                new Label { Text = "New password", Left = 10, Top = 43, AutoSize = true }, _new,
                new Label { Text = "Confirm password", Left = 10, Top = 73, AutoSize = true }, _confirm, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        void Change(object sender, EventArgs e)
        {
            if (_old.Text != _settings.UserPassword)
                MessageBox.Show(this, "The current password is not correct.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else if (_new.Text == "" || _new.Text != _confirm.Text)
                MessageBox.Show(this, "The new password and its confirmation must match.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                string answer;
                try { answer = _fsRes.ChangePassword(_new.Text); }
                catch (Exception ex) { answer = ex.Message; }
                if (answer != "True")
                {
                    MessageBox.Show(this, "The server did not change the password: " + answer, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Enterprise changed = Utilities.Deserialize<Enterprise>(Utilities.Serialize(_settings));
                changed.UserPassword = _new.Text;
                _owner._altSettings = changed;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
