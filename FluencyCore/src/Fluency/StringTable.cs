using System;

namespace Fluency
{
    /// <summary>
    /// Raised by an ItemTable when an operation on it fails.
    /// </summary>
    public delegate void ExceptionHandler(object sender, Exception e);

    /// <summary>
    /// A table of StringSet rows. Cells are matched by string value.
    /// </summary>
    [Serializable]
    public class StringTable : ItemTable<StringSet, string>
    {
        private Predicate<string> _isNonValue = string.IsNullOrEmpty;
        private string _defaultValue = "";

        /// <summary>
        /// The row as it was before its last edit.
        /// </summary>
        public StringSet LastChange;

        public StringTable() : base() { }

        public StringTable(int width) : base(width) { }

        protected override int DefaultWidth { get { return 2; } }

        public override Predicate<string> IsNonValue
        {
            get { return _isNonValue; }
            set { _isNonValue = value; }
        }

        public override string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// Row and column of the first cell equal to thing, or null when none is.
        /// </summary>
        public override int[] IndexOf(string thing)
        {
            for (int row = 0; row < Count; row++)
                for (int col = 0; col < this[row].Width; col++)
                    if (this[row, col] == thing)
                        return new int[] { row, col };
            return null;
        }

        /// <summary>
        /// With isCol, the first row whose cell in column index equals item; otherwise the first
        /// column of row index that equals it. -1 when none does.
        /// </summary>
        public override int IndexOf(bool isCol, int index, string item)
        {
            if (isCol)
            {
                for (int row = 0; row < Count; row++)
                    if (index < this[row].Width && this[row, index] == item)
                        return row;
                return -1;
            }
            for (int col = 0; col < this[index].Width; col++)
                if (this[index, col] == item)
                    return col;
            return -1;
        }
    }
}
