using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

namespace Fluency {
    /// <summary>
    /// A bindable list of Sets. Add and Insert give each Set this table as Parent and ItemChanged
    /// as its handler, so edits to a row surface as ListChanged events.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Count = {Count}")]
    public abstract class ItemTable<Set, T> : CollectionBase, IEnumerable<Set>, IBindingList
        where Set : ItemSet<T>, new() {
        /// <summary>
        /// One reset event instance is shared by every table.
        /// </summary>
        protected static ListChangedEventArgs resetEvent
            = new ListChangedEventArgs(ListChangedType.Reset, -1);

        /// <summary>
        /// Fallback width used while the table is empty, and the floor for Widest.
        /// </summary>
        protected int _width;

        protected ListChangedEventHandler onListChanged;
        protected ExceptionHandler onExceptionThrown;

        #region Abstract Properties
        /// <summary>
        /// Determines how wide this <see cref="ItemTable{Set,T}"/> is when no Sets have been added
        /// </summary>
        protected abstract int DefaultWidth { get; }
        public abstract Predicate<T> IsNonValue { get; set; }
        public abstract T DefaultValue { get; set; }
        #endregion

        [Browsable(false)]
        public int Width {
            // The width comes from the first row. On an empty table the indexer throws, and the
            // catch falls back to _width.
            get {
                int width;
                try {
                    Set getWidthSet = this[0];
                    width = getWidthSet.Width; }
                catch { width = _width; }
                return width;
            }
        }

        public abstract int[] IndexOf(T thing);
        public abstract int IndexOf(bool isCol, int index, T item);


        public virtual int Counter(int col, Predicate<T> matcher) {
            // The column is checked against Widest, not each row's width, so a narrower row still
            // throws from its indexer.
            if (Widest > col) {
                if (matcher == null) {
                    matcher = IsNonValue;
                }
                int i = 0;
                for (int x = 0; x < Count; x++) {
                    // Delegate equality decides the mode. With IsNonValue, filled cells are
                    // counted; with any other matcher, matching cells are counted. For example,
                    // the ObjectSet default matcher over {"a", null, "b"} gives 2.
                    if(matcher == IsNonValue){
                        if (!matcher(this[x, col]))
                            i++;
                    }
                    else {
                        if (matcher(this[x, col]))
                            i++;
                    }
                }
                return i;
            } else {
                throw new IndexOutOfRangeException("Cannot search a non-existant Column!");
            }
        }

        public virtual int Counter(int col) {
            // Counts the cells in the column that are not non-values.
            return Counter(col, IsNonValue);
        }

        public int Widest {
            get {
                int maxWidth = 0;
                foreach (Set set in this) {
                    if (maxWidth < set.Width) {
                        maxWidth = set.Width;
                    }
                }
                // Never below _width, even when every row is narrower.
                return (maxWidth > _width) ? maxWidth : _width; }
        }

        #region Constructors


        /// <summary>
        /// An empty table defaults to two wide.
        /// </summary>
        protected ItemTable() : this(2) { }

        protected ItemTable(int listWidth) {
           _width = listWidth;
        }

        /// <summary>
        /// Rows are shared, not copied. Add points each row's Parent and handler at this table, so
        /// the source table no longer gets change events for those rows.
        /// </summary>
        protected ItemTable(ItemTable<Set, T> otherSet) : this(otherSet.Width) {
            foreach (Set thing in otherSet) {
                this.Add(thing);
            }
        }

        /// <summary>
        /// The sequence is passed as a single list. With rowOfCol it becomes one one-wide row per
        /// element: {a, b, c} gives three rows. Any sequence is copied into a list first.
        /// </summary>
        protected ItemTable(bool rowOfCol, IEnumerable<T> otherSet)
            : this(default(T), rowOfCol, new List<T>(otherSet)) { }

        /// <summary>
        /// _width becomes the widest Set given, or 0 when none are given.
        /// </summary>
        protected ItemTable(params Set[] sets) {
            int i = 0;
            foreach (Set set in sets) {
                if (i < set.Width) {
                    i = set.Width;
                }
                this.Add(set);
            }

            _width = i;
        }

        protected ItemTable(bool rowOfCol, params IList<T>[] sets) : this(default(T), rowOfCol, sets) { }

        /// <summary>
        /// With rowOfCol each list is a column, and shorter columns are padded with holeFiller.
        /// Columns {1, 2, 3} and {4} give rows (1, 4), (2, h), (3, h). _width stays 2 from this().
        /// </summary>
        protected ItemTable(T holeFiller, bool rowOfCol, params IList<T>[] sets) : this() {
            if (rowOfCol) {
                int longLength = 0;
                foreach (IList<T> set in sets) {
                    if (set.Count > longLength) {
                        longLength = set.Count;
                    }
                }
                for (int i = 0; i < longLength; i++) {
                    List<T> neu = new List<T>();
                    for (int j = 0; j < sets.Length; j++) {
                        if (i < sets[j].Count) {
                            neu.Add(sets[j][i]);
                        } else {
                            neu.Add(holeFiller);
                        }
                    }
                    // Add(params T[]) builds a parameterless Set, so the row width equals the
                    // number of columns.
                    Add(neu.ToArray());
                }
            } else {
                foreach (IList<T> set in sets) {
                    // Each list is copied, so arrays and other IList<T> types are accepted.
                    List<T> nue = new List<T>(set);
                    Add(nue.ToArray());
                }
            }
        }

        #endregion

        #region Events
        public event ListChangedEventHandler ListChanged {
            add {
                onListChanged += value;
            }
            remove {
                onListChanged -= value;
            }
        }

        public event ExceptionHandler ExceptionThrown {
            add {
                onExceptionThrown += value;
            }
            remove {
                onExceptionThrown -= value;
            }
        }

        protected void OnExceptionThrown(Exception e) {
            // Without a subscriber the error is wrapped and thrown, so each failure is either
            // raised as the event or thrown, never both.
            if (onExceptionThrown != null) {
                onExceptionThrown(this, e);
            } else {
                throw new Exception("An Exception occured in StringTable.  Handle the ExceptionThrown event to contain this.", e);
            }
        }

        /// <summary>
        /// Marks this <see cref="ItemTable{Set,T}"/> as dirty, and alerts the ListChanged event
        /// </summary>
        /// <param name="item">the altered <see cref="ItemSet{T}"/></param>
        protected internal void ItemChanged(ItemSet<T> item) {
            try {
                // List.IndexOf uses Equals, which compares contents, so with duplicate rows the
                // first equal row's index is reported. A row no longer in the table reports -1.
                int index = IndexOf((Set)item);
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            } catch (Exception e) {
                OnExceptionThrown(e);
            }
        }
        #endregion

        public void ForEach(Predicate<Set> operation) {
            foreach (Set item in this) {
                operation.Invoke(item);
            }
        }

        public void ForEach(bool col, int index, Predicate<T> operation) {
            // When col is true, index names a column read across every row; otherwise it names a
            // single row.
            if (col) {
                for (int i = 0; i < Count; i++) {
                    operation.Invoke(this[i, index]);
                }
            } else {
                Set set = this[index];
                set.ForEach(operation);
            }
        }

        public Set this[int index] {
            get {
                return (Set)List[index];
            }
            set {
                // Goes through CollectionBase, so OnSetComplete sets Parent and the handler.
                List[index] = value;
            }
        }
        public T this[int row, int sub] {
            get {
                Set set = ((Set)List[row]);
                return set[sub];
            }
            set {
                Set set = ((Set)List[row]);
                // The write goes through the row's indexer, so the row's OnChange reports it.
                set[sub] = value;
            }
        }
        #region CollectionBase Methods and Events
        /// <summary>
        /// (IList concrete method Add)
        /// Adds an object to the <see cref="ItemTable{Set,T}"/>
        /// </summary>
        /// <param name="values">The Set of elements to add</param>
        /// <returns>The zero-based index of the position at the <see cref="ItemTable{Set,T}"/> where the item was added</returns>
        public int Add(params T[] values) {
            // The row takes the length of values, not _width.
            Set set = new Set();
            set.SetMembers(values);
            return Add(set);
        }

        public int Add(Set value) {
            try {
                // Links are set before List.Add so the row already reports to this table when
                // ItemAdded fires. A failure handled by ExceptionThrown returns -1.
                value.changesMadeHandle = ItemChanged;
                value.Parent = this;
                return List.Add(value);
            } catch (Exception e) {
                OnExceptionThrown(e);
                return -1;
            }
        }

        public void AddRange(IEnumerable<Set> items) {
            foreach (Set set in items) {
                this.Add(set);
            }
        }


        /// <summary>
        /// (IList concrete method Index)
        /// Obtain the zero-based index of the set that matches the value of this <see cref="ItemSet{T}"/>
        /// </summary>
        /// <param name="value">The Set to seek</param>
        /// <returns>The zero-based index of the set in this <see cref="ItemTable{Set,T}"/> that matches this</returns>
        /// <remarks>If the Set is not present, returns -1</remarks>
        public int IndexOf(Set value) {
            return List.IndexOf(value);
        }

        /// <summary>
        /// (IList concrete method Insert)
        /// Insert a Set into the <see cref="ItemTable{Set,T}"/> at the given index
        /// </summary>
        /// <param name="index">The zero-based position of the inserted item</param>
        /// <param name="values">The value to add to this <see cref="ItemTable{Set,T}"/></param>
        /// <remarks>This method will induce OnInsertComplete, which will mark the datatable dirty</remarks>
        public void Insert(int index, params T[] values) {
            Set set = new Set();
            // Sizing to _width first means shorter values are padded with DefaultValue and longer
            // ones throw from SetMembers. With _width 3, Insert(0, "a") gives {"a", DefaultValue,
            // DefaultValue}.
            set.SetMembers(_width);
            set.SetMembers(values);
            this.Insert(index, set);
        }

        /// <summary>
        /// (IList concrete method Insert)
        /// Insert a Set into the <see cref="ItemTable{Set,T}"/> at the given index
        /// </summary>
        /// <param name="index">The zero-based position of the inserted item</param>
        /// <param name="value">The value to add to this <see cref="ItemTable{Set,T}"/></param>
        /// <remarks>This method will induce OnInsertComplete, which will mark the datatable dirty</remarks>
        public void Insert(int index, Set value) {
            try {
                value.changesMadeHandle = ItemChanged;
                value.Parent = this;
                List.Insert(index, value);
            } catch (Exception e) {
                OnExceptionThrown(e);
            }
        }

        /// <summary>
        /// (IList concrete method Remove)
        /// Remove a set from the <see cref="ItemTable{Set,T}"/>
        /// </summary>
        /// <param name="value">The value to remove from the table</param>
        public void Remove(Set value) {
            // Removes the first row whose contents are equal, which may be a different instance.
            // OnRemoveComplete clears Parent but leaves changesMadeHandle pointing here.
            List.Remove(value);
        }

        /// <summary>
        /// (IList concrete method Contains)
        /// Determines if the <see cref="ItemTable{Set,T}"/> contains the Set
        /// </summary>
        /// <param name="value">The value to determine the presence of in the collection</param>
        /// <returns>True if the value is present, false otherwise</returns>
        public bool Contains(Set value) {
            return List.Contains(value);
        }

        /// <summary>
        /// Runs before CollectionBase empties the list, while the rows are still reachable.
        /// </summary>
        protected override void OnClear() {
            // Dissociate the sets from this table
            foreach (Set set in List) {
                set.Parent = null;
                set.changesMadeHandle = null;
            }
        }

        protected override void OnClearComplete() {
            try {
                // A single Reset is raised instead of one deletion per row.
                OnListChanged(resetEvent);
            } catch (Exception e) {
                OnExceptionThrown(e);
            }
        }

        // Set the associations after a new element is added.
        protected override void OnInsertComplete(int index, object value) {
            Set set = (Set)value;
            set.Parent = this;
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        // Clear the association after removing
        protected override void OnRemoveComplete(int index, object value) {
            Set set = ((Set)value);
            set.Parent = null;
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }
        // Manage the associations.
        protected override void OnSetComplete(int index, object oldValue, object newValue) {
            // Compares references, so assigning the same instance raises nothing.
            if (oldValue != newValue) {
                Set oldSet = (Set)oldValue;
                Set newSet = (Set)newValue;
                oldSet.Parent = null;
                oldSet.changesMadeHandle = null;
                newSet.changesMadeHandle = ItemChanged;
                newSet.Parent = this;

                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            }
        }
        #endregion

        #region Binding (and the ignored)
        public void AddIndex(PropertyDescriptor property) {
            throw new NotSupportedException();
        }

        public ItemSet<T> AddNew() {
            try {
                // Failures go to ExceptionThrown and yield null instead of throwing, unless no one
                // is subscribed.
                return (ItemSet<T>)((IBindingList)this).AddNew();
            } catch (Exception e) {
                OnExceptionThrown(e);
                return null;
            }
        }
        object IBindingList.AddNew() {
            Set set = new Set();
            // The new row is as wide as the first row, or _width when the table is empty. Adding
            // it through List raises ItemAdded.
            set.SetMembers(Width);
            set.changesMadeHandle = new Action<ItemSet<T>>(ItemChanged);
            set.Parent = this;
            object obj = set;
            List.Add(set);
            return obj;
        }

        public bool AllowEdit {
            get {
                return true;
            }
        }

        public bool AllowNew {
            get {
                return true;
            }
        }

        public bool AllowRemove {
            get {
                return true;
            }
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) {
            throw new NotSupportedException();
        }

        public int Find(PropertyDescriptor property, object key) {
            throw new NotSupportedException();
        }

        public bool IsSorted {
            get {
                return false;
            }
        }

        protected virtual void OnListChanged(ListChangedEventArgs ev) {
            // Exceptions thrown by listeners are routed to ExceptionThrown.
            try {
                if (onListChanged != null) {
                    onListChanged(this, ev);
                }
            } catch (Exception e) {
                this.OnExceptionThrown(e);
            }
        }

        public void RemoveIndex(PropertyDescriptor property) {
            throw new NotSupportedException();
        }

        public void RemoveSort() {
            throw new NotSupportedException();
        }

        public ListSortDirection SortDirection {
            // Throws when read, so binding code must check SupportsSorting first.
            get { throw new NotSupportedException(); }
        }

        public PropertyDescriptor SortProperty {
            get { throw new NotSupportedException(); }
        }

        public bool SupportsChangeNotification {
            get {
                return true;
            }
        }

        public bool SupportsSearching {
            get {
                return false;
            }
        }

        public bool SupportsSorting {
            get {
                return false;
            }
        }
        #endregion
        #region DataTable Behavior
        public DataTable ToDataTable() {
            DataTable converted = new DataTable();
            for (int i = 0; i < Widest; i++) {
                // Columns added without arguments are unnamed, and they are typed as string by
                // default.
                converted.Columns.Add();
            }
            foreach (Set set in this) {
                object[] values = new object[set.Width];
                for (int i = 0; i < set.Width; i++) {
                    values[i] = set[i];
                }
                // Rows narrower than Widest leave their trailing cells at the column default.
                converted.Rows.Add(values);
            }
            return converted;
        }
        #endregion
        #region Overrides and Casts

        #region Nested Pseudocontainer for Enumeration
        public class ItemEnumerator : IEnumerator<Set> {
            private ItemTable<Set, T> itemSet;
            private int index;
            private Set curItem;

            public ItemEnumerator(ItemTable<Set, T> items) {
                itemSet = items;
                index = -1;
                // Current before the first MoveNext is a fresh empty Set, not null. Every
                // enumeration builds one.
                curItem = new Set();
            }

            public Set Current { get { return curItem; } }
            public void Dispose() { }
            object System.Collections.IEnumerator.Current { get { return Current; } }

            public bool MoveNext() {
                if (++index >= itemSet.Count) {
                    return false;
                }
                // Reads through the table indexer on every step, so rows added mid-loop are
                // reached.
                curItem = itemSet[index];
                return true;
            }

            public void Reset() {
                index = -1;
            }
        }
        #endregion

        public IEnumerator<Set> GetEnumerator() {
            return new ItemEnumerator(this);
        }

        
#endregion
    }

}
