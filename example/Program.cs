/*
 * Sets up NorveDex trace logging and writes one trace line, then prints to the console what
 * several NorveDex extension methods return for a small int array and two merged dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using NorveDex;

namespace example
{
	static class Program
	{
		static void Main ()
		{
			TraceLog.Setup ();
			Trace.WriteLine ("example started at " + TraceLog.LINE__ (), "INFO");
			Console.WriteLine ("trace file: " + TraceLog.TraceFileName);

			int[] numbers = { 3, 1, 4 };
			numbers.ForEach ((n, i) => Console.WriteLine ($"ForEach: [{i}] = {n}"));
			Console.WriteLine ("ToCSV: " + numbers.ToCSV ());
			Console.WriteLine ("ContainsAt(1, 4): " + 4.ContainsAt (1, 4));
			// The cast makes the call bind to a ContainsAt overload taking IEnumerable<int>.
			Console.WriteLine ("ContainsAt(numbers): " + 2.ContainsAt ((IEnumerable<int>)numbers));

			Dictionary<string, int> merged = new Dictionary<string, int> { { "a", 1 } }.Merge (new Dictionary<string, int> { { "a", 2 }, { "b", 3 } });
			Console.WriteLine ("Merge: " + merged.ToCSV ());
		}
	}
}
