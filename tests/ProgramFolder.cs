using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BrameRia.Tests
{
    // The parts read the program's files from Application.StartupPath, under dotnet test the test host's folder inside the
    // SDK, which keeps what a run leaves there. A test puts there the files the code it drives reads, from the build output
    // beside the tests (a copy of the program's folder), and Dispose puts back what was there before, even when the test fails.
    public sealed class ProgramFolder : IDisposable
    {
        public static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(ProgramFolder).Assembly.CodeBase).LocalPath);
        public static readonly string Root = Path.GetFullPath(Path.Combine(Bin, "..", "..", ".."));
        // What the desktop program's window reads: the language files of the window, the ticker and the scheduler, the
        // engines' rules file and the program's settings file (which turns the ticker on).
        public static readonly string[] Window = { "Language/ENsearchdlgStrings.xml", "Language/ENtickerStrings.xml", "Language/ENschedulerStrings.xml", "WebSearch.xml", "ZalreVel.xml" };
        readonly Stack<Action> undo = new Stack<Action>();

        public ProgramFolder(params string[] files)
        {
            foreach (string f in files)
                File.Copy(Path.Combine(Bin, f), Keep(f), true);
        }

        // The path of a file of the folder, which Dispose puts back as it is now; the folders it needs are made.
        public string Keep(string file)
        {
            string path = Path.Combine(Application.StartupPath, file), dir = Path.GetDirectoryName(path), made = null;
            for (string d = dir; !Directory.Exists(d); d = Path.GetDirectoryName(d))
                made = d;
            if (made != null)
            {
                Directory.CreateDirectory(dir);
                undo.Push(() => Directory.Delete(made, true));
            }
            byte[] before = File.Exists(path) ? File.ReadAllBytes(path) : null;
            undo.Push(() => { if (before == null) File.Delete(path); else File.WriteAllBytes(path, before); });
            return path;
        }

        public void Dispose()
        {
            while (undo.Count > 0)
                undo.Pop()();
        }
    }
}
