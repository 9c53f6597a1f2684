/*
 * Shared helpers that give each test a fresh folder with its own settings file, run its windows on
 * a dedicated STA thread, reach private fields and handlers by reflection, and answer modal
 * windows automatically. Run changes the process-wide current folder and tests set a shared
 * environment variable, so parallel test runs are turned off for the whole assembly. A Dialogs
 * must be created inside the body passed to Run, because its WinForms timer ticks on the thread
 * that creates it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RomCopy.Tests
{
    /// <summary>
    /// Runs a test's windows on an STA thread of their own, in a new current folder holding the
    /// settings file; a run that has not ended after 60 s fails.
    /// </summary>
    public static class Ui
    {
        public static string NewFolder(string dest = null, params string[] sources)
        {
            // The GUID in N format is 32 hex digits without hyphens, giving each call its own
            // folder.
            var dir = Path.Combine(Path.GetTempPath(), "romcopy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Example: NewFolder("/d", "cps2_SourcePath=/s") writes
            // "[BaseSetting]\nBaseTargetFolder=/d\n[MachineSetting]\ncps2_SourcePath=/s\n"; a null
            // dest leaves the BaseTargetFolder line out.
            var ini = "[BaseSetting]\n" + (dest == null ? "" : "BaseTargetFolder=" + dest + "\n") + "[MachineSetting]\n"
                + string.Concat(sources.Select(s => s + "\n"));
            File.WriteAllText(SettingsFile(dir), ini);
            return dir;
        }

        static readonly ResourceManager Resources = new ResourceManager("RomCopy.Resource", typeof(ROMCopier).Assembly);

        /// <summary>
        /// ResourceManager.GetString returns null for a name the resources lack.
        /// </summary>
        public static string Text(string name) => Resources.GetString(name);

        public static string SettingsFile(string dir) => Path.Combine(dir, Text("FILENAME_SETTING_INI"));

        public static void Run(string dir, Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // Set on this thread but process-wide, so relative paths the application uses
                    // resolve inside dir.
                    Environment.CurrentDirectory = dir;
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }) { IsBackground = true };
            // WinForms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the windows did not end within 60 s");
            // Rethrows the body's exception on the test thread with its original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Finds only fields declared on the object's own runtime type; a wrong name yields null
        /// and then a NullReferenceException.
        /// </summary>
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// Invokes a non-public handler such as OnMouseClick directly, as if the event had
        /// occurred.
        /// </summary>
        public static void Raise(object control, string method, EventArgs args) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });

        /// <summary>
        /// Searches every descendant depth-first and throws if no button has exactly that text.
        /// </summary>
        public static Button Button(Control parent, string text) =>
            All(parent).OfType<Button>().First(b => b.Text == text);

        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>The lines that stubs/xdg-open wrote to XDG_OPEN_LOG, once there are <paramref name="count"/>.</summary>
        public static string[] OpenedUrls(string log, int count)
        {
            // Polls at most 100 times at 100 ms, about 10 s, then returns whatever is there, or an
            // empty array if the log never appeared, so the caller's assertion shows what was
            // opened.
            for (var i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++) Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        public static string RepoFile(string name)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, name))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return Path.Combine(dir, name);
        }
    }

    /// <summary>
    /// Answers the modal windows that open on this thread, in order, and keeps the text of each
    /// (a message box's message, else the title); a window with no answer left is closed.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        readonly Queue<Action<Form>> answers;
        readonly HashSet<Form> handled = new HashSet<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public Dialogs(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Tick += (sender, e) =>
            {
                // handled.Add is true only the first time a form is seen, so each modal window is
                // answered once; ToList fixes the list before any answer opens or closes windows.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && handled.Add(f)).ToList())
                {
                    var message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    // A form with a private msgbox_text field contributes that message, any other
                    // form its title.
                    Seen.Add((string)message?.GetValue(form) ?? form.Text);
                    var answer = this.answers.Count > 0 ? this.answers.Dequeue() : f => f.Close();
                    // BeginInvoke lets the tick return first, and the answer runs later on the
                    // form's thread, so an answer that opens another modal window does not hold up
                    // this handler.
                    form.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            answer(form);
                        }
                        catch (Exception error)
                        {
                            // A failing answer is recorded in Seen and its window closed, so the
                            // test fails on its comparison instead of hanging.
                            Seen.Add(error.ToString());
                            form.Close();
                        }
                    }));
                }
            };
            timer.Start();
        }

        public static Action<Form> Press(string text) => form => Ui.Button(form, text).PerformClick();

        public void Dispose() => timer.Dispose();
    }
}
