using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// The main program's start files (e\config, images, and the files named) put beside the running program, as
    /// the build puts them beside UI.exe, so a test may build the main window whichever test ran before it.
    /// Dispose removes the files it added and what the program made there (tables, backups, exports, settings)
    /// that was not there before.
    /// </summary>
    sealed class StartFiles : IDisposable
    {
        static string App { get { return Application.StartupPath; } }
        static readonly string[] Made = { "e", "images", "DataBase", "BaoCun", "gjb", "钢筋明细表", "导出统计表", "导出钢筋料单表", "SSreport", "单筋.set", "essential.xml" };
        readonly string[] had = Made.Where(d => Directory.Exists(App + "/" + d) || File.Exists(App + "/" + d)).ToArray();
        readonly List<string> added = new List<string>();

        public StartFiles(params string[] files)
        {
            string b = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            foreach (string f in new[] { "e", "images" }.SelectMany(d => Directory.GetFiles(b + d, "*", SearchOption.AllDirectories)).Concat(files.Select(x => b + x)))
            {
                string to = App + "/" + f.Substring(b.Length);
                if (File.Exists(to)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
                added.Add(to);
            }
        }

        public void Dispose()
        {
            added.ForEach(File.Delete);
            foreach (string d in Made.Except(had))
                if (Directory.Exists(App + "/" + d)) Directory.Delete(App + "/" + d, true); else File.Delete(App + "/" + d);
        }
    }
}
