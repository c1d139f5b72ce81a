// Stand-in for WixToolset.Dtf.WindowsInstaller (the Windows Installer host is not here):
// the members 063 AlraNex.Desktop.Setup.CustomActions calls. Session.Log writes to the given
// writer (standard output by default) as the installer writes to its log.
using System;
using System.IO;

namespace WixToolset.Dtf.WindowsInstaller
{
    public enum ActionResult
    {
        Success,
        Failure,
        UserExit,
        Suspend,
        SkipRemainingActions,
        NotExecuted
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute
    {
    }

    public class Session
    {
        private readonly TextWriter log;

        public Session(TextWriter log = null)
        {
            this.log = log ?? Console.Out;
        }

        public void Log(string msg)
        {
            log.WriteLine(msg);
        }
    }
}
