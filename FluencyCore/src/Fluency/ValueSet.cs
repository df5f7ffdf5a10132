/*
 * Gives ItemSet a concrete form for value-type members, matching and comparing them by value
 * through T.Equals. Equality narrows any argument to ValueSet<T>, then requires the same runtime
 * type, the same width and an equal value at each index, so ValueSet<int>(1, 2) equals another
 * ValueSet<int>(1, 2). Casts move between the set, arrays of T and two-member key/value pairs.
 */
using System;
using System.Collections.Generic;

namespace Fluency {
    [Serializable]
    public class ValueSet<T> : ItemSet<T> where T : struct {

        /// <summary>
        /// Has no initial value, so IsNonValue is null until a caller assigns it.
        /// </summary>
        private Predicate<T> matcher;
        private T defalutValue = default(T);

        #region Constructors
        public ValueSet() : base() { }

        public ValueSet(int width) : base(width) { }

        public ValueSet(ValueSet<T> other) : base((ItemSet<T>)other) { }

        public ValueSet(IEnumerable<T> otherList) : base(otherList) { }

        /// <summary>
        /// Each non-null element is unboxed to T, which needs the exact type: a boxed long passed
        /// to ValueSet&lt;int&gt; throws InvalidCastException. A null element becomes default(T).
        /// </summary>
        public ValueSet(params object[] set) : base(set) { }

        public ValueSet(params T[] set) : base(set) { }
        #endregion
        public override Predicate<T> IsNonValue {
            get {
                return matcher;
            }
            set {
                matcher = value;
            }
        }

        public override T DefaultValue {
            get {
                return defalutValue;
            }
            set {
                defalutValue = value;
            }
        }
        
        #region IEquitable
        public override bool Equals(object obj) {
            return Equals(obj as ValueSet<T>);
        }

        public override bool Equals(ItemSet<T> set) {
            return set is ValueSet<T> ? Equals((ValueSet<T>)set) : false;
        }

        public bool Equals(ValueSet<T> set) {
            // If parameter is null, return false.
            if (ReferenceEquals(set, null)) {
                return false;
            }

            // Optimization for a common success case.
            if (ReferenceEquals(this, set)) {
                return true;
            }

            // If run-time types are not exactly the same, return false.
            if (GetType() != set.GetType()) {
                return false;
            }

            // Return true if the fields match.
            if (Width != set.Width) {
                return false;
            }

            for (int i = 0; i < Width; i++) {
                if (!this[i].Equals(set[i])) {
                    return false;
                }
            }
            return true;
        }

        public static bool operator ==(ValueSet<T> a, ValueSet<T> b) {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, null)) {
                if (ReferenceEquals(b, null)) {
                    return true;
                }
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(ValueSet<T> a, ValueSet<T> b) {
            return !(a == b);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
        #endregion

        #region Casts and Operators
        public static implicit operator ValueSet<T>(KeyValuePair<T, T> pair) {
            // Width is 2, with Key at index 0 and Value at index 1.
            return new ValueSet<T>(pair.Key, pair.Value);
        }

        public static explicit operator KeyValuePair<T, T>(ValueSet<T> set) {
            return new KeyValuePair<T, T>(set[0], set[1]);
        }

        /// <summary>
        /// Returns the backing array itself, so writes through it skip the Backup snapshot and
        /// OnChange.
        /// </summary>
        public static implicit operator T[](ValueSet<T> set) {
            return set.List;
        }

        public static implicit operator ValueSet<T>(T[] array) {
            return new ValueSet<T>(array);
        }
        #endregion

        #region Methods
        /// <summary>
        /// IndexOf and Contains use this, so ValueSet&lt;int&gt;(4, 7).IndexOf(7) returns 1.
        /// </summary>
        public override bool Compare(T a, T b) {
            return a.Equals(b);
        }

        /// <summary>
        /// The copy gets new arrays holding the same values, plus the same Parent and change
        /// handler.
        /// </summary>
        public override ItemSet<T> MakeCopy() {
            return new ValueSet<T>(this);
        }
        #endregion
    }
}
