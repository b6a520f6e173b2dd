/*
 * Extension helpers for sequences, equality checks and dictionaries. ForEach runs the action
 * eagerly over every element and returns the same source, so a lazy source is enumerated again by
 * any later consumer. ContainsAt tests whether a value equals any of the given candidates, and
 * Merge copies entries from several dictionaries into the source in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NorveDex
{
	public static class LinqEx
	{
		public static IEnumerable<T> ForEach<T> ( this IEnumerable<T> source, Action<T> action )
		{
			foreach( T element in source )
			{
				action( element );
			}
			return source;
		}

		public static IEnumerable<T> ForEach<T> ( this IEnumerable<T> source, Action<T, int> action )
		{
			int index = 0;
			foreach( T element in source )
			{
				// The index starts at 0 and is post-incremented, so the elements get 0, 1, 2 and
				// so on.
				action( element, index++ );
			}
			return source;
		}

		/// <summary>
		/// Each element's string form is joined, e.g. {1,2,3} gives "1,2,3".
		/// </summary>
		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		public static string ToCSV<T> ( this IEnumerable<T> t, string separator = "," ) => string.Join ( separator, t );

		/// <summary>
		/// A null t throws here, since Equals is called on it.
		/// </summary>
		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		public static bool ContainsAt<T> ( this T t, T t1 ) => t.Equals ( t1 );

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		public static bool ContainsAt<T> ( this T t, T t1, T t2 ) => t.Equals ( t1 ) || t.Equals ( t2 );

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		public static bool ContainsAt<T> ( this T t, T t1, T t2, T t3 ) => t.Equals ( t1 ) || t.Equals ( t2 ) || t.Equals ( t3 );

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		public static bool ContainsAt<T> ( this T t, params T[] ts) => ts.Contains (t);

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		public static bool ContainsAt<T> ( this T t, IEnumerable<T> ts) => ts.Contains (t);

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		public static Dictionary<TKey, TValue> Merge<TKey, TValue> ( this Dictionary<TKey, TValue> source, params Dictionary<TKey, TValue> [] dests ) => source.Merge (true, dests);

		public static Dictionary<TKey, TValue> Merge<TKey, TValue> ( this Dictionary<TKey, TValue> source, bool overwrite, params Dictionary<TKey, TValue>[] dests)
		{
			// マージするDictionaryをループ
			foreach ( Dictionary<TKey, TValue> dest in dests )
			{
				// マージ対象の要素をループ
				foreach ( KeyValuePair<TKey, TValue> kvp in dest )
				{
					// With overwrite, later dictionaries win on duplicate keys; without it, the
					// first value seen is kept.
					if( overwrite )
					{
						// 存在するかチェックし上書き(重複キーは上書き)
						source [ kvp.Key ] = kvp.Value;
					}
					else if ( !source.ContainsKey ( kvp.Key ) )
					{
						//上書き(重複キーは無視)
						source.Add ( kvp.Key, kvp.Value );
					}
				}
			}
			// The source itself is modified and returned, not a copy.
			return source;
		}
	}
}
