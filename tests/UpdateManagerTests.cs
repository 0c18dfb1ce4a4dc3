/*
 * Drives UpdateManager.exe end to end and checks the Descriptor parser. The first test builds a
 * throwaway program folder with copies of both executables, a unit list and a descriptor, runs the
 * executable to install and then uninstall a unit, and checks files and list lines after each run.
 * The second test parses a descriptor whose file element sits inside the unit element. Test
 * parallelization is turned off for the whole assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using UpdateManager.Descriptors;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProcessCommander.Tests
{
    public class UpdateManagerTests
    {
        [Fact]
        public void InstallsThenUninstallsUnitFromDescriptor()
        {
            // The folder name holds spaces, so the %% replacement in the run arguments is
            // exercised.
            string program = Path.Combine(Path.GetTempPath(), "pc test " + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(program, "cd");
            Directory.CreateDirectory(Path.Combine(program, "Units"));
            Directory.CreateDirectory(source);
            File.Copy(Path.Combine(Application.StartupPath, "UpdateManager.exe"), Path.Combine(program, "UpdateManager.exe"));
            File.Copy(Path.Combine(Application.StartupPath, "ProcessCommander.exe"), Path.Combine(program, "ProcessCommander.exe"));
            // Starts the list with one existing entry, so the test can check that install appends
            // and uninstall removes only its own line.
            File.WriteAllText(Path.Combine(program, "Units", "UnitList.txt"), "PE30;x.pcdr\n");
            File.WriteAllText(Path.Combine(source, "TE10.dll"), "unit");
            string descriptor = Path.Combine(source, "TE10.pcdr");
            // Here the file element is a sibling of unit rather than its child.
            File.WriteAllText(descriptor, "<descriptor><unit name=\"Test\" codeName=\"TE10\" author=\"a\" description=\"d\" version=\"3.0.0.1\" type=\"unit\" supportedVersions=\"2.5;3.0\"/>"
                + "<file fileName=\"TE10.dll\" download=\"\" target=\"|Current|Units\\TE10.dll\" overwrite=\"true\"/></descriptor>");

            // Spaces in the descriptor path are written as %% so the path stays one argument.
            Run(program, descriptor.Replace(" ", "%%") + " install off-line");
            string kept = Path.Combine(program, "Units", "TE10.pcdr");
            Assert.Equal("unit", File.ReadAllText(Path.Combine(program, "Units", "TE10.dll")));
            Assert.True(File.Exists(kept));
            // After install, the list keeps the PE30 entry and gains "TE10;" plus the kept
            // descriptor path.
            Assert.Equal(new[] { "PE30;x.pcdr", "TE10;" + kept }, File.ReadAllLines(Path.Combine(program, "Units", "UnitList.txt")));

            // "uinstall" is the action word passed to the executable.
            Run(program, kept.Replace(" ", "%%") + " uinstall");
            Assert.False(File.Exists(Path.Combine(program, "Units", "TE10.dll")));
            Assert.False(File.Exists(kept));
            Assert.Equal(new[] { "PE30;x.pcdr" }, File.ReadAllLines(Path.Combine(program, "Units", "UnitList.txt")));
        }

        [Fact]
        public void ReadsFileElementsInsideTheUnitElement()
        {
            string descriptor = Path.GetTempFileName();
            File.WriteAllText(descriptor, "<descriptor><unit name=\"Test\" codeName=\"TE10\" author=\"a\" description=\"d\" version=\"3.0.0.1\" type=\"unit\" supportedVersions=\"3.0\">"
                + "<file fileName=\"TE10.dll\" download=\"\" target=\"|Current|Units\\TE10.dll\" overwrite=\"true\"/></unit></descriptor>");
            Descriptor read = new Descriptor(descriptor);
            File.Delete(descriptor);
            Assert.Equal(new Version(3, 0, 0, 1), read.NewVersion);
            Assert.Equal("TE10.dll", read.Files[0].FileName);
        }

        static void Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(program, "UpdateManager.exe"), arguments);
            info.UseShellExecute = false;
            Process run = Process.Start(info);
            // Fails if the process is still running after 60000 ms (60 seconds).
            Assert.True(run.WaitForExit(60000));
            Assert.Equal(0, run.ExitCode);
        }
    }
}
