/*
 * Checks the DAOs and Crypt directly against a fresh database. Constructing the first DAO is
 * enough for data/timecard.db to exist. userInfo rows can be found and changed by IDm, wk_tmcard
 * rows are addressed by card and type, and encryption round-trips.
 */
using System.IO;
using System.Linq;

using RalraDor.PitoTime.db.dao;
using RalraDor.PitoTime.util;
using Xunit;

namespace RalraDor.PitoTime.Tests
{
    public class DataTests : TimeCardTest
    {
        [Fact]
        public void UserInfoDaoWorksOnANewDatabase()
        {
            Assert.False(Directory.Exists(Path.Combine(dir, "data")));
            using (UserInfoDao dao = new UserInfoDao())
            {
                Assert.True(File.Exists(Path.Combine(dir, "data", "timecard.db")));
                Assert.Empty(dao.select());
                dao.insert("佐藤", "p1", "01");
                dao.insert("鈴木", "p2", "02");
                Assert.Equal("佐藤", dao.findByIDm("01").username);
                // findByIDm returns null for an IDm that has no row.
                Assert.Null(dao.findByIDm("99"));

                dao.updateUserName("01", "佐藤一郎");
                dao.updatePasswd("01", "p3");
                dao.updateIDm("01", "03");
                // After updateIDm, the old IDm finds nothing, and the row is found under the new
                // IDm with the name and password changed before the move.
                Assert.Null(dao.findByIDm("01"));
                Assert.Equal("佐藤一郎", dao.findByIDm("03").username);
                Assert.Equal("p3", dao.findByIDm("03").password);
                Assert.Equal(new[] { "02", "03" }, dao.select().Select(u => u.idm).OrderBy(i => i));
            }
        }

        [Fact]
        public void TmcardDaoKeepsOneRowPerCardAndType()
        {
            using (TmcardDao dao = new TmcardDao())
            {
                dao.insert("01", 0, "2026/12/01 09:00:00");
                dao.insert("01", 1, "2026/12/01 18:00:00");
                dao.insert("02", 0, "2026/12/01 08:30:00");
                // Card 01 has one row per type; card 02's row is counted separately.
                Assert.Equal(2, dao.findListByIDm("01").Count);
                Assert.Equal("2026/12/01 18:00:00", dao.findByType("01", 1).tm);

                dao.delete("01", 0);
                Assert.Equal(new[] { 1 }, dao.findListByIDm("01").Select(te => te.type));
                // delete removes only the given (card, type) pair, so the other type of card 01
                // and card 02's row remain.
                Assert.Equal(2, dao.select().Count);
            }
        }

        [Fact]
        public void CryptRoundTrips()
        {
            Crypt crypt = new Crypt();
            string secret = crypt.encodeAES("パスワード");
            // The encrypted text differs from the input and decodes back to it exactly.
            Assert.NotEqual("パスワード", secret);
            Assert.Equal("パスワード", crypt.decodeAES(secret));
        }
    }
}
