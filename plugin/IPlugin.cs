/*
 * Defines what a plugin exposes to the timecard window: settable hostForm and id, a name, an
 * optional menu item, an init step, and an in/out callback whose flag is true for clock-in.
 */
using System;
using System.Windows.Forms;

namespace RalraDor.PitoTime.plugin
{
    /// <summary>
    /// タイムカードのプラグイン。plugins フォルダの DLL にある公開クラスが実装する。
    /// </summary>
    public interface IPlugin
    {
        /// <summary>プラグインを読み込んだメインウィンドウ</summary>
        IPluginHost hostForm { get; set; }
        /// <summary>読み込み順の番号</summary>
        int id { get; set; }
        /// <summary>プラグイン名</summary>
        string name { get; }
        /// <summary>右クリックメニューに加える項目（なければ null）</summary>
        MenuItem menu { get; }

        /// <summary>
        /// In InOutLogPlugin, init is what creates menu, so reading menu before init gives null.
        /// </summary>
        void init();

        /// <summary>出勤・退勤ボタンが押された</summary>
        void onClickInOutButton(string id, string username, string email, string date, bool bIn);
    }
}
