/*
 * Every query goes through Query, which opens a fresh SQLite connection from the
 * FluencyFlowConnectionString setting, runs one parameterised command and hands the reader,
 * wrapped in ELTENIASqlDataReader, to a callback. Connection, command and reader are disposed as
 * soon as the callback returns, so the callback must build its full result first; a lazy sequence
 * would try to read a closed reader. The wrapper maps DBNull to null before each Convert call,
 * which is where the default values for nulls come from.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using FluencyFlow.Core;

namespace FluencyFlow.DAL
{
    /// <summary>
    /// Reads the columns of the current row by name; database nulls read as 0, "", false or
    /// DateTime.MinValue.
    /// </summary>
    public class ELTENIASqlDataReader : IDisposable
    {
        private readonly DbDataReader _reader;

        public ELTENIASqlDataReader(DbDataReader reader)
        {
            _reader = reader;
        }

        public bool Read()
        {
            return _reader.Read();
        }

        private object Value(string column)
        {
            object value = _reader[column];
            // Convert turns null into 0, "", false or 0m, which produces the defaults named above.
            return value == DBNull.Value ? null : value;
        }

        public int GetInt(string column)
        {
            // SQLite integers arrive as Int64, so a value above int.MaxValue throws
            // OverflowException, and text such as "abc" throws FormatException.
            return Convert.ToInt32(Value(column));
        }

        public string GetString(string column)
        {
            return Convert.ToString(Value(column));
        }

        public bool GetBool(string column)
        {
            // A non-zero integer converts to true, so 1 gives true. Text must be "True" or "False"
            // in any letter case; anything else throws FormatException.
            return Convert.ToBoolean(Value(column));
        }

        public DateTime GetDateTime(string column)
        {
            object value = Value(column);
            // A text value is parsed with the current culture.
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        public decimal GetDecimal(string column)
        {
            return Convert.ToDecimal(Value(column));
        }

        /// <summary>
        /// As DbDataReader.GetBytes: with a null buffer, the length of the column's data.
        /// </summary>
        public long getBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            // Unlike the getters above, this takes a column ordinal rather than a name, and it
            // does no DBNull mapping.
            return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public void Dispose()
        {
            // Disposing the wrapper disposes the reader it was given.
            _reader.Dispose();
        }
    }

    /// <summary>
    /// Queries of the FluencyFlow database named by the FluencyFlowConnectionString setting.
    /// </summary>
    public static class DALOps
    {
        private static T Query<T>(string sql, Func<ELTENIASqlDataReader, T> read, params SQLiteParameter[] parameters)
        {
            // A new connection is opened for each query, and nothing is shared between calls.
            using (SQLiteConnection con = new SQLiteConnection(Fluency.Properties.Settings.Default.FluencyFlowConnectionString))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                // Parameters are matched by name. With none, the params array is empty and the
                // command runs as written.
                cmd.Parameters.AddRange(parameters);
                con.Open();
                using (ELTENIASqlDataReader reader = new ELTENIASqlDataReader(cmd.ExecuteReader()))
                {
                    // The callback runs while the connection is still open.
                    return read(reader);
                }
            }
        }

        public static List<TMRate> TMRateGetForID(int tmRateID)
        {
            // Every matching row is returned, and no match gives an empty list.
            return Query("SELECT * FROM TMRate WHERE TmRateID = @id", reader =>
            {
                List<TMRate> rates = new List<TMRate>();
                while (reader.Read())
                    rates.Add(new TMRate
                    {
                        TmRateID = reader.GetInt("TmRateID"),
                        TmRate100 = reader.GetDecimal("TmRate100"),
                        TmRepetitions = reader.GetDecimal("TmRepetitions"),
                        TmRate95 = reader.GetDecimal("TmRate95"),
                        TmRate85 = reader.GetDecimal("TmRate85"),
                        TmRate75 = reader.GetDecimal("TmRate75"),
                        TmRate50 = reader.GetDecimal("TmRate50")
                    });
                return rates;
            }, new SQLiteParameter("@id", tmRateID));
        }

        /// <summary>
        /// The currency with the given code, or null if there is none.
        /// </summary>
        public static Currency CurrencyGetForCode(string code)
        {
            // Currency here is the type from the imported FluencyFlow.Core namespace, not the
            // web-service enum. Only the first matching row is read.
            return Query("SELECT Code, Symbol FROM Currency WHERE Code = @code", reader =>
                reader.Read() ? new Currency { Code = reader.GetString("Code"), Symbol = reader.GetString("Symbol") } : null,
                new SQLiteParameter("@code", code));
        }

        public static List<CharPriceSettings> CharPriceSettingsGetAll()
        {
            // There is no filter, so all rows come back in whatever order SQLite returns them.
            return Query("SELECT Type, NumChars FROM CharPriceSettings", reader =>
            {
                List<CharPriceSettings> settings = new List<CharPriceSettings>();
                while (reader.Read())
                    settings.Add(new CharPriceSettings { Type = reader.GetString("Type"), NumChars = reader.GetInt("NumChars") });
                return settings;
            });
        }
    }
}
