/*
 * Builds a fixed dialog of eight stacked buttons from a table of label and action pairs, where
 * every action is a method of the main window passed to the constructor. The form keeps no state
 * of its own: a click only runs the bound main-window method, and everything after that is up to
 * that method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Start window offering the usual first actions; each button hands over to the main window,
    /// whose callback closes this window and starts the action.
    /// </summary>
    public class WelcomeCenter : Form
    {
        public WelcomeCenter(Form1 mainForm)
        {
            Text = "Fluency Welcome Center";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The height fits eight buttons at a 34-pixel pitch plus margins, 8 × 34 + 14 = 286,
            // so the 8 must change with the number of actions.
            ClientSize = new Size(300, 8 * 34 + 14);
            var actions = new Tuple<string, Action>[]
            {
                Tuple.Create("Start a new translation", mainForm.StTran),
                Tuple.Create("Open a translation file", mainForm.OpTran),
                Tuple.Create("Import a translation memory", mainForm.ImTM),
                Tuple.Create("Import terminology", mainForm.ImTerm),
                Tuple.Create("Watch the video tutorials", mainForm.WtTut),
                Tuple.Create("Create a new project", mainForm.WtNP),
                Tuple.Create("Open a project", mainForm.WtOpP),
                Tuple.Create("Start a transcription", mainForm.WtTrF),
            };
            for (int i = 0; i < actions.Length; i++)
            {
                // A fresh local on each pass gives each click handler its own action. Capturing i
                // instead would read it after the loop had ended, at 8, and index past the table.
                Action act = actions[i].Item2;
                // Button i starts at y = 10 + 34i, so the last one, i = 7, spans 248 to 276 and
                // stays inside the 286-pixel client height.
                Button b = new Button { Text = actions[i].Item1, Bounds = new Rectangle(12, 10 + i * 34, 276, 28) };
                b.Click += delegate { act(); };
                Controls.Add(b);
            }
        }
    }
}
