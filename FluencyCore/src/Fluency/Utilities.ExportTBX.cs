/*
 * Builds the whole TBX document in memory with an XmlWriter over a StringWriter and returns it as
 * a string. Field normalises every cell the loop reads, and WriteTyped drops optional elements
 * whose value is empty, so absent columns and blank cells leave no trace in the output. Header,
 * body and each entry are opened and closed in strict nesting order, so any added element must be
 * closed before the next WriteEndElement after it.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Xml;

namespace Fluency
{
    public static partial class Utilities
    {
        /// <summary>
        /// Writes term rows (columns term, gloss, definition, domain, locale, PoS, TermType, client,
        /// project, notes, source) as a TBX-Basic document: one termEntry per row with the term in
        /// the source language set and its gloss in the target one, in the layout the terminology
        /// import reads back. saved counts the entries written; a cancelled worker stops early.
        /// </summary>
        public static string ExportTBX(BackgroundWorker worker, DataTable terms, string srcLanguage, string tarLanguage, string creator, out int saved)
        {
            saved = 0;
            string src = LanguageConversion.GetLanguageCode(srcLanguage), tar = LanguageConversion.GetLanguageCode(tarLanguage);
            StringWriter text = new StringWriter();
            // An XmlWriter over a StringWriter would declare utf-16, so its own declaration is
            // omitted and a UTF-8 one is written by hand. The returned string must therefore be
            // saved as UTF-8 to match.
            text.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            using (XmlWriter xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
            {
                xml.WriteStartElement("martif");
                xml.WriteAttributeString("type", "TBX-Basic");
                // The xml prefix maps to the reserved XML namespace, which gives xml:lang without
                // declaring anything.
                xml.WriteAttributeString("xml", "lang", null, src);
                xml.WriteStartElement("martifHeader");
                xml.WriteStartElement("fileDesc");
                xml.WriteStartElement("titleStmt");
                // The title uses the language names as passed in, while the xml:lang attributes
                // use the converted codes.
                xml.WriteElementString("title", srcLanguage + " -> " + tarLanguage);
                xml.WriteEndElement();
                xml.WriteStartElement("sourceDesc");
                xml.WriteElementString("p", creator);
                xml.WriteEndElement();
                // These two calls close fileDesc and martifHeader; text and body stay open until
                // WriteEndDocument.
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.WriteStartElement("text");
                xml.WriteStartElement("body");
                foreach (DataRow row in terms.Rows)
                {
                    // Cancellation is checked before each row. Breaking out still reaches
                    // WriteEndDocument, so a cancelled export returns well-formed XML holding the
                    // entries finished so far.
                    if (worker.CancellationPending)
                        break;
                    string term = Field(row, "term"), gloss = Field(row, "gloss");
                    // Rows without a term are skipped and not counted, so ids stay consecutive:
                    // the terms "a", "" and "b" give c1 and c2.
                    if (term == "")
                        continue;
                    xml.WriteStartElement("termEntry");
                    xml.WriteAttributeString("id", "c" + (saved + 1));
                    WriteTyped(xml, "descrip", "subjectField", Field(row, "domain"));
                    if (Field(row, "notes") != "")
                        xml.WriteElementString("note", Field(row, "notes"));
                    xml.WriteStartElement("langSet");
                    xml.WriteAttributeString("xml", "lang", null, src);
                    xml.WriteStartElement("tig");
                    xml.WriteElementString("term", term);
                    WriteTyped(xml, "termNote", "partOfSpeech", Field(row, "PoS"));
                    WriteTyped(xml, "termNote", "termType", Field(row, "TermType"));
                    WriteTyped(xml, "termNote", "geographicalUsage", Field(row, "locale"));
                    WriteTyped(xml, "admin", "customerSubset", Field(row, "client"));
                    WriteTyped(xml, "admin", "projectSubset", Field(row, "project"));
                    WriteTyped(xml, "admin", "source", Field(row, "source"));
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                    xml.WriteStartElement("langSet");
                    xml.WriteAttributeString("xml", "lang", null, tar);
                    // The definition goes on the target side only when it is non-empty and differs
                    // from the gloss.
                    if (Field(row, "definition") != "" && Field(row, "definition") != gloss)
                        WriteTyped(xml, "descrip", "definition", Field(row, "definition"));
                    xml.WriteStartElement("tig");
                    // With no gloss, the definition stands in as the target term; with neither,
                    // the term element is written empty.
                    xml.WriteElementString("term", gloss != "" ? gloss : Field(row, "definition"));
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                    saved++;
                    if (worker.WorkerReportsProgress)
                        worker.ReportProgress(saved * 100 / terms.Rows.Count);
                }
                xml.WriteEndDocument();
            }
            // The text is read only after the using block has disposed, and so flushed, the
            // writer; read earlier, it could lack the last closing tags.
            return text.ToString();
        }

        private static string Field(DataRow row, string column)
        {
            // A missing column reads as "", and so does a DBNull cell, since its ToString is
            // empty. Values are trimmed before sanitizing, so "  noun " becomes "noun".
            return row.Table.Columns.Contains(column) ? XMLUtilities.SanitizeXmlString(row[column].ToString().Trim()) : "";
        }

        /// <summary>An element such as &lt;termNote type="partOfSpeech"&gt;noun&lt;/termNote&gt;, left out when empty.</summary>
        private static void WriteTyped(XmlWriter xml, string element, string type, string value)
        {
            // An empty value returns before any element is started, so nothing is left half-open.
            if (value == "")
                return;
            xml.WriteStartElement(element);
            xml.WriteAttributeString("type", type);
            xml.WriteString(value);
            xml.WriteEndElement();
        }
    }
}
