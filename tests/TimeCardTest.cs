using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using FelicaLib;
using RalraDor.PitoTime.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalraDor.PitoTime.Tests
{
    /// <summary>
    /// Gives each test its own data folder and card file (the stand-in reader's FELICA_CARD) and
    /// builds the main window as Program does.
    /// </summary>
    public abstract class TimeCardTest : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "timecard-" + Guid.NewGuid().ToString("N"));
        protected mainForm form;

        protected TimeCardTest()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("FELICA_CARD", Path.Combine(dir, "card"));
            Settings.Default.datapath = Path.Combine(dir, "data");
            Settings.Default.skin = "standard";
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.Dispose();
            }
            Directory.Delete(dir, true);
        }

        protected void show()
        {
            form = new mainForm(new Felica());
            form.Show();
        }

        protected T find<T>(string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        protected MenuItem menuItem(string text)
        {
            return form.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
        }

        /// <summary>Puts the card with this IDm on the reader; null takes it off.</summary>
        protected void touch(string idm)
        {
            File.WriteAllText(Environment.GetEnvironmentVariable("FELICA_CARD"), idm ?? "");
        }

        /// <summary>Runs the message loop until done() or the time is up; returns done().</summary>
        protected static bool pump(Func<bool> done, int ms = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>Acts on the first open form that matches, once one is shown (a modal one too).</summary>
        protected static void onModal(Func<Form, bool> match, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form found = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (found != null)
                {
                    timer.Dispose();
                    act(found);
                }
            };
            timer.Start();
        }
    }
}
