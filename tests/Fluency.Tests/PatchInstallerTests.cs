using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Fluency.Tests
{
    public class PatchInstallerTests
    {
        // Starts PatchInstaller.exe as Fluency does: the Patches folder lies in Fluency's local application data folder,
        // the install folder is the folder of the exe, which lacks the DB subfolder of the patches.
        [Fact]
        public void InstallsPatchesBesideTheExeAndDeletesThem()
        {
            string root = Path.Combine(Path.GetTempPath(), "pi-" + Guid.NewGuid().ToString("N"));
            string install = Path.Combine(root, "install");
            string patches = Path.Combine(root, "data", "EvsaVio", "Fluency", "Patches");
            Directory.CreateDirectory(install);
            Directory.CreateDirectory(Path.Combine(patches, "DB"));
            File.Copy(typeof(PatchInstaller.Form1).Assembly.Location, Path.Combine(install, "PatchInstaller.exe"));
            File.WriteAllText(Path.Combine(patches, "Fluency.txt"), "new");
            File.WriteAllText(Path.Combine(patches, "DB", "terms.txt"), "db");

            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(install, "PatchInstaller.exe") + "\"") { UseShellExecute = false };
            psi.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(root, "data");
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(60000));
            }

            Assert.Equal("new", File.ReadAllText(Path.Combine(install, "Fluency.txt")));
            Assert.Equal("db", File.ReadAllText(Path.Combine(install, "DB", "terms.txt")));
            Assert.False(Directory.Exists(patches));
        }
    }
}
