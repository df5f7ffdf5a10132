namespace Fluency
{
    /// <summary>
    /// Adds the selected source text and its translation to the terminology database (with the
    /// other fields of a term), or tracks it in the current document so the editor highlights it
    /// and checks its translation.
    /// </summary>
    public class TrackTerm : TermFieldsForm
    {
        public TrackTerm(Form1 mainForm, string source, string target, bool notAlign) : base("Add or Track Term")
        {
            Document doc = mainForm._Documents[mainForm._curDoc];
            Fields["Term"].Text = source;
            Fields["Gloss"].Text = target;
            Fields["Locale"].Text = doc.TarLocale;
            Fields["Project"].Text = doc.Project ?? "";
            AddButton("Cancel", (s, e) => Close());
            AddButton("Track Term", (s, e) =>
            {
                if (!HasTerm(false))
                    return;
                doc.TrackTerms.Add(this["Term"]);
                doc.TrackTrans.Add(this["Gloss"] == "" ? "NO_TRANS" : this["Gloss"]);
                Close();
            });
            AddButton("Add to Database", (s, e) =>
            {
                if (!HasTerm(true))
                    return;
                mainForm.InsertIntoTerm(this["Term"], this["Gloss"], this["Locale"], this["Domain"], this["PoS"], this["TermType"], this["Definition"],
                    this["Client"], this["Project"], this["Source"], this["Notes"], notAlign);
                if (doc.Segments.Count > 0)
                    mainForm.GetUserTerminology();
                Close();
            });
        }
    }
}
