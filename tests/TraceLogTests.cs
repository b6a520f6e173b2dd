/*
 * Checks that TraceLog.Setup sends Trace output to a dated file in the temp folder, and that
 * LINE__ reports its caller's source file and line.
 */
using System;
using System.Diagnostics;
using System.IO;
using NorveDex;
using Xunit;

namespace tests
{
	public class TraceLogTests
	{
		[Fact]
		public void SetupWritesTraceToTodaysFileInTempFolder ()
		{
			TraceLog.Setup ();
			// A fresh GUID makes the line unique, so an earlier run's text in the same day's file
			// cannot pass the test.
			string line = "TraceLogTests " + Guid.NewGuid ();
			Trace.WriteLine (line);
			Trace.Listeners.Remove ("TraceLogFile");

			string name = TraceLog.TraceFileName;
			Assert.StartsWith (Path.GetTempPath (), name);
			Assert.EndsWith ("_trace" + DateTime.Now.ToString ("yyyyMMdd") + ".log", name);
			// FileShare.ReadWrite lets the file be read while another handle may still have it
			// open for writing.
			using ( StreamReader reader = new StreamReader (new FileStream (name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) )
			{
				Assert.Contains (line, reader.ReadToEnd ());
			}
		}

		[Fact]
		public void LineGivesCallersPathAndLine ()
		{
			// The expected number is the source line of this call, so edits above it change it.
			Assert.EndsWith (Path.Combine ("tests", "TraceLogTests.cs") + "(31)", TraceLog.LINE__ ());
		}
	}
}
