/*
 * Runs the built zaldebex.exe as a separate mono process and reads back its trace file. With
 * frontend.dll beside the exe, the trace must show the start line, the assembly line, the front
 * end's line and the end line in that order, and the exit code must be 0. Without it the exit code
 * is nonzero and no end line is written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace tests
{
	public class ZaldebexTests
	{
		// Starts a copy of the built zaldebex.exe under mono from a fresh working folder, with or
		// without the stand-in frontend.dll beside the copy, and TMPDIR at a fresh folder; returns
		// its trace file's text.
		private static string Start ( bool withFrontend, out int pid, out int exitCode )
		{
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			// A fresh GUID folder per run keeps runs from sharing files.
			string work = Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ())).FullName;
			string temp = Directory.CreateDirectory (Path.Combine (work, "tmp")).FullName;
			string app = Directory.CreateDirectory (Path.Combine (work, "app")).FullName;
			foreach( string file in withFrontend ? new[] { "zaldebex.exe", "NorveDex.dll", "frontend.dll" } : new[] { "zaldebex.exe", "NorveDex.dll" } )
			{
				File.Copy (Path.Combine (bin, file), Path.Combine (app, file));
			}
			ProcessStartInfo info = new ProcessStartInfo ("mono", "\"" + Path.Combine (app, "zaldebex.exe") + "\"") { WorkingDirectory = work, UseShellExecute = false, RedirectStandardError = true };
			// TMPDIR moves the child's temp path into this run's tmp folder, so its trace file
			// lands where it can be found.
			info.EnvironmentVariables["TMPDIR"] = temp;
			using ( Process process = Process.Start (info) )
			{
				// Draining stderr before WaitForExit keeps the child from blocking on a full pipe.
				process.StandardError.ReadToEnd ();
				process.WaitForExit ();
				pid = process.Id;
				exitCode = process.ExitCode;
			}
			// Single throws if there are no trace files or several, which fails the test.
			string log = File.ReadAllText (Directory.GetFiles (temp, "zaldebex_trace*.log").Single ());
			Directory.Delete (work, true);
			return log;
		}

		[Fact]
		public void RunsFrontendBetweenStartAndEndLines ()
		{
			string log = Start (true, out int pid, out int exitCode);
			Assert.Equal (0, exitCode);
			// The trailing NewLine stops a PID such as 12 matching inside 123.
			int start = log.IndexOf ("[App Start] PID:" + pid + Environment.NewLine);
			int assembly = log.IndexOf ("Assembly:zaldebex,");
			int frontend = log.IndexOf ("frontend.dllmain: stand-in front end");
			int end = log.IndexOf ("[App End  ] PID:" + pid + Environment.NewLine);
			// The log is the failure message, so a wrong order shows the whole trace.
			Assert.True (0 <= start && start < assembly && assembly < frontend && frontend < end, log);
		}

		[Fact]
		public void StopsBeforeEndLineWithoutFrontend ()
		{
			string log = Start (false, out int pid, out int exitCode);
			Assert.NotEqual (0, exitCode);
			Assert.Contains ("[App Start] PID:" + pid, log);
			Assert.DoesNotContain ("[App End  ]", log);
		}
	}
}
