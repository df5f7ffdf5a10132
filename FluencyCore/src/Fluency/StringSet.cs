/*
 * Specializes the reference-type set for strings. It adds first and second accessors, conversions
 * to and from pairs, arrays and data rows, and a change path that reports to a StringTable parent.
 * The object-array and data-row constructors turn each value into its ToString text and null into
 * an empty string, while the string-array constructor keeps nulls as given. When a member changes
 * through the indexer, OnChange either hands a StringTable parent the prior row, or calls this
 * class's own handler and then the inherited one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

namespace Fluency {
    [Serializable]
    public class StringSet : ObjectSet<string> {

        /// <summary>
        /// Hides the inherited handler of the same name. Code that sees the set as a StringSet
        /// reaches this field; code that sees an ItemSet, such as ItemTable.Add, reaches the
        /// inherited one.
        /// </summary>
        public Action<StringSet> changesMadeHandle;

        #region Constructors

        public StringSet() : base() { }

        public StringSet(int width) : base(width) { }

        public StringSet(ObjectSet<string> set) : base(set) { }
        
        public StringSet(StringPair pair) : base(2) {
            // No parent or handler is attached yet, so the OnChange raised by these indexer writes
            // reaches no listener.
            this[0] = pair.First;
            this[1] = pair.Second;
        }

        public StringSet(StringSet other)
            : base(other.Width) {
            other.CopyTo(List, 0);
            Parent = other.Parent;
            // This assigns the hiding field only; the inherited handler stays unset on the copy.
            changesMadeHandle = other.changesMadeHandle;
        }

        /// <summary>
        /// The cast selects the IEnumerable&lt;string&gt; constructor, so width equals the array
        /// length and null members stay null.
        /// </summary>
        public StringSet(params string[] set) : base((IEnumerable<string>)set) { }

        public StringSet(params object[] set)
            : base(set.Length) {
            // Replaces the arrays just allocated by the base constructor with new ones of the same
            // length; {5, null, "a"} becomes {"5", "", "a"}.
            List = new string[set.Length];
            Backup = new string[set.Length];
            Backup.Initialize();
            for (int i = 0; i < List.Length; i++) {
                if (set[i] != null) {
                    List[i] = set[i].ToString();
                } else {
                    List[i] = "";
                }
            }
        }

        public StringSet(IEnumerable list) : base(list.ConvertToStringList()) { }
        #endregion

        public StringPair ToStringPair() {
            if (List.Length == 2) {
                return new StringPair(List[0], List[1]);
            } else {
                throw new InvalidOperationException("Cannot call ToStringPair() if the set is not two wide");
            }
        }

        #region Properties
        public string First {
            get {
                if (WidthCheck(1)) {
                    return List[0];
                }
                return null;
            }
            set {
                if (WidthCheck(1)) {
                    // Writes straight to the array rather than through the indexer, so no Backup
                    // snapshot is taken and OnChange is not raised.
                    List[0] = value;
                    return;
                }
                throw new IndexOutOfRangeException(_toSkinny);
            }
        }

        public string Second {
            get {
                if (WidthCheck(2)) {
                    return List[1];
                }
                return null;
            }
            set {
                if (WidthCheck(2)) {
                    List[1] = value;
                    return;
                }
                throw new IndexOutOfRangeException(_toSkinny);
            }
        }
        #endregion
        #region Casts

        public static explicit operator StringPair(StringSet set) {
            if (set.Width == 2) {
                return new StringPair(set[0], set[1]);
            }
            throw new InvalidCastException("StringSet must be two wide to convert to a StringPair");
        }

        public static implicit operator StringSet(StringPair pair) {
            return new StringSet(pair);
        }

        public static implicit operator StringSet(DataRow row) {
            // Each cell passes through the object-array constructor and becomes its ToString text.
            return new StringSet(row.ItemArray);
        }

        public static implicit operator string[] (StringSet set) {
            return set.ToArray();
        }

        public static implicit operator StringSet(string[] set) {
            return new StringSet(set);
        }

        public static implicit operator string(StringSet set) {
            // Joins members with " | ", so {"a", "b"} becomes "a | b".
            return set.ToString();
        }

        public static explicit operator StringSet(object[] set) {
            return new StringSet(set);
        }

        public static implicit operator object[] (StringSet set) {
            return set.ToArray();
        }
        #endregion

        public StringSet Copy() {
            // Unlike MakeCopy, which yields an ObjectSet<string>, this keeps the StringSet type
            // and its own handler.
            return new StringSet(this);
        }

#region Overrides
        /// <summary>
        /// The indexer copied the previous members into Backup before writing (during an edit, Backup
        /// keeps the row from BeginEdit), so LastChange is a StringSet built from the row as it was
        /// before this edit. When the parent is a StringTable, the table is told directly and
        /// changesMadeHandle is not called.
        /// </summary>
        protected override void OnChange() {
            // The cast to StringSet copies the Backup members into a new set, so later snapshots
            // do not alter LastChange.
            if (Parent != null && Parent is StringTable) {
                ((StringTable)Parent).LastChange = (StringSet)Backup;
                ((StringTable)Parent).ItemChanged(this);
                return;
            }
            if (changesMadeHandle != null) {
                changesMadeHandle(this);
            }
            base.OnChange();
        }
#endregion

    }
}
