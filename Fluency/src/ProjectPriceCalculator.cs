using System;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Price of a translation from its words in each TM match band (100%, 90-99% ... 50-59%, no match), each band
    /// charged at its share of the word price; or from its characters at a character price. The profiler opens it
    /// with its counts; the bid calculator (editable) with counts to type in.
    /// </summary>
    public class ProjectPriceCalculator : System.Windows.Forms.Form
    {
        static readonly string[] Bands = { "100%", "90-99%", "80-89%", "70-79%", "60-69%", "50-59%", "No match" };
        static readonly decimal[] DefaultShares = { 30, 60, 70, 80, 100, 100, 100 };
        readonly NumericUpDown[] _words = new NumericUpDown[Bands.Length], _shares = new NumericUpDown[Bands.Length];
        readonly NumericUpDown _price = new NumericUpDown { DecimalPlaces = 3, Maximum = 1000, Increment = 0.01m, Value = 0.12m },
            _chars = new NumericUpDown { Maximum = int.MaxValue };
        readonly CheckBox _byChars = new CheckBox { Text = "Price per character", AutoSize = true };
        readonly Label _total = new Label { AutoSize = true };

        public ProjectPriceCalculator(int tm100, int tm90, int tm80, int tm70, int tm60, int tm50, int totalWords, int totalCharacters, bool editable)
        {
            Text = editable ? "Bid Calculator" : "Price Calculator";
            ClientSize = new System.Drawing.Size(330, 330);
            int[] counts = { tm100, tm90, tm80, tm70, tm60, tm50, Math.Max(0, totalWords - tm100 - tm90 - tm80 - tm70 - tm60 - tm50) };
            Controls.Add(new Label { Text = "Words            Charged %", Left = 110, Top = 5, AutoSize = true });
            for (int i = 0; i < Bands.Length; i++)
            {
                Controls.Add(new Label { Text = Bands[i], Left = 10, Top = 28 + i * 26, AutoSize = true });
                _words[i] = new NumericUpDown { Left = 110, Top = 25 + i * 26, Width = 90, Maximum = int.MaxValue, Value = counts[i], ReadOnly = !editable, Increment = editable ? 1 : 0 };
                _shares[i] = new NumericUpDown { Left = 220, Top = 25 + i * 26, Width = 90, Maximum = 100, Value = DefaultShares[i] };
                Controls.AddRange(new Control[] { _words[i], _shares[i] });
            }
            _chars.Value = totalCharacters;
            _chars.ReadOnly = !editable;
            Controls.AddRange(new Control[] { new Label { Text = "Characters", Left = 10, Top = 214, AutoSize = true }, _chars,
                new Label { Text = "Price per unit", Left = 10, Top = 240, AutoSize = true }, _price, _byChars, _total });
            _chars.SetBounds(110, 211, 90, 20);
            _price.SetBounds(110, 237, 90, 20);
            _byChars.Location = new System.Drawing.Point(10, 265);
            _total.Location = new System.Drawing.Point(10, 295);
            foreach (Control c in Controls)
                if (c is NumericUpDown n) n.ValueChanged += (s, e) => ShowTotal();
            _byChars.CheckedChanged += (s, e) => ShowTotal();
            ShowTotal();
        }

        /// <summary>The price: characters x price, or the sum over the bands of words x price x charged share.</summary>
        public decimal Total
        {
            get
            {
                if (_byChars.Checked) return _chars.Value * _price.Value;
                decimal total = 0;
                for (int i = 0; i < Bands.Length; i++)
                    total += _words[i].Value * _price.Value * _shares[i].Value / 100;
                return Math.Round(total, 2);
            }
        }

        void ShowTotal()
        {
            _total.Text = "Total: " + Total.ToString("N2");
        }
    }
}
