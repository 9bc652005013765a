/*
 * Tests skin loading. The helpers write a skin folder with its skin.xml and small PNG files under
 * the application's skin directory, then Settings.Default.skin chooses the skin before the main
 * form is built and shown. The tests cover an image skin with its normal, hover and disabled
 * images, a skin.xml too incomplete to load, which is skipped with a trace line, and a skin name
 * with no folder, which leaves the built-in layout. Each test deletes the folder it wrote in
 * finally.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using RalraDor.PitoTime.Properties;
using RalraDor.PitoTime.skin;
using RalraDor.PitoTime.util;
using Xunit;

namespace RalraDor.PitoTime.Tests
{
    public class SkinTests : TimeCardTest
    {
        private static readonly string skinRoot = Utils.getAppDir() + "skin";

        private static void writeSkin(string name, string xml)
        {
            Directory.CreateDirectory(Path.Combine(skinRoot, name));
            File.WriteAllText(Path.Combine(skinRoot, name, "skin.xml"), xml);
        }

        /// <summary>
        /// Every image is 20 pixels high and only the width varies, so a test can tell from Width
        /// alone which image a button shows, for example 40 for normal and 50 for hover.
        /// </summary>
        private static void writeImage(string path, int width)
        {
            using (Bitmap bmp = new Bitmap(width, 20))
            {
                bmp.Save(Path.Combine(skinRoot, path), ImageFormat.Png);
            }
        }

        /// <summary>
        /// Mouse events can't be raised from outside a control, so this calls Control's protected
        /// handler by name; "OnMouseEnter", for example, fires the MouseEnter handlers.
        /// </summary>
        private static void raise(Control control, string onEvent)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ImageSkinShowsNormalHoverAndDisabledImages()
        {
            // One button description serves both the in and out buttons: image type, normal and
            // hover files, and a magenta key colour.
            const string btn = "<type>type_image</type><norm>image/norm.png</norm><hover>image/hover.png</hover><key>#FF00FF</key>";
            writeSkin("image", "<skin><data><name>image</name>"
                + "<form><type>type_image</type><width>300</width><height>200</height><img>image/bg.png</img><key>#FF00FF</key></form>"
                + "<namelist x='10' y='10'><width>100</width><height>20</height></namelist>"
                + "<namelabel enable='false'/><datelabel enable='false'/><timelabel enable='false'/><msglabel enable='false'/>"
                + "<in x='10' y='50'>" + btn + "</in><out x='110' y='50'>" + btn + "</out></data></skin>");
            try
            {
                // The images are written before show() because building the form loads the skin.
                writeImage("image/bg.png", 300);
                writeImage("image/norm.png", 40);
                writeImage("image/hover.png", 50);
                Settings.Default.skin = "image";
                show();

                Assert.Equal(new Size(300, 200), form.Size);
                Assert.NotNull(form.BackgroundImage);
                // Colours are compared through ToArgb because Color equality also compares names,
                // and only the value matters here.
                Assert.Equal(Color.FromArgb(255, 0, 255).ToArgb(), form.TransparencyKey.ToArgb());
                Assert.False(find<Label>("tmlabel").Visible);
                Button inbtn = find<Button>("inbtn");
                Assert.Equal(new Point(10, 50), inbtn.Location);
                // An image button carries no text.
                Assert.Equal("", inbtn.Text);
                // Disabled: the normal image, which the button greys.
                Assert.False(inbtn.Enabled);
                Assert.Equal(40, inbtn.Image.Width);

                inbtn.Enabled = true;
                raise(inbtn, "OnMouseEnter");
                Image hover = inbtn.Image;
                Assert.Equal(50, hover.Width);
                raise(inbtn, "OnMouseLeave");
                Assert.Equal(40, inbtn.Image.Width);
                // The image it leaves is disposed.
                Assert.Throws<ArgumentException>(() => hover.Width);
            }
            finally
            {
                Directory.Delete(Path.Combine(skinRoot, "image"), true);
            }
        }

        [Fact]
        public void BrokenSkinIsSkippedWithATraceLine()
        {
            // This skin.xml has only a name, with no form, labels or buttons.
            writeSkin("broken", "<skin><data><name>broken</name></data></skin>");
            StringWriter trace = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            try
            {
                // A fresh Skin is used without a form; load reports success, and only skins that
                // load are added to skinNameList.
                Skin skin = new Skin();
                Assert.True(skin.load("standard"));
                Assert.False(skin.load("broken"));
                Assert.Equal(new[] { "standard" }, skin.skinNameList);
                // Flush is needed before reading, since the listener may still hold buffered text.
                listener.Flush();
                Assert.Contains(Path.Combine("broken", "skin.xml"), trace.ToString());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                Directory.Delete(Path.Combine(skinRoot, "broken"), true);
            }
        }

        [Fact]
        public void UnknownSkinKeepsTheBuiltInLayoutAndSaysSo()
        {
            // No folder exists for this name, so show() must still finish.
            Settings.Default.skin = "nosuch";
            show();
            Assert.Contains("nosuch", find<Label>("msglabel").Text);
            // The built-in layout differs from the standard skin's 360×280 size and 28-point clock
            // font, and its buttons stay visible.
            Assert.NotEqual(new Size(360, 280), form.Size);
            Assert.NotEqual(28f, find<Label>("tmlabel").Font.Size);
            Assert.True(find<Button>("inbtn").Visible);
        }
    }
}
