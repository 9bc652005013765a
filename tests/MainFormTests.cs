/*
 * Tests the main window of the time-card program as a user meets it: launching through the
 * assembly's entry point with a single window, the layout and context menu taken from the
 * "standard" skin, the clock that ticks each second, and the version-information box. Each test
 * builds on TimeCardTest, which gives it a fresh temporary data folder and resets the skin
 * setting, and tests run one at a time, so the settings and files they change never overlap.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Xunit;

namespace RalraDor.PitoTime.Tests
{
    public class MainFormTests : TimeCardTest
    {
        [Fact]
        public void MainShowsOneWindowAndExitEndsIt()
        {
            // The entry point is invoked by reflection with a null argument array, which fits a
            // Main that takes no parameters.
            MethodInfo main = typeof(mainForm).Assembly.EntryPoint;
            Thread first = new Thread(() => main.Invoke(null, null)) { IsBackground = true };
            first.Start();
            // The form having its context menu shows it is past setup, so the second launch below
            // meets an instance that is already running.
            Assert.True(pump(() => Application.OpenForms.OfType<mainForm>().Any(f => f.ContextMenu != null)));
            mainForm shown = Application.OpenForms.OfType<mainForm>().Single();

            // A second launch must return within five seconds and leave exactly one main window
            // open.
            Thread second = new Thread(() => main.Invoke(null, null)) { IsBackground = true };
            second.Start();
            Assert.True(second.Join(5000));
            Assert.Single(Application.OpenForms.OfType<mainForm>());

            // The form belongs to the first thread, so the click is marshalled there with Invoke;
            // the exit item ends that thread's message loop, so Main returns and the join
            // succeeds.
            shown.Invoke(new Action(() =>
                shown.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "終了(&X)").PerformClick()));
            Assert.True(first.Join(5000));
            Assert.Empty(Application.OpenForms.OfType<mainForm>());
        }

        [Fact]
        public void WindowTakesTheSkinLayoutAndTheMenu()
        {
            show();
            // These sizes and positions come from the standard skin that the base constructor
            // selects.
            Assert.Equal(new Size(360, 280), form.Size);
            Button inbtn = find<Button>("inbtn");
            Assert.Equal("出勤", inbtn.Text);
            Assert.Equal(new Point(200, 138), find<Button>("outbtn").Location);
            Assert.False(inbtn.Enabled);
            Assert.False(find<Button>("outbtn").Enabled);
            Assert.Equal(new Point(80, 98), find<ComboBox>("namecmb").Location);
            Label msglabel = find<Label>("msglabel");
            Assert.Equal(new Size(320, 48), msglabel.Size);
            Assert.Equal(Color.Transparent, msglabel.BackColor);
            Assert.Equal(28f, find<Label>("tmlabel").Font.Size);
            Assert.Equal(new[] { "打刻ログ(&L)", "-", "バージョン情報(&V)", "-", "終了(&X)" },
                form.ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
        }

        [Fact]
        public void ClockShowsDateAndTimeEverySecond()
        {
            show();
            Label tmlabel = find<Label>("tmlabel");
            // The label starts empty, so the test waits for the first tick before reading it.
            Assert.True(pump(() => tmlabel.Text != ""));
            string first = tmlabel.Text;
            Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), find<Label>("datelabel").Text);
            // Parsing only HH:mm:ss gives a DateTime on today's date, so the difference from Now
            // is just the display lag, allowed from -1 to 3 seconds.
            Assert.InRange((DateTime.Now - DateTime.ParseExact(first, "HH:mm:ss", null)).TotalSeconds, -1, 3);
            // 2.5 seconds gives a once-a-second update room to change the text at least once.
            Assert.True(pump(() => tmlabel.Text != first, 2500));
        }

        [Fact]
        public void VersionInfoNamesProgramPluginDllAndPlugins()
        {
            show();
            string text = null;
            // The handler is armed before the click because PerformClick blocks while the modal
            // box runs its own loop; the timer ticks inside that loop, reads the text and closes
            // the box, which lets the click return.
            onModal(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                // Mono's message box keeps its text here.
                text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                f.Close();
            });
            menuItem("バージョン情報(&V)").PerformClick();
            Assert.Contains("TimeCard Version 1.0.0.0", text);
            Assert.Contains("FeliCa カードで出勤・退勤を記録するタイムカード", text);
            Assert.Contains("Copyright © TimeCard developers", text);
            Assert.Contains("plugin.dll Version 1.0.0.0", text);
            Assert.Contains("InOutLog Version 1.0.0.0", text);
        }
    }
}
