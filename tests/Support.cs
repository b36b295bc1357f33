using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Gibbed.DwarfFortress.Tweak;
using Gibbed.DwarfFortress.Utilities;

namespace Gibbed.DwarfFortress.Tests
{
    /// <summary>
    /// Runs test code on one UI thread and answers the modal windows that open meanwhile.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() => { foreach (var action in Work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs action on the UI thread. Each modal window that opens is handed, in order, to the
        /// next answer; the windows' captions and message texts are returned.
        /// </summary>
        public static List<string> Run(Action action, params Action<Form>[] answers)
        {
            var seen = new List<string>();
            Exception error = null;
            var done = new ManualResetEvent(false);
            Work.Add(() =>
            {
                var handled = new HashSet<Form>();
                var pending = new Queue<Action<Form>>(answers);
                var timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form.Modal == false || form.Visible == false || handled.Add(form) == false)
                        {
                            continue;
                        }
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        seen.Add(form.Text + ": " + (text == null ? "" : text.GetValue(form)));
                        if (pending.Count == 0)
                        {
                            form.DialogResult = DialogResult.Cancel;
                            continue;
                        }
                        pending.Dequeue()(form);
                    }
                };
                try
                {
                    timer.Start();
                    try { action(); }
                    catch (Exception e) { error = e; }
                    timer.Stop();
                    timer.Dispose();
                }
                catch (Exception e) { error = e; }
                done.Set();
            });
            done.WaitOne();
            if (error != null)
            {
                throw new Exception("On the UI thread: " + error.Message, error);
            }
            return seen;
        }

        public static Action<Form> Answer(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        public static T Get<T>(object target, string name)
        {
            var field = target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return (T)field.GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return method.Invoke(target, args);
        }

        /// <summary>Lets the UI thread's timers (the hosts' process checks) tick for a while.</summary>
        public static void Pump(int milliseconds)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>
    /// A stand-in game process from bin/standin. Dump asks it (SIGUSR1) for the values modules
    /// write.
    /// </summary>
    public class Game : IDisposable
    {
        public static readonly string BinPath = Path.GetDirectoryName(typeof(Host).Assembly.Location);
        public static readonly string OpenedUrls = Environment.GetEnvironmentVariable("OPENED_URLS") ?? "/tmp/opened-urls.txt";
        public readonly Process Process;
        private static GameVersionLoader Loader;
        private static readonly List<Game> Started = new List<Game>();

        /// <summary>
        /// Starts the stand-in, ending the tests' other ones first unless an executable is named.
        /// </summary>
        public Game(string executable = null)
        {
            if (executable == null)
            {
                EndStartedGames();
            }
            var info = new ProcessStartInfo(executable ?? Path.Combine(BinPath, "standin/dwarfort"));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            this.Process = Process.Start(info);
            Started.Add(this);
            Assert("ready", this.Process.StandardOutput.ReadLine());
        }

        private static void Assert(string expected, string actual)
        {
            if (expected != actual)
            {
                throw new InvalidOperationException("stand-in said " + actual);
            }
        }

        /// <summary>A copy of the stand-in whose executable no versions.xml entry matches.</summary>
        public static string UnknownBuild()
        {
            var path = Path.Combine(Path.GetTempPath(), "unknown-build", "dwarfort");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(Path.Combine(BinPath, "standin/dwarfort"), path, true);
            File.AppendAllText(path, "unknown");
            return path;
        }

        /// <summary>Empties the stand-in link opener's record, before a test opens a link.</summary>
        public static void ForgetOpenedUrls()
        {
            File.Delete(OpenedUrls);
        }

        /// <summary>Waits for the stand-in link opener to record url.</summary>
        public static bool WasOpened(string url)
        {
            for (int i = 0; i < 30; i++, Thread.Sleep(100))
            {
                if (File.Exists(OpenedUrls) && File.ReadAllLines(OpenedUrls).Contains(url))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ends the games that the tests started, by their process id. A dwarfort that someone
        /// else started is left running, and the test fails naming it.
        /// </summary>
        public static void EndStartedGames()
        {
            foreach (var game in Started.ToArray())
            {
                game.Dispose();
            }
            var other = Process.GetProcessesByName("dwarfort").FirstOrDefault();
            if (other != null)
            {
                throw new InvalidOperationException("another dwarfort runs, pid " + other.Id);
            }
        }

        /// <summary>The stand-in's build as the hosts load it from versions.xml and versions/.</summary>
        public IVersion Version
        {
            get
            {
                if (Loader == null)
                {
                    var log = new LogViewer();
                    Loader = new GameVersionLoader();
                    Loader.LoadVersions(log, Path.Combine(BinPath, "versions.xml"));
                    Loader.LoadAllVersionDefinitions(log, Path.Combine(BinPath, "versions"));
                }
                return Loader.GetProcessVersion(this.Process);
            }
        }

        public ProcessMemory Open()
        {
            var memory = new ProcessMemory();
            memory.Open(this.Process);
            return memory;
        }

        /// <summary>Writes the 32-bit value at the named address plus add.</summary>
        public void WriteU32(string address, uint value, uint add = 0)
        {
            var data = BitConverter.GetBytes(value);
            this.Open().Write(this.Version.GetAddress(address) + add, ref data);
        }

        public string State
        {
            get
            {
                Thread.Sleep(200);
                return File.ReadAllText("/proc/" + this.Process.Id + "/stat").Split(' ')[2];
            }
        }

        /// <summary>The stand-in's SIGUSR1 report, one line per creature, magma word and tile.</summary>
        public string[] Dump()
        {
            Process.Start("kill", "-USR1 " + this.Process.Id).WaitForExit();
            var lines = new List<string>();
            string line;
            while ((line = this.Process.StandardOutput.ReadLine()) != "end")
            {
                lines.Add(line);
            }
            return lines.ToArray();
        }

        public void Dispose()
        {
            if (this.Process.HasExited == false)
            {
                this.Process.Kill();
                this.Process.WaitForExit();
            }
            Started.Remove(this);
        }
    }
}
