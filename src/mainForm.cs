/*
 * Runs the timecard window. A one-second timer shows the clock and polls the card reader. A newly
 * placed card either selects its registered user or opens the registration dialog, and the in/out
 * buttons store the time for the current user and notify plugins. _curIDm links the card, the name
 * list and the buttons; only setUser assigns it and enables the buttons. Skin styling happens only
 * when a skin loaded, so _skin may stay null and every styling handler checks it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using FelicaLib;
using RalraDor.PitoTime.db.dao;
using RalraDor.PitoTime.db.entity;
using RalraDor.PitoTime.plugin;
using RalraDor.PitoTime.skin;
using RalraDor.PitoTime.util;

namespace RalraDor.PitoTime
{
    /// <summary>
    /// タイムカードのメインウィンドウ
    /// </summary>
    public partial class mainForm : Form, IPluginHost
    {
        private readonly Felica _felica;
        private readonly PluginDetail _plugin = new PluginDetail();
        private readonly Crypt _crypt = new Crypt();
        private SkinDetail _skin;
        /// <summary>
        /// This is the last list read from userInfo, and namecmb holds the same objects, so index
        /// positions match for FindIndex in setUser.
        /// </summary>
        private List<UserInfoEntity> _users;
        /// <summary>現在の利用者のIDm</summary>
        private String _curIDm;
        /// <summary>前回のポーリングで読んだIDm（カードが無ければ null）</summary>
        private String _lastIDm;

        public mainForm(Felica felica)
        {
            InitializeComponent();
            _felica = felica;
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
            Skin skin = new Skin();
            if (skin.load(Properties.Settings.Default.skin))
            {
                _skin = skin.loadedSkin;
                _skin.form.loadSkin(this);
                _skin.datelabel.loadSkin(datelabel);
                _skin.tmlabel.loadSkin(tmlabel);
                _skin.namelabel.loadSkin(namelabel);
                _skin.msglabel.loadSkin(msglabel);
                _skin.namecmb.loadSkin(namecmb);
                // The buttons start disabled, so the handler is called directly to give both
                // buttons the skin's look now that _skin is set.
                btn_EnabledChanged(inbtn, e);
                btn_EnabledChanged(outbtn, e);
            }
            else
            {
                msglabel.Text = "スキン[" + Properties.Settings.Default.skin + "]が見つかりません。";
            }
            loadUsers();
            this.ContextMenu = _plugin.loadPlugin(this);
            // The timer starts last, so a tick that reaches setUser always finds _users loaded.
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            datelabel.Text = now.ToString("yyyy/MM/dd");
            tmlabel.Text = now.ToString("HH:mm:ss");

            String idm = null;
            try
            {
                _felica.Polling((int)SystemCode.Any);
                // The IDm bytes become uppercase hex with the dashes removed; for example, bytes
                // 01 02 A0 become "0102A0". This is the form stored in userInfo.idm.
                idm = BitConverter.ToString(_felica.IDm()).Replace("-", "");
            }
            catch (Exception)
            {
                // カードが置かれていない
            }
            // 置かれている間は一度だけ処理する
            if (idm == _lastIDm)
            {
                return;
            }
            // A tick that reads no card stores null here, so lifting the card and placing it again
            // differs from _lastIDm and is handled as a new touch.
            _lastIDm = idm;
            if (null == idm)
            {
                return;
            }

            UserInfoEntity user;
            using (UserInfoDao dao = new UserInfoDao())
            {
                user = dao.findByIDm(idm);
            }
            if (null != user)
            {
                setUser(idm);
                return;
            }
            // The timer keeps ticking while a modal dialog is open, so it is stopped to keep
            // polling from re-entering regist. The finally block restarts it even if registration
            // throws.
            timer.Stop();
            try
            {
                regist(idm);
            }
            finally
            {
                timer.Start();
            }
        }

        /// <summary>
        /// 未登録のカードを登録する。登録済みの名前ならパスワードを確かめてカードを付け替える。
        /// </summary>
        private void regist(String idm)
        {
            String name, passwd;
            using (registForm dlg = new registForm())
            {
                if (DialogResult.OK != dlg.ShowDialog(this))
                {
                    msglabel.Text = "登録を取り消しました。";
                    return;
                }
                name = dlg.username;
                passwd = dlg.password;
            }
            // registForm trims the name, so a name of only spaces also stops here; an empty
            // password is accepted.
            if (0 == name.Length)
            {
                msglabel.Text = "名前が入力されていません。";
                return;
            }
            using (UserInfoDao dao = new UserInfoDao())
            {
                // Whether the name already exists decides between adding a new user and moving an
                // existing user to this card. Names compare exactly, and Find returns the first
                // match.
                UserInfoEntity user = dao.select().Find(u => u.username == name);
                if (null == user)
                {
                    dao.insert(name, _crypt.encodeAES(passwd), idm);
                }
                else if (passwd == _crypt.decodeAES(user.password))
                {
                    // Reached only when the stored password decrypts to the typed one. The user's
                    // row moves from the old IDm to this card, so the old card no longer finds a
                    // user.
                    dao.updateIDm(user.idm, idm);
                }
                else
                {
                    msglabel.Text = "パスワードが違います。";
                    return;
                }
            }
            // The reload must come before setUser; otherwise FindIndex would not see the new or
            // changed user and would return -1.
            loadUsers();
            setUser(idm);
        }

        private void loadUsers()
        {
            using (UserInfoDao dao = new UserInfoDao())
            {
                _users = dao.select();
            }
            namecmb.Items.Clear();
            namecmb.Items.AddRange(_users.ToArray());
        }

        /// <summary>
        /// 利用者を選び、出勤・退勤を押せるようにして前回の記録を表示する。
        /// </summary>
        private void setUser(String idm)
        {
            _curIDm = idm;
            // A result of -1 leaves no selection. Setting a real index raises
            // SelectedIndexChanged, whose handler does nothing because _curIDm was already set to
            // this IDm above.
            namecmb.SelectedIndex = _users.FindIndex(u => u.idm == idm);
            inbtn.Enabled = true;
            outbtn.Enabled = true;
            StringBuilder msg = new StringBuilder();
            using (TmcardDao dao = new TmcardDao())
            {
                // Sorting by type lists 出勤 (0) before 退勤 (1). A user with no records gets an empty
                // text, which clears the previous message.
                foreach (TmcardEntity te in dao.findListByIDm(idm).OrderBy(te => te.type))
                {
                    msg.AppendLine(typeName(te.type) + " " + te.tm);
                }
            }
            msglabel.Text = msg.ToString();
        }

        private void namecmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            UserInfoEntity user = namecmb.SelectedItem as UserInfoEntity;
            // The IDm comparison stops setUser from running again when setUser itself changes the
            // selection, or when the current user is picked again.
            if (null != user && user.idm != _curIDm)
            {
                setUser(user.idm);
            }
        }

        private void inbtn_Click(object sender, EventArgs e)
        {
            inout(0);
        }

        private void outbtn_Click(object sender, EventArgs e)
        {
            inout(1);
        }

        /// <summary>
        /// 現在の利用者の出勤(0)・退勤(1)を記録し、プラグインに知らせる。
        /// </summary>
        private void inout(int type)
        {
            String tm = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            using (TmcardDao dao = new TmcardDao())
            {
                // The buttons are enabled only by setUser, so _curIDm is set here. Because the
                // table keeps one row per card and type, an earlier time of this type is deleted
                // first, and only the latest 出勤 and the latest 退勤 remain.
                if (dao.findListByIDm(_curIDm).Exists(te => te.type == type))
                {
                    dao.delete(_curIDm, type);
                }
                dao.insert(_curIDm, type, tm);
            }
            msglabel.Text = typeName(type) + " " + tm;
            // The plugins get the same time string that was stored and shown; 0 == type becomes
            // the in flag.
            _plugin.onClickInOutButton(_curIDm, tm, 0 == type);
        }

        private static String typeName(int type)
        {
            // Any type other than 0 is named 退勤.
            return 0 == type ? "出勤" : "退勤";
        }

        private SkinDetail.Btn skinOf(object btn)
        {
            // Only inbtn and outbtn are wired to these handlers, so any sender other than inbtn
            // gets the out-button skin.
            return btn == inbtn ? _skin.inbtn : _skin.outbtn;
        }

        private void btn_EnabledChanged(object sender, EventArgs e)
        {
            if (null == _skin)
            {
                return;
            }
            Button btn = (Button)sender;
            // The normal look is applied first and the disabled look over it, so re-enabling a
            // button brings back its normal look.
            skinOf(btn).setSkinNormal(btn);
            if (!btn.Enabled)
            {
                skinOf(btn).setSkinDisable(btn);
            }
        }

        private void btn_MouseEnter(object sender, EventArgs e)
        {
            if (null != _skin)
            {
                skinOf(sender).setSkinHover((Button)sender);
            }
        }

        private void btn_MouseLeave(object sender, EventArgs e)
        {
            if (null != _skin)
            {
                skinOf(sender).setSkinNormal((Button)sender);
            }
        }

        public void version_menuClick(object sender, EventArgs e)
        {
            StringBuilder msg = new StringBuilder();
            msg.AppendLine(Utils.getAppTitle() + " Version " + Utils.getAppVersion());
            msg.AppendLine(Utils.getAppDescription());
            msg.AppendLine(Utils.getCopyright());
            msg.AppendLine();
            msg.AppendLine("plugin.dll Version " + Utils.getPluginVersion());
            foreach (string[] ver in _plugin.pluginVerList)
            {
                // Each entry is read as the plugin name at index 0 and its version at index 1.
                msg.AppendLine(ver[0] + " Version " + ver[1]);
            }
            MessageBox.Show(this, msg.ToString(), "バージョン情報");
        }

        public void finish_menuClick(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
