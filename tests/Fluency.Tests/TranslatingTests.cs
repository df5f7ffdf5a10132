using System.Collections.Generic;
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
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name)
        {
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
            Assert.True(owner.Sensed && owner.Rebuilt);
            using (RichTextBox rtb = new RichTextBox())
            {
                rtb.Rtf = owner.CurrentDoc.Segments[1].Target;
                Assert.Equal("auto bleue.", rtb.Text.TrimEnd());
            }
        }
    }
}
