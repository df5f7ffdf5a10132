using Xunit;

namespace Fluency.Tests
{
    public class EditorTests
    {
        [Fact]
        public void SpellingReplacementPutsRtfInPlaceOfTheWord()
        {
            using (WSTRichTextBoxSpellCheck box = new WSTRichTextBoxSpellCheck())
            {
                box.Text = "Hello wrold here";
                box.ReplaceRtf(6, 5, 5, @"{\rtf1\ansi world}");
                Assert.Equal("Hello world here", box.Text);
            }
        }

        [Fact]
        public void ParserTrimsTheSelectedText()
        {
            using (ELTENIAParser parser = new ELTENIAParser())
            {
                parser.Text = "  segment text \n";
                parser.SelectAll();
                parser.TrimSelectedText();
                Assert.Equal("segment text", parser.SelectedText);
            }
        }
    }
}
