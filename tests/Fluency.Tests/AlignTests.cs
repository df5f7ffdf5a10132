/*
 * xUnit tests for the sentence alignment window (Align) and its document model (AlignDocument),
 * with cells addressed as [row, column], where column 0 holds the source text and column 1 the
 * target text. The window tests make a Form1 without running its constructor, build an Align over
 * two short texts and check how sentences are paired into rows. Two of them show the window, put
 * the caret in a Source cell through the grid's editing TextBox, and click the private split menu
 * item, which is reached by reflection. The other tests drive AlignDocument directly: closing up
 * emptied cells, then saving a project to the temp folder and opening it again.
 */
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Fluency;
using Xunit;

public class AlignTests
{
    [Fact]
    public void TextsArePairedSentenceBySentence()
    {
        // GetUninitializedObject gives a Form1 whose constructor never ran, so no main window or
        // its resources exist; Align only needs the reference.
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form); // its Dispose needs the constructor
        // The source has three sentences and the target two, so there are three rows: row 1 pairs
        // "Deux jours." with "Two days.", and the unmatched row 2 gets an empty target rather than
        // being dropped.
        using (Align align = new Align(form, "One day. Two days. Three.", "Un jour. Deux jours.", "en-US", "fr-FR", "", "", "", "english", "french", null, null, false))
        {
            Assert.Equal(3, align.AlignDoc.Count);
            Assert.Equal("Deux jours.", align.AlignDoc[1, 1]);
            Assert.Equal("", align.AlignDoc[2, 1]);
        }
    }

    [Fact]
    public void SplitCutsAtTheCaretOfTheOpenCell()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form); // its Dispose needs the constructor
        using (Align align = new Align(form, "Eight nine ten", "Huit neuf dix", "en-US", "fr-FR", "", "", "", "english", "french", null, null, false))
        {
            align.Show();
            // dgvAlign and splitSegmentToolStripMenuItem are private designer fields, so they are
            // fetched by name through reflection; renaming either field breaks these tests at run
            // time, not at compile time.
            DataGridView grid = (DataGridView)typeof(Align).GetField("dgvAlign", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(align);
            grid.CurrentCell = grid[grid.Columns["Source"].Index, 0];
            // The split reads the caret of the cell's editing TextBox, so the cell must be in edit
            // mode before Select places the caret.
            grid.BeginEdit(false);
            ((TextBox)grid.EditingControl).Select(10, 0);
            ((ToolStripMenuItem)typeof(Align).GetField("splitSegmentToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(align)).PerformClick();
            // Position 10 in "Eight nine ten" is the space before "ten", so the cut falls after
            // "nine"; the second part is expected without its leading space.
            Assert.Equal(new[] { "Eight nine", "ten" }, new[] { align.AlignDoc[0, 0], align.AlignDoc[1, 0] });
        }
    }

    [Fact]
    public void SplitInTheSecondToLastRowKeepsTheLastCell()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form); // its Dispose needs the constructor
        using (Align align = new Align(form, "One. Two three. Four.", "Un. Deux trois. Quatre.", "en-US", "fr-FR", "", "", "", "english", "french", null, null, false))
        {
            align.Show();
            DataGridView grid = (DataGridView)typeof(Align).GetField("dgvAlign", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(align);
            grid.CurrentCell = grid[grid.Columns["Source"].Index, 1];
            grid.BeginEdit(false);
            ((TextBox)grid.EditingControl).Select(3, 0);
            ((ToolStripMenuItem)typeof(Align).GetField("splitSegmentToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(align)).PerformClick();
            // Position 3 in row 1's "Two three." is the space after "Two", so row 1 becomes "Two",
            // the new row 2 holds "three.", and "Four." must move down to row 3 rather than being
            // overwritten.
            Assert.Equal(new[] { "One.", "Two", "three.", "Four." }, new[] { align.AlignDoc[0, 0], align.AlignDoc[1, 0], align.AlignDoc[2, 0], align.AlignDoc[3, 0] });
        }
    }

    [Fact]
    public void EmptiedCellsCloseUpTheirColumn()
    {
        AlignDocument doc = new AlignDocument();
        doc.Add(new StringSet("A", "X"));
        doc.Add(new StringSet("B", "Y"));
        doc.Insert(1, new StringSet("", "Z"));
        doc[0, 1] = "";
        // Each column closes up on its own: the source column A, "", B becomes A, B and the target
        // column "", Z, Y becomes Z, Y, so rows recombine as (A, Z) and (B, Y) and the row count
        // drops from 3 to 2.
        doc.CollapseEmptySegments();
        Assert.Equal(new[] { "A", "Z" }, new[] { doc[0, 0], doc[0, 1] });
        Assert.Equal(new[] { "B", "Y" }, new[] { doc[1, 0], doc[1, 1] });
        Assert.Equal(2, doc.Count);
    }

    [Fact]
    public void SavedProjectOpensAgain()
    {
        // The project is written to the temp folder under a fixed name, so a later run overwrites
        // it.
        AlignDocument doc = new AlignDocument { filePath = Path.Combine(Path.GetTempPath(), "aligntest.apj"), SrcLanguage = "english" };
        doc.Add(new StringSet("Hello.", "Bonjour."));
        Assert.True(doc.Save());
        AlignDocument opened = AlignDocument.OpenAlignDocument(doc.filePath);
        // The status text is compared exactly, spelling included, so it has to match the string
        // that OpenAlignDocument sets.
        Assert.Equal("File open succeded", opened.status);
        Assert.Equal("Bonjour.", opened[0, 1]);
        // Checking SrcLanguage shows that project settings survive the round trip, not just the
        // cell texts.
        Assert.Equal("english", opened.SrcLanguage);
    }
}
