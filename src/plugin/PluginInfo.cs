/*
 * Finds plugin classes in the plugins folder beside the executable and later creates instances of
 * them. findPlugins loads each file in that folder as an assembly and records one entry per
 * public, non-abstract class that implements IPlugin, with the file path, the class's full name
 * and the assembly version. createInstance loads the recorded file again, creates the class by
 * name, and hands it the host and an id.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

using RalraDor.PitoTime.util;

namespace RalraDor.PitoTime.plugin
{
    /// <summary>
    /// プラグインプロパティ
    /// </summary>
    internal class PluginInfo
    {
        /// <summary>プラグインの場所 プラグインのフルパス名</summary>
        public String location { get; private set; }
        /// <summary>プラグインのクラス名</summary>
        public String clsname { get; private set; }
        /// <summary>プラグインのバージョン</summary>
        public String version { get; private set; }

        private PluginInfo( String location, String classname, String version )
        {
            this.location = location;
            this.clsname = classname;
            this.version = version;
        }

        /// <summary>
        /// プラグインの検索とリストを作る。
        /// </summary>
        /// <returns></returns>
        public static PluginInfo[] findPlugins()
        {
            ArrayList data = new ArrayList();

            // GetInterface is given a name string, so interfaces are matched by full name rather
            // than by type identity.
            string interfaceName = typeof( IPlugin ).FullName;

            //起動パスにあるプラグインの列挙
            String plugindir = Utils.getAppDir() + "plugins";
            // A missing folder yields an empty array, not null.
            if ( false == Directory.Exists( plugindir ) )
            {
                return data.ToArray( typeof( PluginInfo ) ) as PluginInfo[];
            }

            String[] pluginList = Directory.GetFiles( plugindir );
            Assembly pdll;
            foreach ( String plugin in pluginList )
            {
                // Every file is tried whatever its extension; any file that fails to load, or
                // whose types cannot be listed, is skipped by the empty catch.
                try
                {
                    pdll = Assembly.LoadFrom( plugin );

                    foreach ( Type type in pdll.GetTypes() )
                    {
                        //TypeからIPluginインターフェイスへの参照を取得する
                        //クラスでパブリックで抽象でないなら
                        if ( type.IsClass && type.IsPublic && !type.IsAbstract )
                        {
                            if ( type.GetInterface( interfaceName ) != null )
                            {
                                // A file holding two plugin classes gives two entries that share
                                // the same location and version.
                                data.Add( new PluginInfo( plugin, type.FullName, pdll.GetName().Version.ToString() ) );
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return data.ToArray( typeof( PluginInfo ) ) as PluginInfo[];
        }

        public IPlugin createInstance( IPluginHost host, int id )
        {
            try
            {
                Assembly pdll = Assembly.LoadFrom( this.location );
                // If the class is missing or does not implement IPlugin, plugin is null and the
                // next line throws, which the catch turns into a null return.
                IPlugin plugin = pdll.CreateInstance( this.clsname ) as IPlugin;
                plugin.hostForm = host;
                plugin.id = id;
                return plugin;
            }
            catch
            {
                return null;
            }
        }
    }
}
