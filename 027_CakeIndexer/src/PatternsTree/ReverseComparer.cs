/*
 * Reverses ordering for sorting in descending order, in generic and non-generic forms. A wrapped
 * comparer is called with its arguments swapped; without one, the IComparable side of either
 * argument decides. For example, comparing 3 with 5 gives -(3.CompareTo(5)), which is positive, so
 * 3 sorts after 5.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cake.Indexer.PatternsTree
{
	public class ReverseComparer<T> : IComparer<T>
	{
		IComparer comparer;

		public ReverseComparer()
		{
		}

		public ReverseComparer(IComparer comparer)
		{
			this.comparer = comparer;
		}

		#region IComparer<T> Members

		/// <summary>
		/// This method will inverse the comparison :
		/// if x > y, it returns -1
		/// </summary>
		public int Compare(T x, T y)
		{
			// A comparer from the constructor takes precedence; the parameterless constructor
			// leaves it null, so the IComparable fallbacks run.
			if (comparer != null) return comparer.Compare(y, x);
			if ((x != null) && (x is IComparable)) return -((IComparable)x).CompareTo(y);
			// When x is null or not comparable, y.CompareTo(x) already gives the reversed sign, so
			// no negation is needed. Two non-comparable arguments throw.
			if ((y != null) && (y is IComparable)) return ((IComparable)y).CompareTo(x);
			throw new NotSupportedException("Neither argument supports the IComparable interface");
		}

		#endregion
	}

    public class ReverseComparer : IComparer
    {
        IComparer comparer;
        public ReverseComparer()
        {
        }
        public ReverseComparer(IComparer comparer)
        {
            this.comparer = comparer;
        }

        #region IComparer Members

        /// <summary>
        /// This method will inverse the comparison :
        /// if x > y, it returns -1
        /// </summary>
        public int Compare(object x, object y)
        {
            if (comparer != null) return comparer.Compare(y, x);
            if ((x != null) && (x is IComparable)) return -((IComparable)x).CompareTo(y);
            if ((y != null) && (y is IComparable)) return ((IComparable)y).CompareTo(x);
            throw new NotSupportedException("Neither argument supports the IComparable interface");
        }

        #endregion
    }



}
