/*
 * Drives the main window end to end. Users and records are seeded through the DAOs, a card is
 * placed with touch, and the registration dialog is answered through onModal. Each pump result is
 * asserted as whether its condition came true within the wait. The tests cover a registered card,
 * the outcomes of registration, choosing a name, and recording in/out together with the plugin
 * log.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

using RalraDor.PitoTime.db.dao;
using RalraDor.PitoTime.db.entity;
using RalraDor.PitoTime.util;
using Xunit;

namespace RalraDor.PitoTime.Tests
{
    public class CardTests : TimeCardTest
    {
        private readonly Crypt crypt = new Crypt();

        /// <summary>
        /// The password is stored encrypted, as regist does, so the app's decodeAES comparison
        /// matches it.
        /// </summary>
        private void addUser(string name, string passwd, string idm)
        {
            using (UserInfoDao dao = new UserInfoDao())
            {
                dao.insert(name, crypt.encodeAES(passwd), idm);
            }
        }

        private static UserInfoEntity[] users()
        {
            using (UserInfoDao dao = new UserInfoDao())
            {
                return dao.select().ToArray();
            }
        }

        /// <summary>Touches a new card and answers the registration dialog.</summary>
        private void register(string idm, string name, string passwd, string button = "okbtn")
        {
            bool answered = false;
            // The handler is set up before touch because the dialog opens modally from the timer
            // tick. PerformClick on a button with a DialogResult closes the dialog, and answered
            // lets the test wait until that has happened.
            onModal(f => f is registForm, f =>
            {
                f.Controls["nametxt"].Text = name;
                f.Controls["passtxt"].Text = passwd;
                ((Button)f.Controls[button]).PerformClick();
                answered = true;
            });
            touch(idm);
            // This fails if no dialog appeared, for example when the card is already registered.
            Assert.True(pump(() => answered));
        }

        [Fact]
        public void RegisteredCardSelectsItsUserOncePerTouch()
        {
            addUser("佐藤", "pw", "0102030405060708");
            using (TmcardDao dao = new TmcardDao())
            {
                dao.insert("0102030405060708", 0, "2026/12/01 09:00:00");
            }
            // The seeding comes before show, so the first loadUsers in the window's Load handler
            // already sees the user.
            show();
            Label msglabel = find<Label>("msglabel");
            touch("0102030405060708");
            Assert.True(pump(() => find<Button>("inbtn").Enabled));
            Assert.True(find<Button>("outbtn").Enabled);
            Assert.Equal("佐藤", ((UserInfoEntity)find<ComboBox>("namecmb").SelectedItem).username);
            // setUser lists each stored record as the type name followed by the time.
            Assert.Contains("出勤 2026/12/01 09:00:00", msglabel.Text);

            msglabel.Text = "";
            // Waiting 1500 ms spans more than one 1000 ms tick, which shows that a card left on
            // the reader is not handled again.
            Assert.False(pump(() => msglabel.Text != "", 1500));
            touch(null);
            // A tick that reads no card resets _lastIDm to null, so the next touch of the same
            // card counts as new.
            pump(() => false, 1200);
            touch("0102030405060708");
            Assert.True(pump(() => msglabel.Text != ""));
        }

        [Fact]
        public void UnregisteredCardIsRegisteredThroughTheDialog()
        {
            show();
            Label msglabel = find<Label>("msglabel");
            // Each attempt uses a new, unregistered IDm, so every touch differs from the previous
            // one and opens the dialog. An empty name fails the length check.
            register("A1", "", "pw");
            Assert.Equal("名前が入力されていません。", msglabel.Text);
            register("A2", "田中", "pw", "cancelbtn");
            Assert.Equal("登録を取り消しました。", msglabel.Text);
            // Neither the empty name nor the cancelled attempt added a row.
            Assert.Empty(users());

            register("A3", "田中", "pw");
            UserInfoEntity user = users().Single();
            Assert.Equal("A3", user.idm);
            Assert.NotEqual("pw", user.password);
            Assert.Equal("pw", crypt.decodeAES(user.password));
            Assert.Equal("田中", find<ComboBox>("namecmb").Text);
            Assert.True(find<Button>("inbtn").Enabled);

            // The same name with the wrong password leaves the user on A3.
            register("A4", "田中", "wrong");
            Assert.Equal("パスワードが違います。", msglabel.Text);
            Assert.Equal("A3", users().Single().idm);

            register("A5", "田中", "pw");
            // The right password moves the user to A5 and still leaves exactly one row.
            Assert.Equal("A5", users().Single().idm);
        }

        [Fact]
        public void ChoosingANameMakesThatUserCurrent()
        {
            addUser("佐藤", "pw", "01");
            addUser("鈴木", "pw", "02");
            using (TmcardDao dao = new TmcardDao())
            {
                dao.insert("02", 1, "2026/12/01 18:00:00");
            }
            show();
            ComboBox namecmb = find<ComboBox>("namecmb");
            Assert.Equal(2, namecmb.Items.Count);
            // Two users are listed, but no one is current yet, so the buttons stay disabled.
            Assert.False(find<Button>("inbtn").Enabled);

            // Selecting by index raises SelectedIndexChanged, which calls setUser for that user
            // because _curIDm is still null.
            namecmb.SelectedIndex = namecmb.Items.Cast<UserInfoEntity>().ToList().FindIndex(u => u.username == "鈴木");
            Assert.True(find<Button>("inbtn").Enabled);
            Assert.Contains("退勤 2026/12/01 18:00:00", find<Label>("msglabel").Text);
        }

        [Fact]
        public void InAndOutAreRecordedAndHandedToPlugins()
        {
            string log = Utils.getAppDir() + Path.Combine("plugins", "InOutLog.txt");
            // The log is deleted first, so the line counts below start from zero.
            File.Delete(log);
            addUser("佐藤", "pw", "01");
            show();
            find<ComboBox>("namecmb").SelectedIndex = 0;
            Label msglabel = find<Label>("msglabel");

            find<Button>("inbtn").PerformClick();
            using (TmcardDao dao = new TmcardDao())
            {
                Assert.Equal("出勤 " + dao.findByType("01", 0).tm, msglabel.Text);
            }
            find<Button>("outbtn").PerformClick();
            Assert.StartsWith("退勤 ", msglabel.Text);
            find<Button>("inbtn").PerformClick();
            using (TmcardDao dao = new TmcardDao())
            {
                // The second 出勤 replaced the first, so the table holds one row of each type.
                Assert.Equal(new[] { 0, 1 }, dao.select().Select(te => te.type).OrderBy(t => t));
            }

            // The plugin log still gets all three presses, since it appends every notification
            // while the table keeps only the latest time of each type.
            Assert.True(pump(() => File.Exists(log) && File.ReadAllLines(log).Length == 3));
            string[] lines = File.ReadAllLines(log);
            Assert.Equal(2, lines.Count(l => l.EndsWith("\t出勤\t佐藤\t01")));
            Assert.Single(lines, l => l.EndsWith("\t退勤\t佐藤\t01"));
        }
    }
}
