/*
 * Appends Trace output to a daily UTF-8 log named after the executable in the temp folder, once
 * Setup has added the listener.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace NorveDex
{
	public static class TraceLog
	{
		public static string TraceFileName => MakeLogName ("trace");

		public static string LINE__ ([CallerLineNumber] int line = 0, [CallerMemberName] string name = "", [CallerFilePath] string path = "") => $"{path}({line})";

		public static void Setup ()
		{
			try
			{
				// The synchronized writer makes writes thread-safe, and AutoFlush writes each line
				// at once.
				TextWriterTraceListener listener = new TextWriterTraceListener (TextWriter.Synchronized (new StreamWriter (new FileStream (TraceFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8){AutoFlush = true}), "TraceLogFile");
				Trace.Listeners.Add (listener);
			}
			catch
			{
				MessageBox.Show ("ログを出力出来ません。システムの一時ファイル又は不要なファイルを削除して下さい", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The yyyyMMdd stamp starts a new file each day.
		/// </summary>
		private static string MakeLogName(string kind) => Path.GetTempPath () + Path.GetFileNameWithoutExtension (Application.ExecutablePath) + "_" + kind + DateTime.Now.ToString ("yyyyMMdd") + ".log";
	}
}
