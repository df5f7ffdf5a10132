using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Fluency {
    /// <summary>
    /// A fixed-width row of members. Insert and Remove are unsupported, and Add works only while
    /// the set is not yet initialized. Every indexer write outside an edit snapshots the row into
    /// Backup, and every indexer write calls OnChange.
    /// </summary>
    [Serializable]
    public abstract class ItemSet<T> : IList<T>, IEditableObject {
        protected const string _noInsert = "Insertion is not supported with this list type";
        protected const string _noRemove = "Removal is not supported with this list type";
        protected const string _toSkinny = "ItemSet not wide enough!";

        #region Variables
        public IBindingList Parent;
        public Action<ItemSet<T>> changesMadeHandle;
        protected bool _edit = false;
        protected T[] List;
        /// <summary>
        /// Holds the members as they were before BeginEdit or, outside an edit, before the latest
        /// indexer write. CancelEdit restores from it, and StringSet reads it when reporting a change.
        /// </summary>
        protected T[] Backup;
        protected int? _widthLimit = null;
        /// <summary>
        /// True after every constructor except the parameterless one. Only sets built with new()
        /// can grow through Add, until Initialized() is called.
        /// </summary>
        protected bool _initialized = true;
        #endregion
        #region Declaration of abstract properties
        /// <summary>
        /// A <see cref="Predicate{T}"/> to match null or NonValue derivitives
        /// </summary>
        public abstract Predicate<T> IsNonValue { get; set; }
        /// <summary>
        /// <typeparamref name="T"/> default value.  representing "newly added" to this <see cref="ItemSet{T}"/>
        /// </summary>
        public abstract T DefaultValue { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Base Constructor
        /// </summary>
        protected ItemSet() {
            // List stays null here, so Width cannot be read until SetMembers or Add supplies an
            // array.
            _initialized = false;
        }

        /// <summary>
        /// Base Constructor
        /// </summary>
        /// <param name="width">The desired length of this list</param>
        protected ItemSet(int width) {
            List = new T[width];
            List.Initialize();
            Backup = new T[width];
            Backup.Initialize();
            // A width given up front becomes the limit, so WidthLimit cannot be set again
            // afterwards.
            _widthLimit = width;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other">Copied object</param>
        protected ItemSet(ItemSet<T> other)
            : this(other.Width) {
            other.CopyTo(List, 0);
            Parent = other.Parent;
            changesMadeHandle = other.changesMadeHandle;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="otherList">An <see cref="IEnumerable{T}"/> of which this <see cref="ItemSet{T}"/> will be a copy</param>
        protected ItemSet(IEnumerable<T> otherList) {
            // The source is enumerated twice, once to count and once to copy. It must yield the
            // same items both times.
            int length = 0;
            foreach (T obj in otherList) {
                length++;
            }
            List = new T[length];
            Backup = new T[length];
            _widthLimit = length;
            Backup.Initialize();
            int count = 0;
            foreach (T obj in otherList) {
                List[count++] = obj;
            }
        }
        /// <summary>
        /// Copy A set
        /// </summary>
        /// <param name="set">a series of objects to set as members</param>
        protected ItemSet(params object[] set)
            : this(set.Length) {
            for (int i = 0; i < List.Length; i++) {
                if (set[i] != null) {
                    // A null becomes default(T). Any other element must be castable to T, or
                    // InvalidCastException is thrown.
                    List[i] = (T)set[i];
                } else {
                    List[i] = default(T);
                }
            }
        }
        /// <summary>
        /// Copy A set
        /// </summary>
        /// <param name="set">a series of objects to set as members</param>
        protected ItemSet(params T[] set)
            : this(set.Length) {
            // Copies the members in order, and the width equals set.Length.
            for (int i = 0; i < List.Length; i++) {
                if (set[i] != null) {
                    List[i] = set[i];
                } else {
                    List[i] = default(T);
                }
                List[i] = set[i];
            }
        }
        #endregion

        /// <summary>
        /// A set with no array adopts the input's length. Otherwise the width never grows, and
        /// missing trailing members take DefaultValue: width 3 given {a} becomes {a, DefaultValue,
        /// DefaultValue}. Backup is not refreshed and OnChange is not raised.
        /// </summary>
        public void SetMembers(params T[] set) {
            if (List == null) {
                List = new T[set.Length];
                set.CopyTo(List, 0);
                Backup = new T[set.Length];
                Backup.Initialize();
            } else {
                if (set.Length > List.Length) {
                    throw new InvalidOperationException("Implicitly Resizing ItemSet is not allowed!");
                }
                for (int i = 0; i < List.Length; i++) {
                    if (set.Length > i) {
                        List[i] = set[i];
                    } else {
                        List[i] = DefaultValue;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces both arrays, discarding the current members. _widthLimit is left as it was.
        /// </summary>
        public void SetMembers(int width) {
            List = new T[width];
            Backup = new T[width];
            List.Initialize();
            Backup.Initialize();
        }

        public bool WidthLimitSet {
            get {
                return _widthLimit.HasValue;
            }
        }

        /// <summary>
        /// Reading before a limit exists throws InvalidOperationException from Nullable.Value.
        /// Setting is allowed once, and never below the current Width.
        /// </summary>
        public int WidthLimit {
            get {
                return _widthLimit.Value;
            }
            set {
                if (value >= Width) {
                    if (!_widthLimit.HasValue) {
                        _widthLimit = value;
                        return;
                    } else {
                        throw new InvalidOperationException("Cannot Set WidthLimit after it has been initially set!");
                    }
                } else {
                    throw new InvalidOperationException("Cannot Set WidthLimit to less than the current Width!");
                }
            }
        }

        [Browsable(false)]
        public int Width {
            get {
                return List.Length;
            }
        }

        #region Declaration of abstract methods
        /// <summary>
        /// Compares all members of this <see cref="ItemSet{T}"/> against a parameter <see cref="ItemSet{T}"/>
        /// </summary>
        /// <param name="set">the <see cref="ItemSet{T}"/> to compare against</param>
        /// <returns>True if both <see cref="ItemSet{T}"/> are equal in every member and actual member type</returns>
        public abstract bool Equals(ItemSet<T> set);
        /// <summary>
        /// A <see cref="Boolean"/> method comparison between two represenations of the genericized type
        /// </summary>
        /// <param name="a">A member to compare</param>
        /// <param name="b">the other member to compare</param>
        /// <returns>True if the two values are considered equal</returns>
        public abstract bool Compare(T a, T b);
        /// <summary>
        /// A simple method to return a pass-by-value <see cref="ItemSet{T}"/> with the same type and contents as this one
        /// </summary>
        /// <returns>a conceptually identical ItemSet</returns>
        public abstract ItemSet<T> MakeCopy();
        #endregion

        public override bool Equals(object obj) {
            return Equals(obj as ItemSet<T>);
        }

        /// <summary>
        /// When a is non-null, the comparison defers to a's Equals, so the runtime type of a
        /// decides what "equal" means.
        /// </summary>
        public static bool operator ==(ItemSet<T> a, ItemSet<T> b) {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, null)) {
                if (ReferenceEquals(b, null)) {
                    return true;
                }
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(ItemSet<T> a, ItemSet<T> b) {
            return !(a == b);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Resizes the set, filling empty members with the default value
        /// </summary>
        /// <param name="newSize">the desired length of this set</param>
        public virtual void Resize(int newSize) {
            // Array.Resize pads new slots with default(T), and shrinking drops trailing members.
            // Backup is resized alongside so later CopyTo calls between them fit.
            Array.Resize(ref List, newSize);
            Array.Resize(ref Backup, newSize);
            for (int i = 0; i < List.Length; i++) {
                if (List[i] == null) {
                    List[i] = default(T);
                }
                if (Backup[i] == null) {
                    Backup[i] = default(T);
                }
            }
            // An existing limit follows the new size. An unset limit stays unset.
            if(_widthLimit.HasValue) {
                _widthLimit = newSize;
            }
        }

        /// <summary>
        /// A simple method for a string representation of this <see cref="ItemSet{T}"/>
        /// </summary>
        /// <returns>A <see cref="string"/> containing separated, ordered representations of the members of thie <see cref="ItemSet{T}"/></returns>
        public override string ToString() {
            string str = "";
            for (int i = 0; i < Width; i++) {
                // " | " goes between members but not after the last one. Every member must be
                // non-null for ToString to be called on it.
                str += (i < Width - 1) ? List[i].ToString() + " | " : List[i].ToString();
            }

            return str;
        }

        /// <summary>
        /// A simple method to convert this <see cref="ItemSet{T}"/> to a <see cref="List{T}"/>
        /// </summary>
        /// <returns>a <see cref="List{T}"/> of ordered <see cref="Set"/> members</returns>
        public virtual List<T> ToList() {
            return new List<T>(this);
        }

        /// <summary>
        /// A simple method to convert this <see cref="ItemSet{T}"/> to an Array
        /// </summary>
        /// <returns>an Array of <see cref="T"/> </returns>
        public virtual T[] ToArray() {
            // A copy, so edits to the returned array do not reach this set.
            T[] neu = new T[List.Length];
            List.CopyTo(neu, 0);
            return neu;
        }

        public bool WidthCheck(int minimumWidth) {
            // Passes when Width is at least minimumWidth - 1. WidthCheck(2) is true for width 1,
            // and WidthCheck(1) is true for any width.
            if (Width < minimumWidth - 1) {
                return false;
            } else {
                return true;
            }
        }
        public bool WidthCheck(int minimumWidth, int maximumWidth) {
            // The upper bound is inclusive: Width may equal maximumWidth.
            if (WidthCheck(minimumWidth) && Width < maximumWidth + 1) {
                return true;
            } else {
                return false;
            }
        }

        #region Collection Accessors
        /// <summary>
        /// A simple method to perform stateful operations on all elements of this <see cref="ItemSet{T}"/>
        /// </summary>
        /// <param name="operation">a <see cref="Predicate{T}"/> to perform on all elements of this list</param>
        public void ForEach(Predicate<T> operation) {
            // The predicate's result is ignored. Items arrive by value, so assigning to them
            // inside the predicate does not change the set.
            foreach (T item in this) {
                operation.Invoke(item);
            }
        }

        /// <summary>
        /// Finds the index of the first member that compares equal to the given item
        /// </summary>
        /// <param name="item">the item to seek</param>
        /// <returns><see cref="int"/> the index of the matching member, or -1 if no member matched</returns>
        public virtual int IndexOf(T item) {
            for (int i = 0; i < Width; i++) {
                // Matching uses Compare, so ObjectSet matches by reference and ValueSet matches by
                // value.
                if (Compare(List[i], item)) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Finds the index of the first item that matches the given requirements
        /// </summary>
        /// <param name="predicate">a <see cref="Predicate{T}"/> to express the nature of the match</param>
        /// <returns><see cref="int"/> the index that returned true, or -1 if no index met requirements</returns>
        public virtual int IndexOf(Predicate<T> predicate) {
            for (int i = 0; i < Width; i++) {
                if (predicate.Invoke(this[i])) {
                    return i;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// A simple way to search this <see cref="ItemSet{T}"/> with a <see cref="Predicate{T}"/>
        /// </summary>
        /// <param name="match">a <see cref="Predicate{T}"/> to match</param>
        /// <returns>the first Set to match, or <see cref="null"/> if no sets meet the matching requirements</returns>
        public virtual T Find(Predicate<T> match) {
            foreach (T item in this) {
                if (match.Invoke(item)) {
                    return item;
                }
            }
            // Returns default(T) when nothing matches, which cannot be told apart from a matching
            // default member.
            return default(T);
        }
        #endregion

        #region List<T> Methods
        public void Insert(int index, T item) {
            throw new NotSupportedException(_noInsert);
        }

        public void RemoveAt(int index) {
            throw new NotSupportedException(_noRemove);
        }

        public T this[int index] {
            get {
                return List[index];
            }
            set {
                // The snapshot comes first so Backup holds the prior row when OnChange runs; during
                // an edit the BeginEdit snapshot is kept for CancelEdit.
                // OnChange fires even when the new value equals the old one.
                if (!_edit) List.CopyTo(Backup, 0);
                List[index] = value;
                OnChange();
            }
        }
#endregion
        #region ICollection<T> Methods
        public void Add(T item) {
            // Only sets made by the parameterless constructor, and not yet passed through
            // Initialized(), can grow.
            if (_initialized) {
                throw new NotSupportedException(_noInsert);
            } else if (!_widthLimit.HasValue || _widthLimit.Value > Width + 1) {
                if (List == null) {
                    // The first Add creates a one-wide array with a matching Backup.
                    List = new T[] { item };
                    Backup = new T[1];
                    Backup.Initialize();
                } else {
                    // Resize pads Backup as well, and moves an existing limit to the new width.
                    Resize(Width + 1);
                    List[Width - 1] = item;
                }
            } else {
                throw new InvalidOperationException("Cannot Add Items beyond WidthLimit!");
            }
        }

        public virtual void Clear() {
            // Width is kept. Backup is not refreshed and OnChange is not raised.
            for (int i = 0; i < Width; i++) { List[i] = default(T); }
        }

        public bool Contains(T item) {
            return (IndexOf(item) > -1) ? true : false;
        }

        public virtual void CopyTo(T[] array, int arrayIndex) {
            // The target must have room for Width items from arrayIndex, or Array.CopyTo throws.
            List.CopyTo(array, arrayIndex);
        }

        [Browsable(false)]
        public int Count {
            get {
                return Width;
            }
        }

        [Browsable(false)]
        public virtual bool IsReadOnly {
            get {
                return false;
            }
        }

        public bool Remove(T item) { throw new NotSupportedException(_noRemove); }
        #endregion
        #region IEnumerable

        #region Class ItemEnumerator
        /// <summary>
        /// Reads through the indexer on every step, so each step sees the set's current width.
        /// </summary>
        public class ItemEnumerator : IEnumerator<T> {
            private ItemSet<T> itemSet;
            private int index;
            private T curItem;

            public ItemEnumerator(ItemSet<T> items) {
                itemSet = items;
                index = -1;
                curItem = default(T);
            }

            public T Current { get { return curItem; } }
            public void Dispose() { }
            object System.Collections.IEnumerator.Current { get { return Current; } }

            public bool MoveNext() {
                if (++index >= itemSet.Count) {
                    return false;
                }
                curItem = itemSet[index];
                return true;
            }

            public void Reset() {
                index = -1;
            }
        }
        #endregion
        public IEnumerator<T> GetEnumerator() {
            return new ItemEnumerator(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            // The non-generic path enumerates the backing array directly instead of using
            // ItemEnumerator.
            return List.GetEnumerator();
        }
        #endregion

        protected virtual void OnChange() {
            // Without a handler a change goes unreported. StringSet overrides this to notify a
            // StringTable parent.
            if (changesMadeHandle != null) {
                changesMadeHandle(this);
            }
        }

        #region IEditableObject
        public virtual void BeginEdit() {
            // A nested BeginEdit is ignored, so the first snapshot is kept.
            if (!_edit) {
                List.CopyTo(Backup, 0);
                _edit = true;
            }
        }

        public virtual void CancelEdit() {
            // Restores members from Backup without raising OnChange.
            if (_edit) {
                Backup.CopyTo(List, 0);
                _edit = false;
            }
        }

        public virtual void EndEdit() {
            if (_edit) {
                // The flag is cleared before OnChange, so a handler that starts a new edit is not
                // undone.
                _edit = false;
                OnChange();
            }
        }
        #endregion

        public DataRow ToDataRow(DataTable table) {
            if (this.WidthCheck(table.Columns.Count)) {
                DataRow row = table.NewRow();
                // Each member is copied into a new object array, so value types are boxed.
                row.ItemArray = List.Cast<object>().ToArray();

                // NewRow only creates the row, so the caller still has to add it to table.Rows.
                return row;

            } else {
                // Thrown when Width is below Columns.Count - 1, per WidthCheck.
                throw new System.Exception("Schema is too skinny!");
            }
        }

        public void Initialized() {
            // Freezes the limit at the current Width and turns off Add. Repeat calls do nothing.
            if (!_initialized) {
                _widthLimit = Width;
                _initialized = true;
            }
        }
    }
}
