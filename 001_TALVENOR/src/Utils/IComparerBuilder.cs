/*
 * Builds comparers that order T by a key taken from the selector, ascending or descending,
 * optionally with a caller-supplied comparer for the keys.
 */
using System;
using System.Collections.Generic;

namespace TALVENOR.Utils
{
	public interface IComparerBuilder<T>
	{
        IComparer<T> OrderBy<TValue>(Func<T, TValue> selector);

        IComparer<T> OrderBy<TValue>(Func<T, TValue> selector, IComparer<TValue> comparer);

        IComparer<T> OrderByDescending<TValue>(Func<T, TValue> selector);

        IComparer<T> OrderByDescending<TValue>(Func<T, TValue> selector, IComparer<TValue> comparer);
    }
}
