/*
 * Static helpers for trace output, the executable's folder, assembly metadata, the plugin assembly
 * version and the data folder. getAppDir is the base for the plugins and skin folders and ends in
 * a separator, so callers append folder names directly. getAppWorkPath creates the configured data
 * folder the first time it is needed.
 */
using System;

using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace RalraDor.PitoTime.util
{
    public class Utils
    {
        public static void debugLog(object arg)
        {
        }

        public static void debugLog(string fmt, params object[] args)
        {
        }

        public static void traceLog(object arg)
        {
            Trace.WriteLine(arg);
        }

        public static void traceLog(string fmt, params object[] args)
        {
            // fmt follows string.Format rules, so a brace placeholder without a matching argument
            // throws FormatException.
            Trace.WriteLine(string.Format(fmt, args));
        }

        /**
         * 起動プログラムのディレクトリを返す
         * @return string
         */
        public static String getAppDir()
        {
            // Example: an assembly at C:\app\x.exe gives C:\app\ with the trailing separator.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
        }

        public static String getAppTitle()
        {
            AssemblyTitleAttribute titleAttr = Attribute.GetCustomAttribute(
                                    Assembly.GetExecutingAssembly(),
                                    typeof(AssemblyTitleAttribute)) as AssemblyTitleAttribute;
            return titleAttr.Title;
        }

        public static String getAppDescription()
        {
            AssemblyDescriptionAttribute dcrAttr = Attribute.GetCustomAttribute(
                                    Assembly.GetExecutingAssembly(),
                                    typeof(AssemblyDescriptionAttribute)) as AssemblyDescriptionAttribute;
            return dcrAttr.Description;
        }

        public static String getAppVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public static String getCopyright()
        {
            AssemblyCopyrightAttribute cprAttr = Attribute.GetCustomAttribute(
                                    Assembly.GetExecutingAssembly(),
                                    typeof(AssemblyCopyrightAttribute)) as AssemblyCopyrightAttribute;
            return cprAttr.Copyright;
        }

        public static String getPluginVersion()
        {
            // Loads plugin.dll from the executable's folder into the current domain only to read
            // its version; if the file is missing, this throws.
            Assembly pdll = Assembly.LoadFrom(getAppDir() + "plugin.dll");
            return pdll.GetName().Version.ToString();
        }

        public static String getAppWorkPath()
        {
            // The path comes from application settings; CreateDirectory also creates any missing
            // parent folders, and an existing folder is left as it is.
            if (false == Directory.Exists(Properties.Settings.Default.datapath))
            {
                Directory.CreateDirectory(Properties.Settings.Default.datapath);
            }
            return Properties.Settings.Default.datapath;
        }
    }

}
