/*
 * Loads every plugin that PluginInfo.findPlugins finds, initializes each one, and gathers their
 * menus into one context menu. The menu ends with version and exit items that call handlers on the
 * host form. The created plugins are kept in pluginList, so loadPlugin must run before
 * onClickInOutButton reads it. onClickInOutButton looks up the user for curIDm and starts each
 * plugin's in/out handler without waiting for any of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RalraDor.PitoTime.db.dao;
using RalraDor.PitoTime.db.entity;

namespace RalraDor.PitoTime.plugin
{
    class PluginDetail
    {
        private List<IPlugin> pluginList;
        /// <summary>
        /// One entry per loaded plugin in load order, each holding the plugin's name followed by
        /// its version string; a skipped plugin gets no entry.
        /// </summary>
        public List<string[]> pluginVerList { get; private set; }
        public ContextMenu loadPlugin(mainForm hostForm)
        {
            var menu = new ContextMenu();

            // load as dll
            var plugins = PluginInfo.findPlugins();

            pluginList = new List<IPlugin>();
            pluginVerList = new List<string[]>();
            int n = 0;
            foreach (var pluginInfo in plugins)
            {
                // Each plugin receives its own number, counted from 0 in load order; a class that
                // can't be made (createInstance returns null) is skipped and takes no number.
                var plugin = pluginInfo.createInstance(hostForm, n);
                if (null == plugin) continue;
                n++;
                plugin.init();
                if (plugin.menu != null)
                {
                    menu.MenuItems.Add(plugin.menu);
                }
                pluginList.Add(plugin);
                pluginVerList.Add(
                    new string[] { plugin.name, pluginInfo.version });
            }

            // Add load plugin.
            if (0 != menu.MenuItems.Count) menu.MenuItems.Add("-");
            // The separator before this item is added only when at least one plugin contributed a
            // menu, so the menu never opens with a separator.
            menu.MenuItems.Add(new MenuItem("バージョン情報(&V)", new System.EventHandler(hostForm.version_menuClick)));
            menu.MenuItems.Add("-");
            menu.MenuItems.Add(new MenuItem("終了(&X)", new System.EventHandler(hostForm.finish_menuClick)));
            return menu;
        }

        private delegate void onInOutClick(string id, string username, string email, string date, bool bIn);
        internal void onClickInOutButton(string curIDm, string date, bool bIn)
        {
            UserInfoEntity info = null;
            using (var userdao = new UserInfoDao())
            {
                info = userdao.findByIDm(curIDm);
            }

            onInOutClick action;
            foreach (var plugin in pluginList)
            {
                action = new onInOutClick(plugin.onClickInOutButton);
                // BeginInvoke queues each handler on a pool thread, so this method returns before
                // the plugins finish; the email argument is always an empty string.
                action.BeginInvoke(info.idm, info.username, "", date, bIn, null, null);
            }
        }


    }
}
