/*
 * Shows one grid row per ProjectStats entry, followed by a separator row and a totals row. The
 * constructor fills the grid once through PopulateStats. The open handlers copy the document names
 * of selected data rows into openFilenames and close the form. The save handler passes documents
 * with no unfinished segments to the main form's SaveListOfTranslations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
  public class ProjectStatistics : Form
  {
    Form1 _mainForm = null;
    List<ProjectStats> _stats;
    public List<string> openFilenames;
    private DataGridView dgvStats;
    private DataGridViewTextBoxColumn Filename;
    private DataGridViewTextBoxColumn SourceWords;
    private DataGridViewTextBoxColumn TargetWords;
    private DataGridViewTextBoxColumn WPH;
    private DataGridViewTextBoxColumn Segments;
    private DataGridViewTextBoxColumn Unfinished;
    private DataGridViewProgressColumn Progress;
    private DataGridViewProgressColumn dataGridViewProgressColumn1;
    private Button btnSaveFinished;
    private Button btnOpen;
    private Button btnClose;
    private IContainer components = null;

    /// <summary>
    /// _stats keeps the list exactly as passed, before null is replaced, and the open handlers
    /// index it by grid row.
    /// </summary>
    public ProjectStatistics(List<ProjectStats> stats, Form1 mainForm, string proj)
    {
      InitializeComponent();
      _mainForm = mainForm;
      _stats = stats;
      this.Text += " - " + proj;
      if(stats == null) stats = new List<ProjectStats>();
      PopulateStats(stats);
    }

    private void PopulateStats(List<ProjectStats> stats)
    {
      try
      {
        int totalSourceWords = 0;
        int totalTargetWords = 0;
        int totalSegments = 0;
        int totalRemaining = 0;
        int totalWph = 0;
        int averageWph = 0;
        for (int x = 0; x < stats.Count; x++)
        {
          try
          {
            totalSourceWords += stats[x].sourcewords;
            totalTargetWords += stats[x].targetwords;
            totalSegments += stats[x].totalsegments;
            totalRemaining += stats[x].untranslatedsegments;
            totalWph += stats[x].wph;
          }
          catch { }
        }
        // Integer division truncates: 2500 words per hour over three files averages 833. An empty
        // list divides by zero here; the outer catch takes the exception and the grid gets no
        // rows.
        averageWph = totalWph / stats.Count;

        // Rows 0 to Count-1 hold documents, row Count is the separator and row Count+1 holds the
        // totals. For three files that is rows 0-2, 3 and 4.
        dgvStats.Rows.Add(stats.Count + 2);
        for (int x = 0; x < stats.Count; x++)
        {
          // Each entry has its own catch, so one bad entry leaves its row partly filled while the
          // others still load.
          try
          {
            dgvStats.Rows[x].Cells[0].Value = stats[x].documentName;
            dgvStats.Rows[x].Cells[1].Value = stats[x].sourcewords;
            dgvStats.Rows[x].Cells[2].Value = stats[x].targetwords;
            dgvStats.Rows[x].Cells[3].Value = stats[x].wph;
            dgvStats.Rows[x].Cells[4].Value = stats[x].totalsegments;
            dgvStats.Rows[x].Cells[5].Value = stats[x].untranslatedsegments;
            dgvStats.Rows[x].Cells[6].Value = GetValue(stats[x].totalsegments, stats[x].untranslatedsegments);
          }
          catch { }
        }
        dgvStats.Rows[stats.Count].Cells[0].Value = "--------------";
        dgvStats.Rows[stats.Count].Cells[1].Value = "--------------";
        dgvStats.Rows[stats.Count].Cells[2].Value = "--------------";
        dgvStats.Rows[stats.Count].Cells[3].Value = "--------------";
        dgvStats.Rows[stats.Count].Cells[4].Value = "--------------";
        dgvStats.Rows[stats.Count].Cells[5].Value = "--------------";
        dgvStats.Rows[stats.Count].Cells[6].Value = 0;

        dgvStats.Rows[stats.Count + 1].Cells[0].Value = "Project Totals";
        dgvStats.Rows[stats.Count + 1].Cells[1].Value = totalSourceWords;
        dgvStats.Rows[stats.Count + 1].Cells[2].Value = totalTargetWords;
        dgvStats.Rows[stats.Count + 1].Cells[3].Value = averageWph + " (avg.)";
        dgvStats.Rows[stats.Count + 1].Cells[4].Value = totalSegments;
        dgvStats.Rows[stats.Count + 1].Cells[5].Value = totalRemaining;
        dgvStats.Rows[stats.Count + 1].Cells[6].Value = GetValue(totalSegments, totalRemaining);
      }
      catch { }
    }

    /// <summary>
    /// Returns the completed percentage, truncated: 40 segments with 10 unfinished gives 100 - 25 =
    /// 75.
    /// </summary>
    private int GetValue(int total, int current)
    {
      double perc = (100 - ((double)current / (double)total) * 100);
      int value = (int)perc;
      return value;
    }

    private void btnSaveFinished_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Form.ActiveForm ?? this, "This will save out all documents that have no unfinished segments regardless of whether they have been saved out before.\nDo you want to continue?",
        "Saving Translations", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        List<string> filenames = new List<string>();
        // Stopping two rows early skips the separator and totals rows. Column 5 holds the
        // unfinished-segment count.
        for (int x = 0; x < dgvStats.Rows.Count - 2; x++)
        {
          int val = Convert.ToInt32(dgvStats.Rows[x].Cells[5].Value);
          if (val == 0) filenames.Add(dgvStats.Rows[x].Cells[0].Value.ToString());
        }
        _mainForm.SaveListOfTranslations(filenames);
        MessageBox.Show(Form.ActiveForm ?? this, filenames.Count + " files saved out", "Translation saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// openFilenames is rebuilt on each double-click, and only the first selected cell's row
    /// counts. Rows at or past _stats.Count, the separator and totals, neither add a name nor close
    /// the form.
    /// </summary>
    private void dgvStats_DoubleClick(object sender, EventArgs e)
    {
      openFilenames = new List<string>();
      if (dgvStats.SelectedCells.Count > 0 && dgvStats.SelectedCells[0].RowIndex < _stats.Count)
      {
        openFilenames.Add(_stats[dgvStats.SelectedCells[0].RowIndex].documentName);
        Close();
      }
    }

    private void btnOpen_Click(object sender, EventArgs e)
    {
      openFilenames = new List<string>();
      // Every selected cell adds its row's document name, so several cells in one row add that
      // name several times. The form closes even if nothing was added.
      for (int x = 0; x < dgvStats.SelectedCells.Count; x++)
        if (dgvStats.SelectedCells[x].RowIndex < _stats.Count)
        {
          openFilenames.Add(_stats[dgvStats.SelectedCells[x].RowIndex].documentName);
        }
      Close();
    }

    /// <summary>
    /// Leaves openFilenames as last set, which is null if no open handler has run.
    /// </summary>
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

    /// <summary>
    /// The column order here fixes the cell indexes 0 to 6 used by PopulateStats and the save
    /// handler. The save button starts hidden, and btnClose is also the CancelButton, so Esc closes
    /// the form.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectStatistics));
      dgvStats = new DataGridView();
      Filename = new DataGridViewTextBoxColumn();
      SourceWords = new DataGridViewTextBoxColumn();
      TargetWords = new DataGridViewTextBoxColumn();
      WPH = new DataGridViewTextBoxColumn();
      Segments = new DataGridViewTextBoxColumn();
      Unfinished = new DataGridViewTextBoxColumn();
      Progress = new DataGridViewProgressColumn();
      dataGridViewProgressColumn1 = new DataGridViewProgressColumn();
      btnSaveFinished = new Button();
      btnOpen = new Button();
      btnClose = new Button();
      ((ISupportInitialize)dgvStats).BeginInit();
      this.SuspendLayout();
      //
      // dgvStats
      //
      dgvStats.AllowUserToAddRows = false;
      dgvStats.AllowUserToDeleteRows = false;
      dgvStats.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      dgvStats.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      dgvStats.BackgroundColor = SystemColors.GradientInactiveCaption;
      dgvStats.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgvStats.Columns.AddRange(new DataGridViewColumn[] { Filename, SourceWords, TargetWords, WPH, Segments, Unfinished, Progress });
      dgvStats.Location = new Point(0, 0);
      dgvStats.Name = "dgvStats";
      dgvStats.ReadOnly = true;
      dgvStats.RowHeadersVisible = false;
      dgvStats.Size = new Size(993, 408);
      dgvStats.TabIndex = 0;
      dgvStats.DoubleClick += new EventHandler(dgvStats_DoubleClick);
      //
      // Filename
      //
      Filename.HeaderText = "File Name";
      Filename.Name = "Filename";
      Filename.ReadOnly = true;
      //
      // SourceWords
      //
      SourceWords.HeaderText = "Source Words";
      SourceWords.Name = "SourceWords";
      SourceWords.ReadOnly = true;
      //
      // TargetWords
      //
      TargetWords.HeaderText = "Target Words";
      TargetWords.Name = "TargetWords";
      TargetWords.ReadOnly = true;
      //
      // WPH
      //
      WPH.HeaderText = "Words Per Hour";
      WPH.Name = "WPH";
      WPH.ReadOnly = true;
      //
      // Segments
      //
      Segments.HeaderText = "Total Segments";
      Segments.Name = "Segments";
      Segments.ReadOnly = true;
      //
      // Unfinished
      //
      Unfinished.HeaderText = "Unfinished Segments";
      Unfinished.Name = "Unfinished";
      Unfinished.ReadOnly = true;
      //
      // Progress
      //
      Progress.HeaderText = "Progress";
      Progress.Name = "Progress";
      Progress.ReadOnly = true;
      //
      // dataGridViewProgressColumn1
      //
      dataGridViewProgressColumn1.HeaderText = "Progress";
      dataGridViewProgressColumn1.Name = "dataGridViewProgressColumn1";
      //
      // btnSaveFinished
      //
      btnSaveFinished.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnSaveFinished.Location = new Point(734, 414);
      btnSaveFinished.Name = "btnSaveFinished";
      btnSaveFinished.Size = new Size(166, 23);
      btnSaveFinished.TabIndex = 1;
      btnSaveFinished.Text = "Save Completed Translations";
      btnSaveFinished.UseVisualStyleBackColor = true;
      btnSaveFinished.Visible = false;
      btnSaveFinished.Click += new EventHandler(btnSaveFinished_Click);
      //
      // btnOpen
      //
      btnOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      btnOpen.Location = new Point(12, 414);
      btnOpen.Name = "btnOpen";
      btnOpen.Size = new Size(121, 23);
      btnOpen.TabIndex = 2;
      btnOpen.Text = "Open Selected Files";
      btnOpen.UseVisualStyleBackColor = true;
      btnOpen.Click += new EventHandler(btnOpen_Click);
      //
      // btnClose
      //
      btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnClose.DialogResult = DialogResult.Cancel;
      btnClose.Location = new Point(906, 414);
      btnClose.Name = "btnClose";
      btnClose.Size = new Size(75, 23);
      btnClose.TabIndex = 3;
      btnClose.Text = "Close";
      btnClose.UseVisualStyleBackColor = true;
      btnClose.Click += new EventHandler(btnClose_Click);
      //
      // ProjectStatistics
      //
      this.CancelButton = btnClose;
      this.ClientSize = new Size(993, 444);
      this.Controls.Add(btnClose);
      this.Controls.Add(btnOpen);
      this.Controls.Add(btnSaveFinished);
      this.Controls.Add(dgvStats);
      this.Icon = (Icon)resources.GetObject("$this.Icon");
      this.Name = "ProjectStatistics";
      this.Text = "Project Files";
      ((ISupportInitialize)dgvStats).EndInit();
      this.ResumeLayout(false);
    }
  }
}
