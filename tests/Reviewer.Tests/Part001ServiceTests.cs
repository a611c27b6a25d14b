using System;
using System.Diagnostics;
using System.IO;
using LorbeRio.Common.CLib;
using Xunit;

namespace Reviewer.Tests
{
    public class Part001ServiceTests
    {
        [Fact]
        public void KillProcessEndsEveryProcessOfTheName()
        {
            // A copy of sleep under a name of the test's own, so no other process shares it.
            string name = "svck" + Process.GetCurrentProcess().Id;
            string dir = Path.Combine(Path.GetTempPath(), "Part001-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string exe = Path.Combine(dir, name);
            File.Copy("/bin/sleep", exe);
            Process.Start("chmod", "+x " + exe).WaitForExit();
            Process first = Process.Start(exe, "60");
            Process second = Process.Start(exe, "60");
            try
            {
                Assert.False(Service.WaitForProcess(name, 100));
                Assert.True(Service.KillProcess(name, 5000));
                Assert.True(first.HasExited);
                Assert.True(second.HasExited);
                Assert.Empty(Process.GetProcessesByName(name));
            }
            finally
            {
                if (!first.HasExited) first.Kill();
                if (!second.HasExited) second.Kill();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// advapi32 reaches the stand-in library through the assembly's dllmap; with no service
        /// control manager every call reports failure.
        /// </summary>
        [Fact]
        public void WithoutAServiceManagerEveryCallFails()
        {
            using (Service service = new Service("LorbeRioStore", "LorbeRioStore"))
            {
                Assert.False(service.ServiceExists());
                Assert.False(service.IsServiceRunning());
                Assert.False(service.Startup());
                Assert.False(service.SetStartupMode(ServiceStartTypes.Automatic));
                Assert.StartsWith("OpenSCManager failed. LastError 120 ", service.GetLastError());
                ApplicationException e = Assert.Throws<ApplicationException>(() => service.RemoveService());
                Assert.Equal("Error opening Windows Service Manager.", e.Message);
            }
        }
    }
}
