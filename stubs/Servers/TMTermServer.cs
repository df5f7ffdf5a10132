// Stand-in for the enterprise TM & Term server that Fluency's FluencyServer client talks to (the vendor's server
// can't be had). It answers the TransferObject requests the client sends, keeping TMs and terms in its own SQLite
// file: one table per TM ("<pair>TM") and per term pair, made on first write. TEST_AUTHORIZE and every other request
// sign in against the one user and password it is started with; seat and licence limits are not kept.
// The client's SELECT statements are SQL Server's: TOP n and Contains((col), '"text*"') are turned into SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace StandIns
{
    public class TMTermServer : HttpStandIn
    {
        private static readonly string[] TMColumns = { "Source", "Target", "SrcLocale", "TarLocale", "Domain", "Username", "Project", "Note", "Security", "CreationDate", "ChangeDate", "Client", "CreationID", "PropertyType", "Approved" };
        private static readonly string[] TermColumns = { "Term", "Gloss", "Definition", "Locale", "Domain", "Client", "Notes", "Source", "POS", "TermType", "Project", "Username", "SrcLang", "TarLang", "Security", "Approved" };
        private readonly string _connection, _user;
        private string _password;
        private readonly object _lock = new object();

        public TMTermServer(string databaseFile, string user, string password)
        {
            _connection = new SQLiteConnectionStringBuilder { DataSource = databaseFile }.ToString();
            _user = user;
            _password = password;
        }

        protected override string Answer(HttpListenerRequest request, string body)
        {
            XmlNode to = ReadMessage(body).DocumentElement;
            XmlNode security = to.SelectSingleNode("*[local-name()='Security']");
            if (Field(security, "Login") != _user || Field(security, "Password") != _password)
                return Reply("NOT_AUTHORIZED");
            lock (_lock)
                using (SQLiteConnection con = new SQLiteConnection(_connection))
                {
                    con.Open();
                    try { return Run(con, Field(to, "RequestType"), to); }
                    catch (SQLiteException) { return Reply("Server error"); }
                }
        }

        private string Run(SQLiteConnection con, string request, XmlNode to)
        {
            switch (request)
            {
                case "TEST_AUTHORIZE": return Reply("AUTHORIZED");
                case "CHANGE_PASSWORD":
                    _password = Field(to, "Query");
                    return Reply("True");
                case "TM_SAVE":
                case "TM_IMPORT":
                case "TM_IMPORT_CHECK":
                    using (SQLiteTransaction tran = con.BeginTransaction())
                    {
                        foreach (Dictionary<string, string> tm in Units(to))
                            SaveTM(con, tm, request);
                        tran.Commit();
                    }
                    return Reply("True");
                case "TERM_INSERT":
                case "TERM_IMPORT":
                case "TERM_UDPATE":
                case "TERM_DELETE":
                    using (SQLiteTransaction tran = con.BeginTransaction())
                    {
                        foreach (XmlNode term in to.SelectNodes("*[local-name()='TermList']/*"))
                            SaveTerm(con, term, request);
                        tran.Commit();
                    }
                    return Reply("True");
                case "TM_GET_TABLE_SINGLE":
                    return Reply(Select(con, Field(to, "Query"), "DictID", TMColumns));
                case "TERM_TABLE_SINGLE":
                case "TERM_TABLE_ALL":
                    return Reply(Select(con, Field(to, "Query"), "ID", TermColumns));
                case "TM_SEARCH":
                case "TM_CONCORDANCE":
                    return Reply(Search(con, to.SelectSingleNode("*[local-name()='TmQuery']"), request == "TM_CONCORDANCE", Field(to, "TableName") == "Target"));
                case "GET_DOC_FILTERS":
                    return Reply(DocFilters(con, Field(to, "TableName")));
            }
            return Reply("SERVER_ERROR");
        }

        /// <summary>The units of TmList, then those of Query: tab-separated lines (table, user, source, source locale,
        /// target, target locale, client, domain, project, created, changed, property type, note; ##t## ##r## ##n## for
        /// tab, CR, LF), as the synchronisation sends a whole table.</summary>
        private static IEnumerable<Dictionary<string, string>> Units(XmlNode to)
        {
            foreach (XmlNode tm in to.SelectNodes("*[local-name()='TmList']/*"))
            {
                Dictionary<string, string> unit = TMColumns.ToDictionary(c => c, c => Field(tm, c));
                unit["Table"] = Field(tm, "TableName");
                unit["DictID"] = Field(tm, "GlobalID");
                yield return unit;
            }
            string[] names = { "Table", "Username", "Source", "SrcLocale", "Target", "TarLocale", "Client", "Domain", "Project", "CreationDate", "ChangeDate", "PropertyType", "Note" };
            foreach (string line in Field(to, "Query").Split('\n'))
            {
                string[] parts = line.TrimEnd('\r').Split('\t');
                if (parts.Length < names.Length) continue;
                Dictionary<string, string> unit = TMColumns.ToDictionary(c => c, c => "");
                for (int i = 0; i < names.Length; i++)
                    unit[names[i]] = parts[i].Replace("##t##", "\t").Replace("##r##", "\r").Replace("##n##", "\n");
                yield return unit;
            }
        }

        private static string Table(string name) => "[" + name.Replace("]", "") + "]";

        private static void Execute(SQLiteConnection con, string sql, Dictionary<string, string> values)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                foreach (KeyValuePair<string, string> v in values)
                    cmd.Parameters.AddWithValue("@" + v.Key, v.Value);
                cmd.ExecuteNonQuery();
            }
        }

        private static void CreateTable(SQLiteConnection con, string table, string id, string[] columns)
        {
            Execute(con, "CREATE TABLE IF NOT EXISTS " + Table(table) + " (" + id + " INTEGER PRIMARY KEY AUTOINCREMENT, " +
                string.Join(", ", columns.Select(c => c + " TEXT COLLATE NOCASE")) + ")", new Dictionary<string, string>());
        }

        /// <summary>A save replaces the translation of the user's unit with the same source (English in a "..enTM" table); an import adds every unit,
        /// an import with check only those not yet stored with the same source and target. A unit that carries the
        /// GlobalID of a stored one (read from the server, as Manage TMs does) replaces that one.</summary>
        private static void SaveTM(SQLiteConnection con, Dictionary<string, string> tm, string request)
        {
            CreateTable(con, tm["Table"], "DictID", TMColumns);
            string table = Table(tm["Table"]);
            tm.Remove("Table");
            string stored;
            if (tm.TryGetValue("DictID", out stored) && tm.Remove("DictID") && stored != "" && stored != "0")
            {
                tm["DictID"] = stored;
                Execute(con, "UPDATE " + table + " SET " + string.Join(", ", TMColumns.Select(c => c + " = @" + c)) + " WHERE DictID = @DictID", tm);
                return;
            }
            // A table storing English last ("..enTM") holds the user's unit, the English, in Target; the other side is replaced.
            string[] sides = table.ToLower().EndsWith("entm]") ? new[] { "Target", "Source", "SrcLocale" } : new[] { "Source", "Target", "TarLocale" };
            string match = request == "TM_SAVE" ? sides[0] + " = @" + sides[0] + " AND Username = @Username" : "Source = @Source AND Target = @Target";
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT DictID FROM " + table + " WHERE " + match, con))
            {
                cmd.Parameters.AddWithValue("@Source", tm["Source"]);
                cmd.Parameters.AddWithValue("@Target", tm["Target"]);
                cmd.Parameters.AddWithValue("@Username", tm["Username"]);
                object id = cmd.ExecuteScalar();
                if (id != null && request == "TM_IMPORT_CHECK") return;
                if (id != null && request == "TM_SAVE")
                {
                    tm["DictID"] = id.ToString();
                    Execute(con, "UPDATE " + table + " SET " + sides[1] + " = @" + sides[1] + ", " + sides[2] + " = @" + sides[2] + ", ChangeDate = @ChangeDate, Note = @Note WHERE DictID = @DictID",
                        tm.Where(p => ("DictID ChangeDate Note " + sides[1] + " " + sides[2]).Split(' ').Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value));
                    return;
                }
            }
            Execute(con, "INSERT INTO " + table + " (" + string.Join(", ", TMColumns) + ") VALUES (" + string.Join(", ", TMColumns.Select(c => "@" + c)) + ")", tm);
        }

        /// <summary>Inserts, updates (by GlobalID) or deletes (by GlobalID) one term of its table.</summary>
        private static void SaveTerm(SQLiteConnection con, XmlNode term, string request)
        {
            string table = Field(term, "Tablename");
            CreateTable(con, table, "ID", TermColumns);
            Dictionary<string, string> values = TermColumns.ToDictionary(c => c, c => Field(term, c == "Term" ? "tErm" : c == "POS" ? "Pos" : c));
            values["ID"] = Field(term, "GlobalID");
            if (request == "TERM_DELETE")
                Execute(con, "DELETE FROM " + Table(table) + " WHERE ID = @ID", new Dictionary<string, string> { { "ID", values["ID"] } });
            else if (request == "TERM_UDPATE")
                Execute(con, "UPDATE " + Table(table) + " SET " + string.Join(", ", TermColumns.Select(c => c + " = @" + c)) + " WHERE ID = @ID", values);
            else
            {
                values.Remove("ID");
                Execute(con, "INSERT INTO " + Table(table) + " (" + string.Join(", ", TermColumns) + ") VALUES (" + string.Join(", ", TermColumns.Select(c => "@" + c)) + ")", values);
            }
        }

        /// <summary>Runs a client's SELECT (SQL Server dialect) and answers the rows as a DataTable with its schema;
        /// a table not made yet is answered empty (made for the query only, not kept).</summary>
        private static string Select(SQLiteConnection con, string sql, string id, string[] columns)
        {
            Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success) sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            sql = Regex.Replace(sql, @"Contains\(\((\w+)\),\s*'""(.*?)\*?""'\)", m => m.Groups[1].Value + " LIKE '%" + m.Groups[2].Value.Replace("\"\"", "\"") + "%'", RegexOptions.IgnoreCase);
            Match from = Regex.Match(sql, @"\bFROM\s+\[?(\w+)", RegexOptions.IgnoreCase);
            DataTable table = new DataTable("Table");
            using (con.BeginTransaction()) // never committed: a query leaves no table behind
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                if (from.Success) CreateTable(con, from.Groups[1].Value, id, columns);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                    table.Load(reader);
            }
            table.PrimaryKey = null;
            foreach (DataColumn column in table.Columns)
            {
                // a new grid row gets no ID: the client takes an empty ID for a new row
                column.AutoIncrement = false;
                column.AllowDBNull = true;
                column.Unique = false;
            }
            StringWriter sw = new StringWriter();
            table.WriteXml(sw, XmlWriteMode.WriteSchema);
            return sw.ToString();
        }

        /// <summary>Units of the query's TM (Dict) in the query's filters (project, domain, locale, client: quoted
        /// lists as in an SQL IN). A standard search answers those whose source matches the text by at least
        /// Percent (edit distance over words), best first, up to ResultLimit; a concordance search those whose source
        /// (or target) holds the text. Answered as a TMItem (sources and targets joined by "#$#$", match percents in Header).</summary>
        private static string Search(SQLiteConnection con, XmlNode query, bool concordance, bool onTarget)
        {
            // The TMs are kept as the program stores them (English, or the later code, last: "enfr" in "frenTM");
            // a query of the other direction reads them the other way round.
            string pair = Regex.Replace(Field(query, "Dict").ToLowerInvariant(), "tm$", "");
            bool inverted = pair.Length == 6 ? string.CompareOrdinal(pair.Substring(0, 3), pair.Substring(3)) > 0 : pair.StartsWith("en");
            string table = (inverted ? pair.Substring(pair.Length / 2) + pair.Substring(0, pair.Length / 2) : pair) + "TM";
            string text = WebUtility.HtmlDecode(Field(query, "SourceText"));
            XmlNode filters = query.SelectSingleNode("*[local-name()='QueryFilters']");
            string sql = "SELECT * FROM " + Table(table) + " WHERE 1 = 1";
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string f in new[] { "project", "domain", "locale", "client" })
            {
                string[] items = Field(filters, f).Split(',').Select(i => i.Trim().Trim('\'')).Where(i => i != "").ToArray();
                if (items.Length == 0) continue;
                sql += " AND " + (f == "locale" ? (inverted ? "SrcLocale" : "TarLocale") : f) + " IN (" + string.Join(", ", items.Select((i, n) => "@" + f + n)) + ")";
                for (int n = 0; n < items.Length; n++) values[f + n] = items[n];
            }
            List<Tuple<int, string, string, string>> found = new List<Tuple<int, string, string, string>>();
            int percent = int.TryParse(Field(query, "Percent"), out int p) ? p : 0;
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                foreach (KeyValuePair<string, string> v in values) cmd.Parameters.AddWithValue("@" + v.Key, v.Value);
                try
                {
                    using (SQLiteDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            string source = r[inverted ? "Target" : "Source"].ToString(), target = r[inverted ? "Source" : "Target"].ToString();
                            int score = concordance ? ((onTarget ? target : source).IndexOf(text, StringComparison.OrdinalIgnoreCase) > -1 ? 100 : 0) : Similarity(text, source);
                            if (score >= Math.Max(percent, 1))
                                found.Add(Tuple.Create(score, source, target, concordance ? "[" + (found.Count + 1) + "] " + r["SrcLocale"].ToString().ToUpper() + ">" +
                                    r["TarLocale"].ToString().ToUpper() + " Changed:" + r["ChangeDate"] + " Created:" + r["CreationDate"] + (r["CreationID"].ToString() != "" ? " Creator:" + r["CreationID"] : "") +
                                    (r["Client"].ToString() != "" ? " Client:" + r["Client"] : "") + "\n" + source + "\t\n" + target + "\n\n" : ""));
                        }
                }
                catch (SQLiteException ex) when (ex.Message.Contains("no such table")) { }
            }
            int limit = int.TryParse(Field(query, "ResultLimit"), out int l) && l > 0 ? l : int.MaxValue;
            List<Tuple<int, string, string, string>> best = found.OrderByDescending(t => t.Item1).Take(limit).ToList();
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, NoDeclaration))
            {
                w.WriteStartElement("TMItem");
                w.WriteElementString("Source", concordance ? WebUtility.HtmlEncode(string.Concat(best.Select(t => t.Item4))) : string.Join("#$#$", best.Select(t => t.Item2)));
                w.WriteElementString("Target", concordance ? "" : string.Join("#$#$", best.Select(t => t.Item3)));
                w.WriteElementString("Header", string.Join("#$#$", best.Select(t => t.Item1)));
                w.WriteElementString("count", best.Count.ToString());
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>100 minus the word edit distance in percent of the longer text.</summary>
        private static int Similarity(string a, string b)
        {
            string[] x = a.ToLowerInvariant().Split(new[] { ' ', '\t', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string[] y = b.ToLowerInvariant().Split(new[] { ' ', '\t', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (x.Length == 0 || y.Length == 0) return 0;
            int[,] d = new int[x.Length + 1, y.Length + 1];
            for (int i = 0; i <= x.Length; i++) d[i, 0] = i;
            for (int j = 0; j <= y.Length; j++) d[0, j] = j;
            for (int i = 1; i <= x.Length; i++)
                for (int j = 1; j <= y.Length; j++)
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (x[i - 1] == y[j - 1] ? 0 : 1));
            return 100 - 100 * d[x.Length, y.Length] / Math.Max(x.Length, y.Length);
        }

        /// <summary>The projects, domains, locales and clients the pair's TM and term tables hold, as a DocFilters.</summary>
        private static string DocFilters(SQLiteConnection con, string pair)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, NoDeclaration))
            {
                w.WriteStartElement("DocFilters");
                foreach (string f in new[] { "project", "domain", "locale", "client" })
                {
                    SortedSet<string> items = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string sql in new[] { "SELECT DISTINCT " + (f == "locale" ? "TarLocale" : f) + " FROM " + Table(pair + "TM"), "SELECT DISTINCT " + f + " FROM " + Table(pair) })
                        try
                        {
                            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                            using (SQLiteDataReader r = cmd.ExecuteReader())
                                while (r.Read()) if (r[0].ToString() != "") items.Add(r[0].ToString());
                        }
                        catch (SQLiteException) { }
                    w.WriteStartElement(f);
                    foreach (string item in items) w.WriteElementString("string", item);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return sb.ToString();
        }
    }
}
