/*
 * Drives the editor's rich-text boxes and the main window through their own interfaces. The first
 * tests work on WSTRichTextBox, WSTRichTextBoxSpellCheck and ELTENIAParser directly: replacing
 * text with RTF, RTF round trips, how far undo reaches, hyperlink fields and trimming. The window
 * tests all follow one pattern. DocumentsTests.SavedTranslation writes a translation file of the
 * given source sentences, and DocumentsTests.RunWindow hands its callback the Form1. The callback
 * answers any modal dialog with No; otherwise it opens the file through the private
 * recentFIleItem_Click handler, presses private buttons reached by reflection and records values
 * that are asserted once RunWindow returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
                // ReplaceRtf(6, 5, ...) covers the 5 characters from index 6, which spell "wrold".
                // Only the RTF's text takes their place, so neither its header nor its braces
                // reach Text.
                box.Text = "Hello wrold here";
                box.ReplaceRtf(6, 5, 5, @"{\rtf1\ansi world}");
                Assert.Equal("Hello world here", box.Text);
            }
        }

        [Fact]
        public void RtfReadsBackToTheSameText()
        {
            using (WSTRichTextBox box = new WSTRichTextBox())
            {
                // The curly apostrophes and the euro sign lie outside ASCII, so the RTF carries
                // them as escapes. Three write-and-read passes show that nothing is lost or
                // doubled and that the line break survives.
                box.Text = "Aujourd’hui, c’est 5 € !\nx";
                for (int i = 0; i < 3; i++) box.Rtf = box.Rtf;
                Assert.Equal("Aujourd’hui, c’est 5 € !\nx", box.Text);
            }
        }

        [Fact]
        public void EmptyRtfWhereNothingIsSelectedChangesNothing()
        {
            using (WSTRichTextBox box = new WSTRichTextBox())
            {
                box.Text = "abc def";
                // Selects " def", the 4 characters from index 3. Clearing it leaves "abc" with the
                // caret at 3 and nothing selected.
                box.Select(3, 4);
                box.SelectedText = "";
                // Setting empty RTF over an empty selection must leave both the text and the caret
                // alone, so the "!" that follows lands at 3 and gives "abc!".
                box.SelectedRtf = "";
                box.SelectedText = "!";
                Assert.Equal("abc!", box.Text);
            }
        }

        [Fact]
        public void UndoActsOnTheLoadedSegmentOnly()
        {
            using (WSTRichTextBox box = new WSTRichTextBox())
            {
                // Each assignment to Rtf loads a new segment, and edits made before it must not be
                // undoable after it.
                box.Rtf = @"{\rtf1\ansi first}";
                box.Select(5, 0);
                box.SelectedText = " one";
                box.Rtf = @"{\rtf1\ansi second}";
                box.Select(6, 0);
                box.SelectedText = " two";
                // The first Undo removes " two". The second finds nothing more to undo in this
                // segment, so "first one" does not come back.
                box.Undo();
                box.Undo();
                Assert.Equal("second", box.Text);
                // Redo restores only the " two" insertion that was undone above.
                box.Redo();
                Assert.Equal("second two", box.Text);
                // Setting Text also starts afresh: the two undos remove "third" and then stop at
                // the empty text instead of bringing back "second two".
                box.Text = "";
                box.SelectedText = "third";
                box.Undo();
                box.Undo();
                Assert.Equal("", box.Text);
            }
        }

        [Fact]
        public void HyperlinksAreWrittenAndReadAsFields()
        {
            using (WSTRichTextBox box = new WSTRichTextBox())
            {
                // The double space puts index 5 between the two spaces, so the link text ends up
                // with one space on each side.
                box.Text = "Voir  maintenant";
                box.Select(5, 0);
                box.TerInsertHyperlink("le site", "http://example.com/site", 0, true);
                // Reading the RTF back shows that the link survives as a field. Text holds only
                // the displayed words, while the RTF keeps the HYPERLINK instruction with the URL
                // and an \fldrslt group that ends in the link text.
                box.Rtf = box.Rtf;
                Assert.Equal("Voir le site maintenant", box.Text);
                Assert.Matches(@"HYPERLINK ""http://example.com/site""\}\{\\fldrslt [^}]*le site\}\}", box.Rtf);
            }
        }

        [Fact]
        public void ParserTrimsTheSelectedText()
        {
            using (ELTENIAParser parser = new ELTENIAParser())
            {
                parser.Text = "  segment text \n";
                parser.SelectAll();
                // Drops the two leading spaces and the trailing space and newline from the
                // selection. The assertion checks only SelectedText, not the box's whole Text.
                parser.TrimSelectedText();
                Assert.Equal("segment text", parser.SelectedText);
            }
        }

        [Fact]
        public void LinkAfterBoldWordKeepsOneSpaceAndTheFormattingAfterIt()
        {
            using (WSTRichTextBox target = new WSTRichTextBox())
            using (WSTRichTextBox preview = new WSTRichTextBox())
            using (System.Windows.Forms.RichTextBox read = new System.Windows.Forms.RichTextBox())
            {
                // After \b0 the first space only ends the control word, so the text is "Visitez "
                // with one real space. That makes 8 characters, and the caret at 8 is the end of
                // the text.
                target.Rtf = @"{\rtf1\ansi\b Visitez\b0  }";
                target.Select(8, 0);
                target.TerInsertHyperlink("le site", "http://example.com/site", 0, true);
                // Selects the 7 characters of "le site" and applies style codes 2 and 4 to the
                // link alone; the text placed after it must stay plain.
                target.Select(8, 7);
                target.SetTerCharStyle(2, false, true);
                target.SetTerCharStyle(4, true, true);
                preview.Text = "<segment 1> Lisez le guide";
                // Replaces the 11-character placeholder "<segment 1>" with the target's RTF
                // header, its text with inline formatting and a closing brace. The expected text
                // shows the link's text followed by the preview's own single space, with no space
                // added or lost.
                preview.ReplaceRtf(0, 11, Rtf.GetRTFHeader(target.Rtf) + Rtf.GetTextAndInlineFormatting(target.Rtf, "") + "}", preview.TextLength);
                Assert.Equal("Visitez le site Lisez le guide", preview.Text);
                // A plain RichTextBox reads the result on its own, so the font check on "Lisez"
                // does not depend on how WSTRichTextBox reports fonts.
                read.Rtf = preview.Rtf;
                read.Select(read.Text.IndexOf("Lisez"), 5);
                // Bold or italic here would mean that the link's formatting ran past the end of
                // the inserted RTF.
                Assert.False(read.SelectionFont.Bold || read.SelectionFont.Italic);
            }
        }

        // Split with the second half of a segment selected cuts at the segment's end: it fails and leaves every segment as it was.
        [Fact]
        public void FailedSplitLeavesTheSegmentsAsTheyWere()
        {
            string path = DocumentsTests.SavedTranslation("rep.ftf", "Close the door.", "Turn on the light, then sit down.");
            // Form1's handlers, buttons and WrtbSource are private, so every window test reaches
            // them by reflection with these flags.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            string before = null, after = null, error = null;
            // Stage 0 means the steps have not run and 1 means they have started. Only dialogs
            // seen from then on set error, and the steps can run only once.
            int stage = 0;
            DocumentsTests.RunWindow(form =>
            {
                // Captures every segment's source offsets, target preview offsets and source text
                // in one string, so any change made by the split shows up as a difference between
                // before and after.
                Func<string> segments = () => string.Join("|", form.CurrentDoc.Segments.Select(s => s.Start + "," + s.Length + "," + s.TargetPreviewStart + "," + s.TargetTextLength + "," + s.Source));
                // Takes the first open modal form that does not need Invoke as the dialog to
                // answer; setting its DialogResult closes it.
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                // Only the first caption seen after the steps began is kept, and that is the title
                // the assertion expects.
                if (dialog != null) { if (stage == 1) error = error ?? dialog.Text; dialog.DialogResult = DialogResult.No; }
                else if (form != null && form.Visible && stage == 0)
                {
                    stage = 1;
                    // Next makes the second sentence the current segment. If the source box joins
                    // the two sentences with one space, the 14 characters from 35 are "then sit
                    // down.", ending exactly at 49, where the segment ends.
                    typeof(Form1).GetMethod("recentFIleItem_Click", flags).Invoke(form, new object[] { path, EventArgs.Empty });
                    ((ToolStripButton)typeof(Form1).GetField("btnNext", flags).GetValue(form)).PerformClick();
                    ((WSTRichTextBox)typeof(Form1).GetProperty("WrtbSource", flags).GetValue(form)).Select(35, 14);
                    before = segments();
                    ((ToolStripButton)typeof(Form1).GetField("btnSplit", flags).GetValue(form)).PerformClick();
                    // Must equal before: a failed split may change no offset and no source text.
                    after = segments();
                    form.Close();
                }
            });
            Assert.Equal("Split Error", error);
            Assert.Equal(before, after);
        }

        // Merge with the second segment current and a selection that starts in the first joins both translations, in order, in the merged segment.
        [Fact]
        public void BackwardMergeKeepsBothTranslations()
        {
            string path = DocumentsTests.SavedTranslation("merge.ftf", "Close the door.", "Turn on the light.");
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            string[] targets = null;
            DocumentsTests.RunWindow(form =>
            {
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                if (dialog != null) dialog.DialogResult = DialogResult.No;
                else if (form != null && form.Visible && targets == null)
                {
                    // Typing into WrtbSCTarget and then pressing Next stores the text as the
                    // current segment's translation before moving on.
                    typeof(Form1).GetMethod("recentFIleItem_Click", flags).Invoke(form, new object[] { path, EventArgs.Empty });
                    form.WrtbSCTarget.Text = "Fermez la porte.";
                    ((ToolStripButton)typeof(Form1).GetField("btnNext", flags).GetValue(form)).PerformClick();
                    // With the sentences joined by one space, the selection that follows covers
                    // the 15 characters from 6, "the door. Turn ". It therefore begins in the
                    // first segment while the second one is current.
                    form.WrtbSCTarget.Text = "Allumez la lumiere.";
                    ((WSTRichTextBox)typeof(Form1).GetProperty("WrtbSource", flags).GetValue(form)).Select(6, 15);
                    ((ToolStripButton)typeof(Form1).GetField("btnMerge", flags).GetValue(form)).PerformClick();
                    // Each segment's Target is RTF, so a plain RichTextBox turns it into text for
                    // the comparison.
                    targets = form.CurrentDoc.Segments.Select(s => { using (RichTextBox rtb = new RichTextBox { Rtf = s.Target }) return rtb.Text; }).ToArray();
                    form.Close();
                }
            });
            // Only one segment is left, and its translation is the first one followed directly by
            // the second, with no space between them.
            Assert.Equal(new[] { "Fermez la porte.Allumez la lumiere." }, targets);
        }

        // Merge with the last segment current and nothing selected fails (Merge Error) and leaves that segment current, with the translation typed there in place.
        [Fact]
        public void FailedMergeKeepsTheCurrentSegment()
        {
            string path = DocumentsTests.SavedTranslation("mergefail.ftf", "Close the door.", "Turn on the light.");
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            int current = -1;
            string preview = null;
            DocumentsTests.RunWindow(form =>
            {
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                if (dialog != null) dialog.DialogResult = DialogResult.No;
                else if (form != null && form.Visible && current == -1)
                {
                    // Next makes the second and last segment current before anything is typed.
                    // Merge is then pressed with no selection.
                    typeof(Form1).GetMethod("recentFIleItem_Click", flags).Invoke(form, new object[] { path, EventArgs.Empty });
                    ((ToolStripButton)typeof(Form1).GetField("btnNext", flags).GetValue(form)).PerformClick();
                    form.WrtbSCTarget.Text = "Allumez la lumiere.";
                    ((ToolStripButton)typeof(Form1).GetField("btnMerge", flags).GetValue(form)).PerformClick();
                    // Read right after the failed merge. A value of 1 is the second of the two
                    // segments, so the current segment did not move.
                    current = form.CurrentSegment;
                    ((ToolStripButton)typeof(Form1).GetField("btnPrevious", flags).GetValue(form)).PerformClick();
                    // Leaving the segment with Previous puts the typed translation into the target
                    // preview. EndsWith allows for whatever the first segment shows before it.
                    preview = ((WSTRichTextBox)typeof(Form1).GetProperty("WrtbTargetPreview", flags).GetValue(form)).Text;
                    form.Close();
                }
            });
            Assert.Equal(1, current);
            Assert.EndsWith(" Allumez la lumiere.", preview.TrimEnd());
        }
        // File > Final Edit opens with the translations stored a moment before; Save Changes and Return puts its edits of two
        // neighbouring segments, the later rewritten with none of its words (then each keeping one), in the target preview, where they
        // stay when those segments are visited and left unchanged, and each keeps its own text: translating one again changes only its place.
        [Fact]
        public void FinalEditOpensWithStoredTranslationsAndReturnsItsChanges()
        {
            string path = DocumentsTests.SavedTranslation("final.ftf", "Close the door.", "Turn on the light.", "Sit down.");
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // Each string records one stage of the run, in the order the steps happen, and is
            // checked only after the window closes.
            string opened = null, kept = null, preview = null, rewritten = null, firstTarget = null, retranslated = null;
            DocumentsTests.RunWindow(form =>
            {
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                if (dialog != null) dialog.DialogResult = DialogResult.No;
                else if (form != null && form.Visible && opened == null)
                {
                    typeof(Form1).GetMethod("recentFIleItem_Click", flags).Invoke(form, new object[] { path, EventArgs.Empty });
                    ToolStripButton next = (ToolStripButton)typeof(Form1).GetField("btnNext", flags).GetValue(form), previous = (ToolStripButton)typeof(Form1).GetField("btnPrevious", flags).GetValue(form);
                    WSTRichTextBox box = (WSTRichTextBox)typeof(Form1).GetProperty("WrtbTargetPreview", flags).GetValue(form);
                    // The first two translations are stored by Next. The third is only typed, so
                    // Final Edit opens with "<segment 3>" in its place.
                    form.WrtbSCTarget.Text = "Fermez la porte.";
                    next.PerformClick();
                    form.WrtbSCTarget.Text = "Allumez la lumiere.";
                    next.PerformClick();
                    form.WrtbSCTarget.Text = "Asseyez-vous.";
                    // Edits come in pairs: the text to find, then its replacement. IndexOf picks
                    // the first place where each find text occurs in the Final Edit text at that
                    // moment.
                    Func<string[], string> finalEdit = edits => // Final Edit replaces each text by the next one; returns the text it opened with
                    {
                        ((ToolStripMenuItem)typeof(Form1).GetField("editAndSaveAsToolStripMenuItem", flags).GetValue(form)).PerformClick();
                        // Last() takes the most recently opened MultiEdit, which is the one the
                        // menu click just opened.
                        MultiEdit final = Application.OpenForms.OfType<MultiEdit>().Last();
                        WSTRichTextBox target = (WSTRichTextBox)typeof(MultiEdit).GetField("wrtbTarget", flags).GetValue(final);
                        string text = target.Text;
                        for (int e = 0; e < edits.Length; e += 2)
                        {
                            target.Select(target.Text.IndexOf(edits[e]), edits[e].Length);
                            target.SelectedText = edits[e + 1];
                        }
                        // The command is looked up by its caption in the first menu, so Single
                        // throws if that caption is changed or appears twice.
                        final.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Single(m => m.Text == "Save Changes and Return").PerformClick();
                        // Two steps back and two forward from the third segment visit the first
                        // two without changing them and end on the third again. Leaving the third
                        // also stores the translation typed there, "Asseyez-vous.".
                        previous.PerformClick();
                        previous.PerformClick();
                        next.PerformClick();
                        next.PerformClick();
                        return text;
                    };
                    // Turns "Fermez la porte." into "Fermez vite la porte." and replaces the whole
                    // of "Allumez la lumiere." with "Merci.", keeping none of its words.
                    opened = finalEdit(new[] { "la porte", "vite la porte", "Allumez la lumiere.", "Merci." });
                    kept = box.Text;
                    // Back on the second segment, the translation is retyped. Next must put "Merci
                    // bien." where "Merci." stood and leave the first segment's Final Edit change
                    // alone.
                    previous.PerformClick();
                    form.WrtbSCTarget.Text = "Merci bien.";
                    next.PerformClick();
                    preview = box.Text;
                    // each rewritten keeping one word, the earlier its last one
                    finalEdit(new[] { "Fermez vite la", "Ensuite ouvrez toute grande", "Merci bien.", "Encore Merci beaucoup." });
                    rewritten = box.Text;
                    // Two Previous clicks from the third segment reach the first, whose target box
                    // must show its Final Edit text.
                    previous.PerformClick();
                    previous.PerformClick();
                    firstTarget = form.WrtbSCTarget.Text;
                    // Translating the first two segments again must replace only their own places
                    // in the preview, even though Final Edit rewrote their texts.
                    form.WrtbSCTarget.Text = "Ouvrez.";
                    next.PerformClick();
                    form.WrtbSCTarget.Text = "Merci encore.";
                    next.PerformClick();
                    retranslated = box.Text;
                    form.Close();
                }
            });
            // TrimEnd in these checks drops whatever trailing whitespace the preview and target
            // boxes end with.
            Assert.Equal("Fermez la porte. Allumez la lumiere. <segment 3>", opened.TrimEnd());
            Assert.Equal("Fermez vite la porte. Merci. Asseyez-vous.", kept.TrimEnd());
            Assert.Equal("Fermez vite la porte. Merci bien. Asseyez-vous.", preview.TrimEnd());
            Assert.Equal("Ensuite ouvrez toute grande porte. Encore Merci beaucoup. Asseyez-vous.", rewritten.TrimEnd());
            Assert.Equal("Ensuite ouvrez toute grande porte.", firstTarget.TrimEnd());
            Assert.Equal("Ouvrez. Merci encore. Asseyez-vous.", retranslated.TrimEnd());
        }

        // Final Edit's Replace All, with a replacement that holds the text it replaces, changes each place of that text once.
        [Fact]
        public void FinalEditReplaceAllChangesEachMatchOnce()
        {
            string path = DocumentsTests.SavedTranslation("replace.ftf", "Close the door.", "Turn on the light.", "Sit down.");
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            string replaced = null;
            DocumentsTests.RunWindow(form =>
            {
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                if (dialog != null) dialog.DialogResult = DialogResult.No;
                else if (form != null && form.Visible && replaced == null)
                {
                    typeof(Form1).GetMethod("recentFIleItem_Click", flags).Invoke(form, new object[] { path, EventArgs.Empty });
                    ToolStripButton next = (ToolStripButton)typeof(Form1).GetField("btnNext", flags).GetValue(form);
                    form.WrtbSCTarget.Text = "Fermez la porte.";
                    next.PerformClick();
                    form.WrtbSCTarget.Text = "Allumez la lumiere.";
                    next.PerformClick();
                    ((ToolStripMenuItem)typeof(Form1).GetField("editAndSaveAsToolStripMenuItem", flags).GetValue(form)).PerformClick();
                    MultiEdit final = Application.OpenForms.OfType<MultiEdit>().Last();
                    WSTRichTextBox target = (WSTRichTextBox)typeof(MultiEdit).GetField("wrtbTarget", flags).GetValue(final);
                    // Puts the caret at the very start of the Final Edit text before the search
                    // begins.
                    target.Select(0, 0);
                    // Ctrl+H is passed straight to the key handler, which opens the find and
                    // replace form that _findReplace is read from next.
                    typeof(MultiEdit).GetMethod("wrtbTextBox_KeyDown", flags).Invoke(final, new object[] { target, new KeyEventArgs(Keys.Control | Keys.H) });
                    FindReplace find = (FindReplace)typeof(MultiEdit).GetField("_findReplace", flags).GetValue(final);
                    ((TextBox)typeof(FindReplace).GetField("txtFind", flags).GetValue(find)).Text = "la";
                    ((TextBox)typeof(FindReplace).GetField("txtReplace", flags).GetValue(find)).Text = "toute la";
                    // "toute la" contains "la", so a search that restarted at each replacement
                    // would find the new "la" again. Each of the two matches, in "la porte" and
                    // "la lumiere", must change exactly once.
                    typeof(FindReplace).GetMethod("ReplaceAll", flags).Invoke(find, null);
                    replaced = target.Text;
                    form.Close();
                }
            });
            // The third segment was never stored, so its placeholder is left as it is.
            Assert.Equal("Fermez toute la porte. Allumez toute la lumiere. <segment 3>", replaced.TrimEnd());
        }

        // Tools > Final Spell Check of a translation with no unknown word says the check is complete, and nothing fails.
        [Fact]
        public void FinalSpellCheckWithNothingToFlagCompletes()
        {
            string path = DocumentsTests.SavedTranslation("spelled.ftf", "Close the door.", "Open the door.");
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // Holds, for every modal dialog seen, the texts of its controls joined by spaces.
            var messages = new System.Collections.Generic.List<string>();
            Exception error = null;
            bool done = false;
            DocumentsTests.RunWindow(form =>
            {
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                if (dialog != null)
                {
                    messages.Add(string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                    dialog.DialogResult = DialogResult.No;
                }
                else if (form != null && form.Visible && !done)
                {
                    typeof(Form1).GetMethod("recentFIleItem_Click", flags).Invoke(form, new object[] { path, EventArgs.Empty });
                    ToolStripButton next = (ToolStripButton)typeof(Form1).GetField("btnNext", flags).GetValue(form);
                    form.WrtbSCTarget.Text = "Fermez la porte.";
                    next.PerformClick();
                    form.WrtbSCTarget.Text = "Ouvrez la porte.";
                    next.PerformClick();
                    // Drops the dialogs seen while the file was loaded and the translations were
                    // stored, so the first message left comes from the spell check.
                    messages.Clear();
                    // Any exception the check raises through the click is kept for the assertion
                    // instead of escaping the callback.
                    try { ((ToolStripMenuItem)typeof(Form1).GetField("spellingCheckToolStripMenuItem", flags).GetValue(form)).PerformClick(); }
                    catch (Exception x) { error = x; }
                    // Lets a later call close the window once no MultiEditFinalSpellCheck form is
                    // open.
                    done = true;
                }
                else if (done && !Application.OpenForms.OfType<MultiEditFinalSpellCheck>().Any())
                    form.Close();
            });
            Assert.Null(error);
            Assert.Equal("OK", messages.First()); // "Spell check complete", before the prompts of closing
        }

        // A translation stored where its place ends flush with the preview's right edge, as the line wraps after it, lands in that
        // place: each translation once, in order.
        [Fact]
        public void StoredTranslationAtTheLineWrapLandsInItsPlace()
        {
            string path = DocumentsTests.SavedTranslation("wrap.ftf", "Close the door.", "Turn on the light.", "Sit down.");
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // lead stays empty if even a single 'i' pushes "<segment 2>" onto the second line.
            string lead = "", preview = null;
            DocumentsTests.RunWindow(form =>
            {
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                if (dialog != null) dialog.DialogResult = DialogResult.No;
                else if (form != null && form.Visible && preview == null)
                {
                    // the longest first translation that keeps "<segment 2>" on the first line of the preview
                    WSTRichTextBox box = (WSTRichTextBox)typeof(Form1).GetProperty("WrtbTargetPreview", flags).GetValue(form);
                    // Fills the preview with 10-point Arial (\fs20, since RTF counts font size in
                    // half-points), adding one narrow 'i' before the placeholders on each pass.
                    for (int n = 1; ; n++)
                    {
                        box.Rtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 " + new string('i', n) + " <segment 2> <segment 3>\\par}";
                        // With n letters and a space before it, "<segment 2>" spans indices n+1 to
                        // n+11, so n+11 is its closing '>'. The loop stops at the first n that
                        // wraps it, and lead keeps the length from the pass before.
                        if (box.GetLineFromCharIndex(n + 11) > 0) break;
                        lead = new string('i', n);
                    }
                    typeof(Form1).GetMethod("recentFIleItem_Click", flags).Invoke(form, new object[] { path, EventArgs.Empty });
                    form.WrtbSCTarget.Text = lead;
                    ((ToolStripButton)typeof(Form1).GetField("btnNext", flags).GetValue(form)).PerformClick();
                    form.WrtbSCTarget.Text = "Allumez la lumiere.";
                    ((ToolStripButton)typeof(Form1).GetField("btnNext", flags).GetValue(form)).PerformClick();
                    preview = box.Text;
                    form.Close();
                }
            });
            // Any doubled, lost or misplaced text around the wrap point would break this exact
            // match.
            Assert.Equal(lead + " Allumez la lumiere. <segment 3>", preview.TrimEnd());
        }
    }
}
