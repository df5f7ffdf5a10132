/*
 * Exercises search and replace across a document's targets, restoring a timer backup in a live
 * main window, and unit conversion. The search tests drive FindReplace against a small
 * IDualDocSerchable implementation that records what the window asks of it. The backup test steps
 * a shown Form1 through stages and compares the target preview before and after loading. Private
 * fields and methods are reached by name through reflection, so renaming those members breaks
 * these tests at run time, not at compile time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Fluency.Tests
{
    public class TranslatingTests
    {
        // A window whose target is a read-only preview: it does no replacing itself (ReplaceAll counts -2).
        class PreviewOwner : IDualDocSerchable
        {
            public Document CurrentDoc { get; set; } = new Document();
            public int CurrentSegment { get; set; }
            public bool Sensed, Rebuilt;
            /// <summary>
            /// Start offset of each FindNextText call, in call order, so a test can trace how the
            /// search moved through TargetText.
            /// </summary>
            public List<int> Found = new List<int>();
            public void RebuildXmlCtrl() { Rebuilt = true; }
            public bool ShowTips { get { return false; } }
            public void Sense() { Sensed = true; }
            public WSTRichTextBox WrtbTemp { get; set; }
            public WSTRichTextBoxSpellCheck WrtbSCTarget { get; set; }
            public string TargetSelectedText { get { return ""; } }
            public int TargetSelectionStart { get { return 0; } }
            public int TargetSelectionLength { get { return 0; } }
            public string SourceText { get { return "red car. blue car."; } }
            public string TargetText { get { return "voiture rouge. voiture bleue."; } }
            public void FindNextText(int start, int length, bool forSource) { Found.Add(start); }
            public void ClearFind(int start, int length, bool forSource) { }
            public void ClearFindHighlight() { }
            public void ReplaceAll(Regex search, string replaceWith, bool inSelectionOnly, out int count) { count = -2; }
            public void Replace(string replaceText, string findText, int start) { }
        }

        static object Private(object o, string name)
        {
            // GetField returns null for a name that does not exist, so a wrong name fails with a
            // NullReferenceException rather than an assertion.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name)
        {
            // The empty Type array matches only the overload with no parameters.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, new System.Type[0], null).Invoke(o, null);
        }

        [Fact]
        public void FindGoesFromHitToHitAndWrapsRound()
        {
            PreviewOwner owner = new PreviewOwner();
            using (FindReplace find = new FindReplace(owner, true, "voiture", 0))
            {
                find.MoveNext(true);
                find.MoveNext(true);
                find.MoveNext(true);
            }
            // "voiture rouge. " is 15 characters long, so the hits in TargetText start at 0 and
            // 15, and the third MoveNext wraps back to 0.
            Assert.Equal(new[] { 0, 15, 0 }, owner.Found);
        }

        [Fact]
        public void ReplaceAllChangesTheTargetsOfTheDocument()
        {
            PreviewOwner owner = new PreviewOwner();
            owner.CurrentDoc.Segments.Add(new SentenceClass(0, 8) { Source = "red car.", Target = "voiture rouge." });
            owner.CurrentDoc.Segments.Add(new SentenceClass(9, 9) { Source = "blue car.", Target = "voiture bleue." });
            using (FindReplace find = new FindReplace(owner, false, "voiture", 0))
            {
                ((TextBox)Private(find, "txtReplace")).Text = "auto";
                Call(find, "ReplaceAll");
            }
            // The owner replaces nothing itself, so the test expects FindReplace to edit the
            // segments and then ask the owner to Sense and rebuild.
            Assert.True(owner.Sensed && owner.Rebuilt);
            using (RichTextBox rtb = new RichTextBox())
            {
                // The target is loaded through the Rtf property, so the replaced target is
                // expected to be RTF. TrimEnd drops any trailing line break the control adds.
                rtb.Rtf = owner.CurrentDoc.Segments[1].Target;
                Assert.Equal("auto bleue.", rtb.Text.TrimEnd());
            }
        }

        // Restore after a crash: the timer's backup of a document with a typed target opens with the preview as it stood.
        [Fact]
        public void RestoredBackupShowsThePreviewAsItStood()
        {
            // The backup file is placed in the same folder as the saved translation.
            string path = DocumentsTests.SavedTranslation("river.ftf", "The river is wide.", "The bridge is old."), backup = Path.Combine(Path.GetDirectoryName(path), "fluencybackup.tmp");
            string before = null, after = null;
            int stage = 0;
            Form1 form = null;
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            Func<string, object> get = name => typeof(Form1).GetField(name, flags).GetValue(form);
            Func<string> preview = () => ((WSTRichTextBox)typeof(Form1).GetProperty("WrtbTargetPreview", flags).GetValue(form)).Text;
            // The callback is written to run repeatedly. It uses stage to remember progress
            // between calls: stage 0 opens and edits the file, stage 1 waits for the backup and
            // then loads it, and stage 2 does nothing further.
            DocumentsTests.RunWindow(shown =>
            {
                form = shown;
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                // Any modal prompt is answered No so that it cannot hold up the run.
                if (dialog != null) dialog.DialogResult = DialogResult.No;
                else if (form == null || !form.Visible) return;
                else if (stage == 0)
                {
                    typeof(Form1).GetField("_backupFilename", flags).SetValue(form, backup);
                    // Opens the saved translation the same way a recent-file menu click would.
                    typeof(Form1).GetMethod("recentFIleItem_Click", flags).Invoke(form, new object[] { path, EventArgs.Empty });
                    form.WrtbSCTarget.Text = "La riviere est large.";
                    ((ToolStripButton)get("btnNext")).PerformClick();
                    form._backupSetting = 1;
                    stage = 1;
                }
                else if (stage == 1 && (bool)get("_backedUp"))
                {
                    // The clock wrote the backup; Restore Session (Yes at the next start) loads it.
                    form._backupSetting = 120;
                    // The preview is read on both sides of LoadBackup. It must start with the
                    // typed first target and the text for segment 2, and loading must leave it
                    // unchanged.
                    before = preview();
                    Call(form, "LoadBackup");
                    after = preview();
                    form.Close();
                    stage = 2;
                }
            });
            Assert.StartsWith("La riviere est large. <segment 2>", before);
            Assert.Equal(before, after);
        }

        [Theory]
        [InlineData("12 meters", "13,12 yard")]
        [InlineData("12 m", "13,12 yd")]
        [InlineData("5 cubic centimeters", "0,31 cubic inches")]
        [InlineData("3 CYs", "2,29 kl")]
        public void SelectedQuantityConvertsToTheOtherSystem(string text, string converted)
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is fixed for the conversion and restored in finally, so later tests on
            // this thread keep their own culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                UnitConversion.UnitConversion uc = new UnitConversion.UnitConversion();
                // For example, 12 m is 12 / 0.9144 ≈ 13.12 yd, and 5 cm³ is about 0.305 in³, which
                // rounds to 0.31.
                Assert.Equal(converted, uc.AutoConvert(uc.GetUnit(text), uc.GetValue(text)));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
