/*
 * Opens a glossary term in the shared term-field form and saves it in one of three ways. When no
 * stored row matches, it adds a new entry through the main window. Otherwise it sends an update to
 * the enterprise server when the settings use one, or runs an SQL UPDATE on the local term
 * database. The row matched in the constructor decides the button label, which fields are
 * prefilled and which save path runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Edits a glossary term. One of the user's own terms (editable) is looked up in the term table
    /// of the pair and saved back, locally or on the enterprise server; any other term (from a
    /// dictionary) can be added to the user's terms with the changes made here.
    /// </summary>
    public class EditTerm : TermFieldsForm
    {
        /// <summary>
        /// Row of the user's term table being edited; null when the term is not editable or not
        /// found, which makes the save add a new term.
        /// </summary>
        private readonly DataRow _row;

        public EditTerm(Form1 mainForm, string term, string gloss, bool editable, Enterprise settings, FluencyServer fsRes, string fullPair) : base("Edit Term")
        {
            string table = LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(fullPair));
            // A row matches on the term ignoring case; once one is held, only rows with the exact
            // gloss replace it, so the result is the last row with both term and gloss, or else
            // the first with the term alone.
            if (editable)
                foreach (DataRow row in mainForm.GetManageTerminology(fullPair).Rows)
                    if (string.Equals(row["Term"].ToString(), term, StringComparison.OrdinalIgnoreCase) && (_row == null || row["Gloss"].ToString() == gloss))
                        _row = row;
            Fields["Term"].Text = term;
            Fields["Gloss"].Text = gloss;
            // Row values override the passed term and gloss for every field whose name is a column
            // of the row's table.
            if (_row != null)
                foreach (string name in FieldNames)
                    if (_row.Table.Columns.Contains(name))
                        Fields[name].Text = _row[name].ToString();
            AddButton("Cancel", (s, e) => Close());
            AddButton(_row != null ? "Save" : "Add to My Terms", (s, e) =>
            {
                // Returns without saving or closing while HasTerm(true) is false.
                if (!HasTerm(true))
                    return;
                if (_row == null)
                    mainForm.InsertIntoTerm(this["Term"], this["Gloss"], this["Locale"], this["Domain"], this["PoS"], this["TermType"], this["Definition"],
                        this["Client"], this["Project"], this["Source"], this["Notes"], true);
                else if (settings._tmAndTermServer)
                    SaveSrvr(fsRes, table, settings.UserName);
                else
                    SaveCe(mainForm.GetTermConCE(), table);
                Close();
            });
        }

        private void SaveCe(SqlCeConnection con, string table)
        {
            // Parameter names are the field names in lower case, so PoS becomes @pos and TermType
            // @termtype, matching the statement; the row is found by its ID.
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [" + table + "] SET Term = @term, Gloss = @gloss, Definition = @definition, Locale = @locale, Domain = @domain, " +
                "Client = @client, Project = @project, PoS = @pos, TermType = @termtype, Source = @source, Notes = @notes WHERE ID = @id", con);
            foreach (string name in FieldNames)
                cmd.Parameters.AddWithValue("@" + name.ToLower(), this[name]);
            cmd.Parameters.AddWithValue("@id", _row["ID"]);
            try
            {
                con.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "The term could not be saved.\n" + ex.Message, "Error");
            }
            finally
            {
                // The connection is closed and disposed whether or not the update worked, so it
                // serves this one call.
                con.Close();
                con.Dispose();
            }
        }

        private void SaveSrvr(FluencyServer fsRes, string table, string userName)
        {
            TransferObject.Term term = new TransferObject.Term
            {
                Tablename = table, tErm = this["Term"], Gloss = this["Gloss"], Definition = this["Definition"], Locale = this["Locale"], Domain = this["Domain"],
                Client = this["Client"], Project = this["Project"], Pos = this["PoS"], TermType = this["TermType"], Source = this["Source"], Notes = this["Notes"],
                SrcLang = _row["SrcLang"].ToString(), TarLang = _row["TarLang"].ToString(), Username = userName, GlobalID = Convert.ToInt32(_row["ID"].ToString()), Security = ""
            };
            // The single edited term goes as a one-item TermList, keyed by the row's ID as
            // GlobalID and keeping the row's source and target languages.
            fsRes.UpdateTerms(new TransferObject.TransferObject { TermList = new List<TransferObject.Term> { term } });
        }
    }
}
