/*
 * Reads skin settings from XML elements into small per-control classes and applies them to
 * WinForms controls. Each class parses its element in its constructor and keeps plain values, then
 * sets a form, button, label or combo box from them in its loadSkin or setSkin method. Image paths
 * are built by joining skindir directly to the file name, so skindir must already end with a
 * directory separator. Colors are first read as HTML notation and, if that throws, as a color
 * name. SkinDetail itself only holds one settings object per control of the window.
 */
using System;
using System.Xml.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace RalraDor.PitoTime.skin
{
    class SkinDetail
    {

        // 列挙子
        public enum TYPE
        {
            /// <summary>
            /// Enum.Parse matches these names case-sensitively, so the XML type element must read
            /// exactly type_image or type_static.
            /// </summary>
            type_image,
            type_static
        }


        /// <summary>
        /// Position comes from the x and y attributes of the element, and the remaining settings
        /// come from child elements.
        /// </summary>
        public class Btn
        {
            //<Button> ボタンコントロールパラメータ
            //<type>        ボタンデザイン： image/static
            //<norm>        ： ボタン通常時
            //<hover>       	： マウス乗っかり時
            //<key>         	： 透過色（type/image）
            //<value>       ： コントロールのValueを変更する場合(type/static)
            //<x>,<y>       ： ボタン位置
            private TYPE _type;
            private string _value;
            private string _norm;
            private string _hover;
            private Point _pos;
            private Color _key;
            /// <summary>
            /// A missing attribute or child element makes .Value throw a NullReferenceException,
            /// and text that is not a number makes int.Parse throw, so a malformed skin fails here
            /// rather than when the skin is applied.
            /// </summary>
            public Btn(string skindir, XElement elm)
            {
                _pos = new Point(
                    int.Parse(elm.Attribute("x").Value),
                    int.Parse(elm.Attribute("y").Value));
                _type = (TYPE)Enum.Parse(typeof(TYPE),
                    elm.Element("type").Value);
                switch (_type)
                {
                    // The image type needs norm, hover and key children, while the static type
                    // needs only value.
                    case TYPE.type_image:
                        _norm = skindir + elm.Element("norm").Value;
                        _hover = skindir + elm.Element("hover").Value;
                        string tcolor = elm.Element("key").Value;
                        // For example "#FF00FF" parses as magenta on the first try, and a text
                        // that FromHtml rejects is passed to Color.FromName instead.
                        try
                        { _key = ColorTranslator.FromHtml(tcolor); }
                        catch { _key = Color.FromName(tcolor); }
                        break;
                    case TYPE.type_static:
                        _value = elm.Element("value").Value;
                        break;
                    // Reached only when the type text is a number outside the two names; all
                    // type-specific fields then stay at their defaults.
                    default:
                        break;
                }
            }

            internal void setSkinNormal(Button btn)
            {
                switch (_type)
                {
                    case TYPE.type_image:
                        btn.Text = string.Empty;
                        // Loads the image file again on every call and disposes the previous Image.
                        using (Image old = btn.Image)
                        {
                            // The old image is captured before the new one is assigned and
                            // disposed only after, so the button never holds a disposed image.
                            btn.Image = Image.FromFile(_norm);
                        }
                        btn.BackColor = Color.Transparent;
                        break;
                    case TYPE.type_static:
                        btn.Text = _value;
                        break;
                }
                btn.Location = _pos;
            }

            /// <summary>
            /// Same as setSkinNormal but loads the hover file.
            /// </summary>
            internal void setSkinHover(Button btn)
            {
                switch (_type)
                {
                    case TYPE.type_image:
                        btn.Text = string.Empty;
                        using (Image old = btn.Image)
                        {
                            btn.Image = Image.FromFile(_hover);
                        }
                        btn.BackColor = Color.Transparent;
                        break;
                    case TYPE.type_static:
                        btn.Text = _value;
                        break;
                }
                btn.Location = _pos;
            }

            /// <summary>
            /// Draws a grayed copy of the normal image directly on the button's surface at its
            /// top-left corner, using _key as the background colour. btn.Image is left unchanged,
            /// and the drawing is not stored, so it lasts only until the control next paints
            /// itself.
            /// </summary>
            internal void setSkinDisable(Button btn)
            {
                switch (_type)
                {
                    case TYPE.type_image:
                        btn.Text = string.Empty;
                        btn.BackColor = Color.Transparent;
                        using (Graphics g = btn.CreateGraphics())
                        {
                            using (Image img = Image.FromFile(_norm))
                            {
                                ControlPaint.DrawImageDisabled(g,img,0,0,_key);
                            }
                        }
                        break;
                    case TYPE.type_static:
                        btn.Text = _value;
                        break;
                }
                btn.Location = _pos;
            }
        }


        /// <summary>
        /// Unlike Btn and Lbl, the size here is read from width and height child elements, and the
        /// element carries no position.
        /// </summary>
        public class Form
        {
            //<Form> フォームデザイン
            //<type>        フォームデザイン： image/static
            //<width>,<height> ： フォームサイズ
            //<img>         ： 背景画像（type/image）
            //<key>         	： 透過色（type/image)
            private Size _size;
            private TYPE _type;
            private string _src;
            private Color _key;
            public Form(string skindir, XElement elm)
            {
                _size = new Size(
                    int.Parse(elm.Element("width").Value),
                    int.Parse(elm.Element("height").Value));
                _type = (TYPE)Enum.Parse(typeof(TYPE),
                    elm.Element("type").Value);
                switch (_type)
                {
                    case TYPE.type_image:
                        _src = skindir + elm.Element("img").Value;
                        string tcolor = elm.Element("key").Value;
                        try
                        { _key = ColorTranslator.FromHtml(tcolor); }
                        catch { _key = Color.FromName(tcolor); }
                        break;
                    case TYPE.type_static:
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// For the image type, pixels of the key colour in the bitmap become transparent, and
            /// the same colour is set as both BackColor and TransparencyKey. Those areas then show
            /// through the window, which takes the shape of the background image. Setting
            /// ActiveControl to null clears focus from every control. The size is applied for both
            /// types.
            /// </summary>
            public void loadSkin(System.Windows.Forms.Form form)
            {
                switch (_type)
                {
                    case TYPE.type_image:
                        var bmp = new Bitmap(_src);
                        bmp.MakeTransparent(_key);
                        form.BackgroundImage = bmp;
                        form.BackColor = _key;
                        form.TransparencyKey = _key;
                        form.ActiveControl = null;
                        break;
                    case TYPE.type_static:
                        break;
                }
                form.Size = _size;
            }

        }

        /// <summary>
        /// When the enable attribute is false, no other setting is read and loadSkin only hides the
        /// label.
        /// </summary>
        public class Lbl
        {
            private bool _bEnable;
            private bool _bAutoSize;
            private Color _forecolor, _bgcolor;
            private float _fsize;
            private Point _pos;
            private Size _size;

            public Lbl(string skindir, XElement elm)
            {
                _bEnable = bool.Parse(elm.Attribute("enable").Value);
                if (_bEnable)
                {
                    // Width and height are required only when autosize is false; with autosize
                    // true, _size stays empty and is never applied.
                    _bAutoSize = bool.Parse(elm.Attribute("autosize").Value);
                    if (!_bAutoSize)
                    {
                        _size = new Size(
                        int.Parse(elm.Element("width").Value),
                        int.Parse(elm.Element("height").Value));
                    }
                    _pos = new Point(
                        int.Parse(elm.Attribute("x").Value),
                        int.Parse(elm.Attribute("y").Value));
                    string tcolor = elm.Element("color").Value;
                    try
                    { _forecolor = ColorTranslator.FromHtml(tcolor); }
                    catch { _forecolor = Color.FromName(tcolor); }
                    tcolor = elm.Element("bgcolor").Value;
                    try
                    { _bgcolor = ColorTranslator.FromHtml(tcolor); }
                    catch { _bgcolor = Color.FromName(tcolor); }
                    _fsize = float.Parse(elm.Element("size").Value);
                }
            }


            public void loadSkin(System.Windows.Forms.Label lbl)
            {
                if (_bEnable)
                {
                    lbl.ForeColor = _forecolor;
                    lbl.BackColor = _bgcolor;
                    // Keeps the label's existing font family and changes only the point size and
                    // style.
                    lbl.Font = new Font(lbl.Font.FontFamily, _fsize, FontStyle.Regular);
                    lbl.Location = _pos;
                    lbl.Visible = true;
                    // AutoSize is set before Size because an auto-sizing label would recompute its
                    // size and override the stored one.
                    lbl.AutoSize = _bAutoSize;
                    if (!_bAutoSize) lbl.Size = _size;
                }
                else
                {
                    lbl.Visible = false;
                }
            }
        }

        /// <summary>
        /// Only position and size are skinned; a combo box gets no colours or fonts from the skin.
        /// </summary>
        public class Cmb
        {
            private Point _pos;
            private Size _size;
            public Cmb(string skindir, XElement elm)
            {
                _size = new Size(
                    int.Parse(elm.Element("width").Value),
                    int.Parse(elm.Element("height").Value));
                _pos = new Point(
                    int.Parse(elm.Attribute("x").Value),
                    int.Parse(elm.Attribute("y").Value));
            }

            public void loadSkin(System.Windows.Forms.ComboBox cmb)
            {
                cmb.Location = _pos;
                cmb.Size = _size;
            }
        }


        // データメンバ
        public string name { get; set; }

        /// <summary>
        /// Each property holds the parsed settings for one control of the window; the caller fills
        /// them and applies each through its own loadSkin or setSkin method.
        /// </summary>
        public Form form { get; set; }

        public Btn inbtn { get; set; }

        public Btn outbtn { get; set; }

        public Lbl datelabel { get; set; }

        public Lbl msglabel { get; set; }

        public Lbl tmlabel { get; set; }

        public Lbl namelabel { get; set; }

        public Cmb namecmb { get; set; }

        
    }

}
