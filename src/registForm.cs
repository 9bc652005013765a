/*
 * Modal dialog that returns the typed name with surrounding whitespace trimmed and the password
 * exactly as typed; OK and Cancel close it through their DialogResult settings.
 */
using System;
using System.Windows.Forms;

namespace RalraDor.PitoTime
{
    /// <summary>
    /// 未登録のカードに名前とパスワードを登録するダイアログ
    /// </summary>
    public partial class registForm : Form
    {
        public registForm()
        {
            InitializeComponent();
        }

        public String username
        {
            get { return nametxt.Text.Trim(); }
        }

        public String password
        {
            get { return passtxt.Text; }
        }
    }
}
