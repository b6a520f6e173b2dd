/*
 * Checks the NorveDex extension methods for sequences and dictionaries against small literal
 * inputs: ForEach in its element and element-with-index forms, ToCSV joining, ContainsAt
 * membership and Merge.
 */
using System.Collections.Generic;
using NorveDex;
using Xunit;

namespace tests
{
	public class LinqExTests
	{
		[Fact]
		public void ForEachRunsOnEveryElementAndReturnsSource ()
		{
			string[] source = { "a", "b", "c" };
			List<string> seen = new List<string> ();
			List<int> indexes = new List<int> ();
			// Assert.Same shows ForEach hands back the very array it walked, so calls can be
			// chained; the method group seen.Add fits the element-only form.
			Assert.Same (source, source.ForEach (seen.Add));
			Assert.Equal (source, seen);
			// The index form passes zero-based positions, so three elements give 0, 1, 2.
			Assert.Same (source, source.ForEach ((element, index) => indexes.Add (index)));
			Assert.Equal (new[] { 0, 1, 2 }, indexes);
		}

		[Fact]
		public void ToCSVJoinsWithCommaOrGivenSeparator ()
		{
			Assert.Equal ("1,2,3", new[] { 1, 2, 3 }.ToCSV ());
			// The separator is used exactly as given, spaces included.
			Assert.Equal ("1 | 2", new[] { 1, 2 }.ToCSV (" | "));
		}

		[Fact]
		public void ContainsAtTellsWhetherValueIsAmongThoseGiven ()
		{
			// Each form, with one to four candidates or a list, is checked once with a hit and
			// once with 9, which matches none.
			Assert.True (2.ContainsAt (2));
			Assert.True (2.ContainsAt (1, 2));
			Assert.True (3.ContainsAt (1, 2, 3));
			Assert.True (4.ContainsAt (1, 2, 3, 4));
			Assert.True (5.ContainsAt (new List<int> { 6, 5 }));
			Assert.False (9.ContainsAt (1));
			Assert.False (9.ContainsAt (1, 2));
			Assert.False (9.ContainsAt (1, 2, 3));
			Assert.False (9.ContainsAt (1, 2, 3, 4));
			Assert.False (9.ContainsAt (new List<int> { 6, 5 }));
		}

		[Fact]
		public void MergeOverwritesByDefaultOrKeepsFirstValue ()
		{
			Dictionary<string, int> first = new Dictionary<string, int> { { "a", 2 }, { "b", 2 } };
			Dictionary<string, int> second = new Dictionary<string, int> { { "b", 3 } };

			Dictionary<string, int> overwritten = new Dictionary<string, int> { { "a", 1 } };
			// With no flag, later dictionaries overwrite in order: "a" 1 becomes 2 from first,
			// then "b" 2 becomes 3 from second.
			Assert.Same (overwritten, overwritten.Merge (first, second));
			Assert.Equal (new Dictionary<string, int> { { "a", 2 }, { "b", 3 } }, overwritten);

			Dictionary<string, int> kept = new Dictionary<string, int> { { "a", 1 } };
			// With false, keys already present stay: "a" keeps 1, "b" takes 2 from first, and
			// second's 3 is ignored.
			Assert.Same (kept, kept.Merge (false, first, second));
			Assert.Equal (new Dictionary<string, int> { { "a", 1 }, { "b", 2 } }, kept);
		}
	}
}
