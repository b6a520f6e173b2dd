/*
 * Sets up tracing, writes the process ID, start time, assembly name and each public
 * ProcessStartInfo property to the trace, then loads frontend.dll from the executable's folder and
 * instantiates one type from it. The method's return value becomes the exit code.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace zaldebex
{
    static class Program
    {
        [STAThread]
        static int Main()
        {
            NorveDex.TraceLog.Setup();

            Process appProc =Process.GetCurrentProcess();
            Trace.WriteLine("[App Start] PID:" + appProc.Id, "@@@@");
            Trace.WriteLine(String.Format("StartTime:{0}",appProc.StartTime), "INFO");
            Trace.WriteLine("Assembly:"+Assembly.GetExecutingAssembly().GetName().FullName, "INFO");

            // Each property is written as a tab-indented name:value line.
            foreach (PropertyInfo prop in typeof(ProcessStartInfo).GetProperties())
            {
                object value=prop.GetValue(appProc.StartInfo);
                Trace.WriteLine(String.Format("\t{0}:{1}", prop.Name ,value));
            }

            // Nothing here catches exceptions, so a load failure leaves out the end line.
            int ret=ExecDLLMain();

            Trace.WriteLine("[App End  ] PID:" + appProc.Id, "@@@@");
            Trace.Write(Environment.NewLine);
            return ret;
        }

        private static int ExecDLLMain()
        {
            const string fnm="frontend.dll";
            const string fullTypeName="frontend.dllmain";
            // The library is looked for in the executable's folder, whatever the working directory.
            Assembly asm = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fnm));
            // The module is looked up by the file name, so that name must match the module name
            // inside the assembly.
            Module mod = asm.GetModule(fnm);
            
            Type  tp=mod.GetType(fullTypeName);
            if(tp==null){throw new Exception("DLL種類不正");}
            // Only the type's parameterless constructor runs, and the instance is discarded; 0 is
            // returned whenever that constructor completes.
            Activator.CreateInstance(tp);
            return 0;
        }
    }
}
