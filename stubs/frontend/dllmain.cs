// Stand-in for frontend.dll: the real front end ships apart from this code. zaldebex loads
// this file by name and creates frontend.dllmain; this one only writes a trace line.
using System.Diagnostics;

namespace frontend
{
    public class dllmain
    {
        public dllmain()
        {
            Trace.WriteLine("frontend.dllmain: stand-in front end", "INFO");
        }
    }
}
