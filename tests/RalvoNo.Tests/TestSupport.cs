using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono wants one thread at a time, and the tests share PATH and the settings file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalvoNo.Tests
{
    /// <summary>
    /// Recording stand-ins for the programs the client launches. Each stand-in is a shell script
    /// that appends "name args" to a log. IEXPLORE.EXE and xdg-open are put first on PATH.
    /// Mono's Process.Start(url) looks the URL up as a program (on PATH), so ExpectUrl plants a
    /// stand-in at that name.
    /// </summary>
    public sealed class Launches : IDisposable
    {
        private readonly string oldPath = Environment.GetEnvironmentVariable("PATH");
        public readonly string Dir = TestSupport.TempDir();
        private string Log { get { return Path.Combine(Dir, "launches.log"); } }

        public Launches()
        {
            AddProgram(Path.Combine(Dir, "IEXPLORE.EXE"));
            AddProgram(Path.Combine(Dir, "xdg-open"));
            Environment.SetEnvironmentVariable("PATH", Dir + ":" + oldPath);
        }

        /// <summary>Writes a recording program at that path; it logs its file name and arguments.</summary>
        public void AddProgram(string path)
        {
            Script(path, "printf '%s %s\\n' \"$(basename \"$0\")\" \"$*\" >> '" + Log + "'");
        }

        /// <summary>Plants a stand-in that Process.Start(url) runs under Mono; it logs "URL url".</summary>
        public void ExpectUrl(string url)
        {
            Script(Path.Combine(Dir, url), "echo 'URL " + url + "' >> '" + Log + "'");
        }

        private static void Script(string path, string line)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\n" + line + "\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        /// <summary>The launches so far, waiting up to five seconds for at least count of them.</summary>
        public string[] Wait(int count = 1)
        {
            string[] lines = new string[0];
            for (int i = 0; i < 50; i++)
            {
                lines = File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
                if (lines.Length >= count) break;
                Thread.Sleep(100);
            }
            return lines;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", oldPath);
        }
    }

    public static class TestSupport
    {
        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ralvono-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Waits up to five seconds for a server to accept on 127.0.0.1:port.</summary>
        public static void WaitForPort(int port)
        {
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) { if (i == 50) throw; Thread.Sleep(100); }
            }
        }

        /// <summary>The topmost key of path under root that does not exist yet, or null when all do.</summary>
        public static string TopMissingKey(Microsoft.Win32.RegistryKey root, string path)
        {
            string[] parts = path.Split('\\');
            for (int i = 1; i <= parts.Length; i++)
            {
                string key = string.Join("\\", parts, 0, i);
                using (Microsoft.Win32.RegistryKey k = root.OpenSubKey(key))
                    if (k == null) return key;
            }
            return null;
        }

        /// <summary>
        /// Runs action while a WinForms timer answers every modal dialog (MessageBox included)
        /// with answer. Returns "caption|text" of each dialog answered.
        /// </summary>
        public static List<string> AnswerDialogs(Action action, DialogResult answer = DialogResult.Cancel)
        {
            List<string> seen = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        var text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        seen.Add(form.Text + "|" + (text != null ? text.GetValue(form) : ""));
                        form.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }
    }
}
