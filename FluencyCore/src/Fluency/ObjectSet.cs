/*
 * Gives ItemSet a concrete form for reference-type members. Nulls count as non-values by default,
 * members match by reference, and casts move between the set, arrays and key/value pairs. Equality
 * narrows any argument to ObjectSet<T>, then requires the same runtime type, the same width and
 * the same reference at each index, so an ObjectSet<string> never equals a StringSet with
 * identical members. Copies go through the ItemSet copy constructor, which shares member
 * references and carries over Parent and the change handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace Fluency {
    [Serializable]
    public class ObjectSet<T> : ItemSet<T> where T : class {
        /// <summary>
        /// Matches null, the default of any class type; IsNonValue returns it until it is replaced.
        /// </summary>
        public static readonly Predicate<T> defaultMatcher = item => item == default(T);

        private Predicate<T> matcher = defaultMatcher;
        private T defalutValue = default(T);

        #region Constructors
        public ObjectSet() : base() { }
        public ObjectSet(int width) : base(width) { }
        public ObjectSet(ObjectSet<T> other) : base((ItemSet<T>)other) { }
        public ObjectSet(IEnumerable<T> otherList) : base(otherList) { }
        public ObjectSet(IEnumerable other) : base(other.ConvertToList<T>()) { }
        /// <summary>
        /// Each non-null element is cast to T, so an element of another type throws
        /// InvalidCastException; null elements stay null.
        /// </summary>
        public ObjectSet(params object[] set) : base(set) { }
        public ObjectSet(params T[] set) : base(set) { }
        #endregion

        #region IEquitable
        public override bool Equals(object obj) {
            return Equals(obj as ObjectSet<T>);
        }

        public override bool Equals(ItemSet<T> set) {
            return set is ObjectSet<T> ? Equals((ObjectSet<T>)set) : false;
        }

        public bool Equals(ObjectSet<T> set) {
            // If parameter is null, return false.
            if (ReferenceEquals(set, null))
            {
                return false;
            }

            // Optimization for a common success case.
            if (ReferenceEquals(this, set))
            {
                return true;
            }

            // If run-time types are not exactly the same, return false.
            if (GetType() != set.GetType())
            {
                return false;
            }
            
            // Return true if the fields match.
            if (Width != set.Width)
            {
                return false;
            }

            for (int i = 0; i < Width; i++) {
                // With T constrained to class, != compares references, so members count as equal
                // only when they are the same object.
                if (this[i] != set[i]) {
                    return false;
                }
            }
            return true;
        }

        public static bool operator == (ObjectSet<T> a, ObjectSet<T> b) {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, null)) {
                if (ReferenceEquals(b, null)) {
                    return true;
                }
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator != (ObjectSet<T> a, ObjectSet<T> b) {
            return !(a == b);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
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

        #region Casts and operators
        /// <summary>
        /// Width is 2, with Key at index 0 and Value at index 1.
        /// </summary>
        public static implicit operator ObjectSet<T>(KeyValuePair<T, T> pair) {
            return new ObjectSet<T>(pair.Key, pair.Value);
        }

        /// <summary>
        /// Reads only indexes 0 and 1: a wider set loses the rest, and a narrower one throws from
        /// the indexer.
        /// </summary>
        public static explicit operator KeyValuePair<T, T>(ObjectSet<T> set) {
            return new KeyValuePair<T, T>(set[0], set[1]);
        }

        /// <summary>
        /// Returns the backing array itself, so writes through it change the set without a Backup
        /// snapshot or OnChange.
        /// </summary>
        public static implicit operator T[](ObjectSet<T> set) {
            return set.List;
        }

        public static implicit operator ObjectSet<T>(T[] array) {
            return new ObjectSet<T>(array);
        }

        public static explicit operator ObjectSet<T>(object[] set) {
            return new ObjectSet<T>(set);
        }

        public static implicit operator object[](ObjectSet<T> set) {
            return set.List;
        }
        #endregion

        #region Methods
        public override bool Compare(T a, T b) {
            return a == b;
        }

        /// <summary>
        /// The result is always an ObjectSet&lt;T&gt;, even when this is a subclass such as
        /// StringSet.
        /// </summary>
        public override ItemSet<T> MakeCopy() {
            return new ObjectSet<T>(this);
        }
        #endregion
    }
}
