/*
 * A typed DataTable of search-and-replace rules: each row has a search string, a replace string
 * and three flags for regex, case sensitivity and enabled. The public constructor names the table
 * by its pre/post flag and builds the five columns with their defaults. The serialization
 * constructor and Clone instead bind the cached column fields, by name, to columns that already
 * exist. Rows come out as MTRow through NewRowFromBuilder, and each MTRow reads and writes through
 * its parent's cached columns, so those fields must be bound before any row property is used.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;

namespace Fluency
{
		[Serializable()]
		public class MTProcessOptionTable : DataTable, IEnumerable
		{
				// Fields
				public const string SEARCHCOL = "Search";
				public const string REPLACECOL = "Replace";
				public const string REGEXCOL = "Regex";
				public const string CASECOL = "CaseSensitive";
				public const string ENABLEDCOL = "Enabled";

				/// <summary>
				/// Only the public constructor sets this; tables built by deserialization or Clone
				/// keep the default false.
				/// </summary>
				bool _isPre;
				private DataColumn columnSearch;
				private DataColumn columnReplace;
				private DataColumn columnRegex;
				private DataColumn columnCaseSensitive;
				private DataColumn columnEnabled;

				// Properties

				public bool IsPre
				{
						get
						{
								return _isPre;
						}
				}

				public DataColumn SearchColumn
				{
						get
						{
								return columnSearch;
						}
				}

				public DataColumn ReplaceColumn
				{
						get
						{
								return columnReplace;
						}
				}

				public DataColumn RegexColumn
				{
						get
						{
								return columnRegex;
						}
				}

				public DataColumn CaseSensitiveColumn
				{
						get
						{
								return columnCaseSensitive;
						}
				}

				public DataColumn EnabledColumn
				{
						get
						{
								return columnEnabled;
						}
				}

				protected MTProcessOptionTable() { }
				public MTProcessOptionTable(bool pre)
				{
						_isPre = pre;
						// For example, true gives "MT PreProcessing Options" and false gives "MT
						// PostProcessing Options".
						this.TableName = "MT " + (pre ? "Pre" : "Post") + "Processing Options";

						BeginInit();
						InitClass();
						EndInit();
				}

				protected MTProcessOptionTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
				{
						// The base constructor has already restored the columns, so they are bound
						// by name instead of added again, which would throw on the duplicate
						// names.
						InitVars();
				}

				public MTRow this[int row]
				{
						get
						{
								// The cast holds because GetRowType and NewRowFromBuilder make
								// every row an MTRow; an out-of-range index throws.
								return (MTRow)Rows[row];
						}
				}

				public int Count
				{
						get
						{
								return Rows.Count;
						}
				}

				// Methods

				private void InitClass()
				{
						columnSearch = new DataColumn(SEARCHCOL, typeof(string));
						Columns.Add(columnSearch);
						columnReplace = new DataColumn(REPLACECOL, typeof(string));
						Columns.Add(columnReplace);
						columnRegex = new DataColumn(REGEXCOL, typeof(bool));
						Columns.Add(columnRegex);
						columnCaseSensitive = new DataColumn(CASECOL, typeof(bool));
						columnCaseSensitive.Caption = "Case Sensitive";
						Columns.Add(columnCaseSensitive);
						columnEnabled = new DataColumn(ENABLEDCOL, typeof(bool));
						Columns.Add(columnEnabled);

						// With these defaults a fresh row holds empty strings, false flags and
						// Enabled true, so the MTRow getters' casts do not meet DBNull.
						columnSearch.DefaultValue = "";
						columnReplace.DefaultValue = "";
						columnRegex.DefaultValue = false;
						columnCaseSensitive.DefaultValue = false;
						columnEnabled.DefaultValue = true;
				}

				private void InitVars()
				{
						// A name that is not found leaves the field null, and any MTRow property
						// using it then fails.
						columnSearch = Columns[SEARCHCOL];
						columnReplace = Columns[REPLACECOL];
						columnRegex = Columns[REGEXCOL];
						columnCaseSensitive = Columns[CASECOL];
						columnEnabled = Columns[ENABLEDCOL];
				}

				public bool HasChanges()
				{
						// GetChanges returns null when no row was added, changed or deleted since
						// the last AcceptChanges.
						return (GetChanges() != null);
				}

				public MTRow NewMTRow()
				{
						// The new row is detached; callers must add it to Rows themselves.
						return (MTRow)NewRow();
				}

				protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
				{
						return new MTRow(builder);
				}

				public override DataTable Clone()
				{
						// The copy comes from CreateInstance's parameterless constructor, which
						// leaves the column fields unset, so InitVars binds them to the copied
						// schema.
						MTProcessOptionTable table = (MTProcessOptionTable)base.Clone();
						table.InitVars();

						return table;
				}

				protected override DataTable CreateInstance()
				{
						return new MTProcessOptionTable();
				}

				protected override Type GetRowType()
				{
						return typeof(MTRow);
				}

				public IEnumerator GetEnumerator()
				{
						return this.Rows.GetEnumerator();
				}

				// Nested Types
				[Serializable()]
				public class MTRow : DataRow
				{
						// Fields
						private MTProcessOptionTable parent;

						// Constructors

						internal MTRow(DataRowBuilder rb)
								: base(rb)
						{
								// The builder attaches the row to its table, so the parent is
								// known here; its column fields are read lazily on each property
								// access.
								parent = (MTProcessOptionTable)Table;
						}

						// Properties

						public string Search
						{
								get
								{
										// A cell explicitly set to DBNull makes this cast throw.
										return (string)base[parent.SearchColumn];
								}
								set
								{
										base[parent.SearchColumn] = value;
								}
						}

						public string Replace
						{
								get
								{
										return (string)base[parent.ReplaceColumn];
								}
								set
								{
										base[parent.ReplaceColumn] = value;
								}
						}

						public bool RegEx
						{
								get
								{
										return (bool)base[parent.RegexColumn];
								}
								set
								{
										base[parent.RegexColumn] = value;
								}
						}

						public bool CaseSensitive
						{
								get
								{
										return (bool)base[parent.CaseSensitiveColumn];
								}
								set
								{
										base[parent.CaseSensitiveColumn] = value;
								}
						}

						public bool Enabled
						{
								get
								{
										return (bool)base[parent.EnabledColumn];
								}
								set
								{
										base[parent.EnabledColumn] = value;
								}
						}
				}
		}
}
