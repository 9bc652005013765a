/*
 * Checks how PluginDetail.loadPlugin treats the assemblies in the application's plugins folder.
 * Before loading, the test puts a renamed copy of the InOutLog example and a copy of this test
 * assembly into that folder, then deletes both in finally. The expected result is one instance per
 * plugin that can be created, numbered from zero, each given the host form, with its menu added to
 * the returned menu.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using FelicaLib;
using RalraDor.PitoTime.plugin;
using RalraDor.PitoTime.util;
using Xunit;

namespace RalraDor.PitoTime.Tests
{
    public class PluginTests : TimeCardTest
    {
        [Fact]
        public void EachPluginIsLoadedNumberedAndJoinsTheMenu()
        {
            string plugins = Utils.getAppDir() + "plugins";
            string copy = Path.Combine(plugins, "InOutLog2.dll");
            // A second copy of the example makes two plugins; loading the original first keeps the
            // assembly (and so its log file) the original's for the other tests.
            Assembly.LoadFrom(Path.Combine(plugins, "InOutLog.dll"));
            // The true argument overwrites a copy left behind by an earlier run.
            File.Copy(Path.Combine(plugins, "InOutLog.dll"), copy, true);
            // This assembly holds UnmadePlugin, a class that can't be made: it is skipped.
            string unmade = Path.Combine(plugins, "Unmade.dll");
            // The whole test assembly is copied, so its only IPlugin class is UnmadePlugin, whose
            // constructor throws.
            File.Copy(typeof(UnmadePlugin).Assembly.Location, unmade, true);
            try
            {
                form = new mainForm(new Felica());
                PluginDetail detail = new PluginDetail();
                var menu = detail.loadPlugin(form);

                // pluginList is private, so it is read through reflection.
                List<IPlugin> loaded = (List<IPlugin>)typeof(PluginDetail)
                    .GetField("pluginList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(detail);
                // Ids 0 and 1 mean the original and the copy were both loaded and the unmade class
                // was left out; the ids are sorted because the test does not fix the load order.
                Assert.Equal(new[] { 0, 1 }, loaded.Select(p => p.id).OrderBy(id => id));
                Assert.All(loaded, p => Assert.Same(form, p.hostForm));
                Assert.Equal("打刻ログ(&L)", menu.MenuItems[0].Text);
                Assert.Equal("打刻ログ(&L)", menu.MenuItems[1].Text);
                // Each entry of pluginVerList is a pair of plugin name and version.
                Assert.Equal(new[] { "InOutLog", "1.0.0.0" }, detail.pluginVerList[0]);
            }
            finally
            {
                File.Delete(copy);
                File.Delete(unmade);
            }
        }
    }

    /// <summary>
    /// Its constructor throws InvalidOperationException, so creating it always fails; the other
    /// members only satisfy the interface.
    /// </summary>
    public class UnmadePlugin : IPlugin
    {
        public UnmadePlugin()
        {
            throw new System.InvalidOperationException();
        }

        public IPluginHost hostForm { get; set; }
        public int id { get; set; }
        public string name { get { return null; } }
        public System.Windows.Forms.MenuItem menu { get { return null; } }
        public void init() { }
        public void onClickInOutButton(string id, string username, string email, string date, bool bIn) { }
    }
}
