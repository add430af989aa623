/*
 * Builds composite IComparer<T> instances from key selectors, working like OrderBy/ThenBy but as
 * reusable comparers. OrderedComparer<T> starts a chain with a null parent. The ThenBy extensions
 * wrap the current comparer as the parent of a new ChainedComparer. Each link defers to its parent
 * and uses its own key only when the parent reports a tie. The non-generic OrderedComparer exposes
 * the same entry points through a builder so that T can be inferred.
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

    public static class OrderedComparer
    {
        /// <summary>
        /// The sequence is never read; it only lets the compiler infer T, which matters for
        /// anonymous types.
        /// </summary>
        public static IComparerBuilder<T> For<T>(IEnumerable<T> enumerable) => For<T>();

        public static IComparerBuilder<T> For<T>() => OrderedComparerTypeWrapper<T>.Instance;

        private sealed class OrderedComparerTypeWrapper<T> : IComparerBuilder<T>
        {
            public IComparer<T> OrderBy<TValue>(Func<T, TValue> selector)
                => OrderedComparer<T>.OrderBy(selector);

            public IComparer<T> OrderBy<TValue>(Func<T, TValue> selector, IComparer<TValue> comparer)
                => OrderedComparer<T>.OrderBy(selector, comparer);

            public IComparer<T> OrderByDescending<TValue>(Func<T, TValue> selector)
                => OrderedComparer<T>.OrderByDescending(selector);

            public IComparer<T> OrderByDescending<TValue>(Func<T, TValue> selector, IComparer<TValue> comparer)
                => OrderedComparer<T>.OrderByDescending(selector, comparer);

            /// <summary>
            /// One stateless builder per T, shared by all callers.
            /// </summary>
            public static readonly OrderedComparerTypeWrapper<T> Instance = new OrderedComparerTypeWrapper<T>();
        }
    }

    public static class OrderedComparer<T>
    {
        public static IComparer<T> OrderBy<TValue>(Func<T, TValue> selector)
            => ((IComparer<T>)null).ThenBy(selector);

        public static IComparer<T> OrderBy<TValue>(Func<T, TValue> selector, IComparer<TValue> comparer)
            => ((IComparer<T>)null).ThenBy(selector, comparer);

        public static IComparer<T> OrderByDescending<TValue>(Func<T, TValue> selector)
            => ((IComparer<T>)null).ThenByDescending(selector);

        public static IComparer<T> OrderByDescending<TValue>(Func<T, TValue> selector, IComparer<TValue> comparer)
            => ((IComparer<T>)null).ThenByDescending(selector, comparer);
    }

    public static class ComparerChainingExtensions
    {
        public static IComparer<T> ThenBy<T, TValue>(this IComparer<T> parent, Func<T, TValue> selector)
            => parent.ThenBy(selector, Comparer<TValue>.Default);

        public static IComparer<T> ThenBy<T, TValue>(this IComparer<T> parent, Func<T, TValue> selector, IComparer<TValue> comparer)
            => new ChainedComparer<T>(parent, (x, y) => comparer.Compare(selector(x), selector(y)));

        public static IComparer<T> ThenByDescending<T, TValue>(this IComparer<T> parent, Func<T, TValue> selector)
            => parent.ThenByDescending(selector, Comparer<TValue>.Default);

        /// <summary>
        /// Negates the key comparison, so a pair that puts x first in ascending order puts y first
        /// here.
        /// </summary>
        public static IComparer<T> ThenByDescending<T, TValue>(this IComparer<T> parent, Func<T, TValue> selector, IComparer<TValue> comparer)
            => new ChainedComparer<T>(parent, (x, y) => -comparer.Compare(selector(x), selector(y)));
    }

    internal sealed class ChainedComparer<T> : IComparer<T>
    {
        private readonly IComparer<T> parent;
        private readonly Comparison<T> inner;

        public ChainedComparer(IComparer<T> parent, Comparison<T> comparison)
        {
            // The parent may be null, which marks the first key of a chain; the comparison may
            // not.
            if (comparison == null) throw new ArgumentNullException("comparison");
            this.parent = parent;
            this.inner = comparison;
        }

        /// <summary>
        /// Example with a chain by Age then Name: (30, "Bo") against (30, "Al") gets 0 from the Age
        /// parent, so the Name comparison decides and returns a positive value, putting "Al" first.
        /// Selectors run on each call, twice for each level consulted.
        /// </summary>
        public int Compare(T x, T y)
        {
            var diff = parent == null ? 0 : parent.Compare(x, y);
            return diff == 0 ? inner(x, y) : diff;
        }
    }
}
