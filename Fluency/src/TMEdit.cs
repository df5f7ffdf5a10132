/*
 * Opens one TMX unit in a dialog with six text boxes, then writes the edited values back to the
 * local SQLite TM. The constructor fills each box from the unit. Save opens the main window's TM
 * connection and updates the row whose rowid is the unit's Id. It also stamps ChangeDate with the
 * current time. An error shows a message box.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Edits one translation unit of the local TM (source, target and its details) and writes it
    /// back to its pair table.
    /// </summary>
    public class TMEdit : Form
    {
        private Form1 _masterForm;
        private TMX _tmx;
        private TextBox txtSource = new TextBox(), txtTarget = new TextBox(), txtDomain = new TextBox(),
            txtProject = new TextBox(), txtClient = new TextBox(), txtNote = new TextBox();

        public TMEdit(Form1 masterForm, TMX tmx)
        {
            _masterForm = masterForm;
            _tmx = tmx;
            Text = "Edit Translation Unit (" + tmx.SrcLocale + " > " + tmx.TarLocale + ")";
            ClientSize = new Size(480, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            int y = 10;
            // Each tuple holds a label, a text box and the unit's value. Source and Target get
            // tall multiline boxes: each takes 68 pixels of height against 28 for a one-line
            // field. With Source and Target first, y reaches 10 + 2×68 + 4×28 = 258 before the
            // buttons.
            foreach (var field in new[] { Tuple.Create("Source", txtSource, tmx.Source), Tuple.Create("Target", txtTarget, tmx.Target),
                Tuple.Create("Domain", txtDomain, tmx.Domain), Tuple.Create("Project", txtProject, tmx.Project),
                Tuple.Create("Client", txtClient, tmx.Client), Tuple.Create("Note", txtNote, tmx.Note) })
            {
                bool big = field.Item1 == "Source" || field.Item1 == "Target";
                Controls.Add(new Label { Text = field.Item1, Location = new Point(10, y + 3), AutoSize = true });
                field.Item2.SetBounds(80, y, 390, big ? 60 : 20);
                field.Item2.Multiline = big;
                // A null field shows as an empty box, so it is saved back as an empty string and
                // not as null.
                field.Item2.Text = field.Item3 ?? "";
                // Only the source and target boxes take the TM font, and only when the main window
                // has one set.
                if (big && masterForm.TMFont != null) field.Item2.Font = masterForm.TMFont;
                Controls.Add(field.Item2);
                y += big ? 68 : 28;
            }
            Button btnSave = new Button { Text = "Save", Location = new Point(310, y + 5), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(395, y + 5), DialogResult = DialogResult.Cancel };
            btnSave.Click += btnSave_Click;
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            AcceptButton = btnSave;
            CancelButton = btnCancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SQLiteConnection con = _masterForm.GetTMConLite();
            try
            {
                con.Open();
                // The table name is the normalised pair followed by "TM", in square brackets.
                // Doubling any "]" stops a bracket in the name from ending the quoted identifier
                // early.
                SQLiteCommand cmd = new SQLiteCommand("UPDATE [" + TranslationMemory.PairNormalizer(_tmx.Pair).Replace("]", "]]") + "TM] SET source = @source, target = @target, " +
                    "domain = @domain, project = @project, client = @client, note = @note, ChangeDate = @changedate WHERE rowid = @rowid", con);
                cmd.Parameters.AddWithValue("@source", txtSource.Text);
                cmd.Parameters.AddWithValue("@target", txtTarget.Text);
                cmd.Parameters.AddWithValue("@domain", txtDomain.Text);
                cmd.Parameters.AddWithValue("@project", txtProject.Text);
                cmd.Parameters.AddWithValue("@client", txtClient.Text);
                cmd.Parameters.AddWithValue("@note", txtNote.Text);
                // Utilities.SQLDate writes the time in the form the table keeps, so every save
                // refreshes ChangeDate.
                cmd.Parameters.AddWithValue("@changedate", Utilities.SQLDate(DateTime.Now));
                // The unit's Id is used as the SQLite rowid, so the update touches at most one
                // row.
                cmd.Parameters.AddWithValue("@rowid", _tmx.Id);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "The translation unit could not be saved.\n\n" + ex.Message, "Edit Translation Unit", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The connection is closed after the try as well, whether the update succeeded or the
            // error was shown.
            con.Close();
        }
    }
}
