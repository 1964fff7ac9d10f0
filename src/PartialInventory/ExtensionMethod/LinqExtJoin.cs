/*
 * Outer joins over in-memory sequences built from GroupJoin plus DefaultIfEmpty; the full join
 * unites a left and a right join.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.RemanentRynek.PartialInventory.ExtensionMethod
{
    public static class LinqExtJoin
    {
        // Left OUTER JOIN
        public static IEnumerable<TResult> LeftJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result) where TSource : class where TInner : class
        {
            // Every source element yields at least one result. When no inner key matches, result
            // receives null as its inner argument, which the class constraint allows.
            return source.GroupJoin(inner, s => pk(s), i => fk(i), (s, joinData) => new { s, joinData }).SelectMany(a => a.joinData.DefaultIfEmpty(), (a, left) => result(a.s, left));
        }

        // Right OUTER JOIN
        public static IEnumerable<TResult> RightJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result) where TSource : class where TInner : class
        {
            // Mirrors LeftJoin from the inner side: every inner element appears, and unmatched
            // ones reach result with a null source argument.
            return inner.GroupJoin(source, i => fk(i), s => pk(s), (i, joinData) => new { i, joinData }).SelectMany(a => a.joinData.DefaultIfEmpty(), (a, right) => result(right, a.i));
        }

        //FULL OUTER JOIN
        public static IEnumerable<TResult> FullOuterJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result) where TSource : class where TInner : class
        {
            var left = source.LeftJoin(inner, pk, fk, result).ToList();
            var right = source.RightJoin(inner, pk, fk, result).ToList();
            // Matched pairs are produced by both joins, and Union drops a repeat only if TResult's
            // equality treats the two results as equal. Reference results without value equality
            // therefore appear twice.
            return left.Union(right);
        }
    }
}
