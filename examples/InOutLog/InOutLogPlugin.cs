/*
 * Appends one tab-separated line for each clock-in or clock-out to a .txt file that has the DLL's
 * name and sits in the DLL's folder. Its menu item shows that file's text. menu stays null until
 * init runs, and the static lock makes writes from all instances take turns.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using RalraDor.PitoTime.plugin;

namespace InOutLog
{
    /// <summary>
    /// プラグインの例。出勤・退勤を知らされるたびに、DLL と同じフォルダの InOutLog.txt に 1 行書く。
    /// </summary>
    public class InOutLogPlugin : IPlugin
    {
        private static readonly object fileLock = new object();
        private readonly string logPath = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".txt");

        public IPluginHost hostForm { get; set; }
        public int id { get; set; }
        public MenuItem menu { get; private set; }

        public string name
        {
            get { return "InOutLog"; }
        }

        public void init()
        {
            menu = new MenuItem("打刻ログ(&L)", (sender, e) =>
                MessageBox.Show(File.Exists(logPath) ? File.ReadAllText(logPath) : "記録はありません。", name));
        }

        public void onClickInOutButton(string id, string username, string email, string date, bool bIn)
        {
            lock (fileLock)
            {
                // The fields are date, 出勤 or 退勤, username and id, in that order; email is not
                // written.
                File.AppendAllText(logPath, string.Join("\t", date, bIn ? "出勤" : "退勤", username, id) + Environment.NewLine);
            }
        }
    }
}
