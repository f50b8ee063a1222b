/*
 * Runs the SyriNor updater as a separate mono process in temporary program folders, then checks
 * the files it installs, the zips it unpacks and the programs it starts. MakeProgramFolder builds
 * either a bare folder holding SyriNor's build output or a copy of the desktop program's output.
 * In both cases it adds an Update folder with an install list and its files, plus shell scripts in
 * place of the programs, each logging its start to started.txt. The tests then poll for those
 * starts, because the started programs run independently of SyriNor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using BrameRia.SyriNor;
using Xunit;

namespace BrameRia.Tests
{
    public class SyriNorTests
    {
        // A program folder with SyriNor, a pending update and shell scripts in place of the programs it starts: SyriNor
        // with the three folders it unpacks zips in, each with a zip, or a copy of the desktop program's build output
        // (where live update starts SyriNor) with a zip in Language and the program itself.
        static string MakeProgramFolder(bool withMissingFile, bool programsOutput = false)
        {
            string dir = Path.Combine(Path.GetTempPath(), "syrinor-" + Guid.NewGuid().ToString("N"));
            if (programsOutput)
                Process.Start("cp", "-r \"" + Path.Combine(ProgramFolder.Root, "012_BrameRiaZalreVel", "bin", "Debug") + "\" \"" + dir + "\"").WaitForExit();
            Directory.CreateDirectory(Path.Combine(dir, "Update"));
            // In the program-output case nothing is copied from SyriNor's folder.
            foreach (string f in Directory.GetFiles(Path.GetDirectoryName(new Uri(typeof(frmSyriNor).Assembly.CodeBase).LocalPath)))
                if (!programsOutput && (f.EndsWith(".dll") || f.EndsWith("SyriNor.exe")))
                    File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            foreach (string sub in programsOutput ? new[] { "Language" } : new[] { "Language", "exst", "Icons" })
            {
                Directory.CreateDirectory(Path.Combine(dir, sub));
                // Each folder gets pack.zip with one entry named after the folder and holding the
                // folder's name, which the tests read back after unpacking.
                using (ZipArchive zip = ZipFile.Open(Path.Combine(dir, sub, "pack.zip"), ZipArchiveMode.Create))
                using (StreamWriter w = new StreamWriter(zip.CreateEntry(sub + ".txt").Open()))
                    w.Write(sub);
            }
            File.WriteAllText(Path.Combine(dir, "Update", "a.txt"), "new a");
            // With withMissingFile set, b.txt is left out while the install list still names it.
            if (!withMissingFile)
                File.WriteAllText(Path.Combine(dir, "Update", "b.txt"), "new b");
            // a.txt installs into the folder itself, and b.txt into its InstallPath, sub.
            File.WriteAllText(Path.Combine(dir, "Update", "G10Install.xml"), "<UpdateRules>"
                + "<Rule><UpdateType>1</UpdateType><FileName>a.txt</FileName></Rule>"
                + "<Rule><UpdateType>1</UpdateType><FileName>b.txt</FileName><InstallPath>sub</InstallPath></Rule></UpdateRules>");
            foreach (string exe in programsOutput ? new[] { "ElvavioLinkRebuilderDe.exe" } : new[] { "Elvavio.exe", "ElvavioLinkRebuilderDe.exe" })
                WriteScript(Path.Combine(dir, exe), "echo \"$(basename \"$0\") $@\" >> \"$(dirname \"$0\")/started.txt\"");
            return dir;
        }

        static void WriteScript(string path, string body)
        {
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            // The scripts must be executable for SyriNor to start them.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        // Runs SyriNor in the folder; what it starts keeps its user data in the folder's data/.
        static void RunSyriNor(string dir)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "SyriNor.exe") { WorkingDirectory = dir, UseShellExecute = false };
            // MONO_IOMAP=all has mono match file names without regard to case or path separators.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(dir, "data");
            using (Process p = Process.Start(psi))
                Assert.True(p.WaitForExit(60000), "SyriNor did not exit");
        }

        [Fact]
        public void InstallsThePendingUpdateOnceTheProgramHasStopped()
        {
            string dir = MakeProgramFolder(false);
            // A copy of sleep named elvavio runs for 2 seconds; the test expects SyriNor to wait
            // until it has exited before installing.
            File.Copy("/bin/sleep", Path.Combine(dir, "elvavio"));
            Process running = Process.Start(Path.Combine(dir, "elvavio"), "2");
            RunSyriNor(dir);

            Assert.True(running.HasExited);
            Assert.Equal("new a", File.ReadAllText(Path.Combine(dir, "a.txt")));
            Assert.Equal("new b", File.ReadAllText(Path.Combine(dir, "sub", "b.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "Update", "G10Install.xml")));
            foreach (string sub in new[] { "Language", "exst", "Icons" })
                Assert.Equal(sub, File.ReadAllText(Path.Combine(dir, sub, sub + ".txt")));
            string started = Path.Combine(dir, "started.txt");
            // Polls for up to 50 × 100 ms = 5 s until both start lines are present.
            for (int i = 0; i < 50 && (!File.Exists(started) || File.ReadAllLines(started).Length < 2); i++)
                System.Threading.Thread.Sleep(100);
            string[] lines = File.ReadAllLines(started);
            // Sorted because the two programs may log in either order.
            Array.Sort(lines);
            Assert.Equal(new[] { "Elvavio.exe /NoLiveCheck", "ElvavioLinkRebuilderDe.exe /S" }, lines);
        }

        [Fact]
        public void AfterALiveUpdateItInstallsIntoTheProgramsFolderAndStartsTheProgramAgain()
        {
            string dir = MakeProgramFolder(false, true);
            try
            {
                RunSyriNor(dir);
                Assert.Equal("new b", File.ReadAllText(Path.Combine(dir, "sub", "b.txt")));
                Assert.False(File.Exists(Path.Combine(dir, "Update", "G10Install.xml")));
                Assert.Equal("Language", File.ReadAllText(Path.Combine(dir, "Language", "Language.txt")));
                // The program has started: its start makes the user settings folder.
                string settings = Path.Combine(dir, "data", "BrameRia", "ELVAVIO_Data", "Settings");
                for (int i = 0; i < 100 && !Directory.Exists(settings); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.True(Directory.Exists(settings));
            }
            finally
            {
                // Ends the program SyriNor started, even when an assertion fails.
                Process.Start("pkill", "-f \"" + dir + "/Elvavio.exe\"").WaitForExit();
            }
        }

        [Fact]
        public void KeepsTheInstallListWhenAListedFileIsMissing()
        {
            string dir = MakeProgramFolder(true);
            RunSyriNor(dir);

            Assert.Equal("new a", File.ReadAllText(Path.Combine(dir, "a.txt")));
            // a.txt is installed, but the list stays in Update because b.txt could not be.
            Assert.True(File.Exists(Path.Combine(dir, "Update", "G10Install.xml")));
        }

        [Fact]
        public void ReadsTheLanguageFromTheDataFolderSettings()
        {
            string dir = Path.Combine(Path.GetTempPath(), "syrinor-lang-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Settings"));
            string settings = Path.Combine(dir, "ZalreVel.xml");
            // SystemDataDir points at dir, which has no Settings.xml yet, and "de" is expected;
            // once Settings.xml names "en", that value is read instead.
            File.WriteAllText(settings, "<ApplicationSettings><System><SystemDataDir>" + dir + "/</SystemDataDir></System></ApplicationSettings>");
            Assert.Equal("de", frmSyriNor.GetLanguageFromSettings(settings));

            File.WriteAllText(Path.Combine(dir, "Settings", "Settings.xml"), "<Settings><Language>en</Language></Settings>");
            Assert.Equal("en", frmSyriNor.GetLanguageFromSettings(settings));
        }
    }
}
