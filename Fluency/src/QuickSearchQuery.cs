/*
 * A small dialog that takes a search string and a choice of source or target side, leaving both in
 * public fields for the caller to read after it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
  public class QuickSearchQuery : Form
  {
    private Label label1;
    private TextBox txtQuery;
    private Button btnFind;
    private RadioButton rdbSource;
    private RadioButton rdbTarget;
    private Label label2;
    private Button btnClose;
    /// <summary>
    /// Stays empty if the dialog is closed without Find.
    /// </summary>
    public string _query = "";
    public bool _source = true;
    private IContainer components = null;

    public QuickSearchQuery(string source, string target)
    {
      InitializeComponent();
      txtQuery.Focus();
      rdbSource.Text = "Search " + LanguageConversion.AddCapToFirstLetter(source);
      rdbTarget.Text = "Search " + LanguageConversion.AddCapToFirstLetter(target);
    }

    private void txtQuery_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == (char)13)
      {
        Find();
      }
    }

    /// <summary>
    /// Any key pressed while Ctrl is held, including Ctrl itself, toggles between the two radio
    /// buttons.
    /// </summary>
    private void txtQuery_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control)
      {
        if (rdbSource.Checked) rdbTarget.Checked = true;
        else rdbSource.Checked = true;
      }
    }

    private void btnFind_Click(object sender, EventArgs e)
    {
      Find();
    }

    /// <summary>
    /// Copies the text and the chosen side into the public fields before closing, so both are set
    /// when the caller reads them.
    /// </summary>
    private void Find()
    {
      _query = txtQuery.Text;
      if (rdbSource.Checked) _source = true;
      else _source = false;
      Close();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(QuickSearchQuery));
      label1 = new Label();
      txtQuery = new TextBox();
      btnFind = new Button();
      rdbSource = new RadioButton();
      rdbTarget = new RadioButton();
      label2 = new Label();
      btnClose = new Button();
      this.SuspendLayout();
      //
      // label1
      //
      label1.AutoSize = true;
      label1.Location = new Point(12, 19);
      label1.Name = "label1";
      label1.Size = new Size(30, 13);
      label1.TabIndex = 0;
      label1.Text = "Find:";
      //
      // txtQuery
      //
      txtQuery.Location = new Point(48, 16);
      txtQuery.Name = "txtQuery";
      txtQuery.Size = new Size(200, 20);
      txtQuery.TabIndex = 1;
      txtQuery.KeyDown += new KeyEventHandler(txtQuery_KeyDown);
      txtQuery.KeyPress += new KeyPressEventHandler(txtQuery_KeyPress);
      //
      // btnFind
      //
      btnFind.Location = new Point(254, 14);
      btnFind.Name = "btnFind";
      btnFind.Size = new Size(75, 23);
      btnFind.TabIndex = 2;
      btnFind.Text = "Find";
      btnFind.UseVisualStyleBackColor = true;
      btnFind.Click += new EventHandler(btnFind_Click);
      //
      // rdbSource
      //
      rdbSource.AutoSize = true;
      rdbSource.Checked = true;
      rdbSource.Location = new Point(48, 42);
      rdbSource.Name = "rdbSource";
      rdbSource.Size = new Size(59, 17);
      rdbSource.TabIndex = 3;
      rdbSource.TabStop = true;
      rdbSource.Text = "Source";
      rdbSource.UseVisualStyleBackColor = true;
      //
      // rdbTarget
      //
      rdbTarget.AutoSize = true;
      rdbTarget.Location = new Point(48, 65);
      rdbTarget.Name = "rdbTarget";
      rdbTarget.Size = new Size(56, 17);
      rdbTarget.TabIndex = 4;
      rdbTarget.Text = "Target";
      rdbTarget.UseVisualStyleBackColor = true;
      //
      // label2
      //
      label2.AutoSize = true;
      label2.Location = new Point(45, 85);
      label2.Name = "label2";
      label2.Size = new Size(108, 13);
      label2.TabIndex = 5;
      label2.Text = "(Press Ctrl to change)";
      //
      // btnClose
      //
      btnClose.DialogResult = DialogResult.Cancel;
      btnClose.Location = new Point(255, 43);
      btnClose.Name = "btnClose";
      btnClose.Size = new Size(75, 23);
      btnClose.TabIndex = 6;
      btnClose.Text = "Close";
      btnClose.UseVisualStyleBackColor = true;
      btnClose.Click += new EventHandler(btnClose_Click);
      //
      // QuickSearchQuery
      //
      this.AcceptButton = btnFind;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = btnClose;
      this.ClientSize = new Size(342, 117);
      this.Controls.Add(btnClose);
      this.Controls.Add(label2);
      this.Controls.Add(rdbTarget);
      this.Controls.Add(rdbSource);
      this.Controls.Add(btnFind);
      this.Controls.Add(txtQuery);
      this.Controls.Add(label1);
      this.Icon = (Icon)resources.GetObject("$this.Icon");
      this.Name = "QuickSearchQuery";
      this.Text = "Kwick Search Query";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
