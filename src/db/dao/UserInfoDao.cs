/*
 * Looks up, adds and changes user records by card idm through LINQ to SQL, each method in its own
 * short-lived DataContext. findByIDm turns any failure into null, while the update methods let
 * Single throw when no row, or more than one, matches. Name and password updates change the
 * tracked entity in place, but changing the idm replaces the whole row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.Linq;

using RalraDor.PitoTime.db.entity;

namespace RalraDor.PitoTime.db.dao
{
    public class UserInfoDao : BaseDao
    {
        public UserInfoEntity findByIDm(String idm)
        {
            using (DataContext dc = createDataContext())
            {
                try
                {
                    IQueryable<UserInfoEntity> q = from ui in dc.GetTable<UserInfoEntity>() where ui.idm.Equals(idm) select ui;
                    // Single throws when no row or several rows share the idm, and the catch below
                    // turns that, and any database error, into null.
                    return q.Single<UserInfoEntity>();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public UserInfoEntity insert(String username, String passwd, String idm)
        {
            using (DataContext dc = createDataContext())
            {
                UserInfoEntity newUserInfo = new UserInfoEntity();
                newUserInfo.username = username;
                newUserInfo.password = passwd;
                newUserInfo.idm = idm;
                dc.GetTable<UserInfoEntity>().InsertOnSubmit(newUserInfo);
                dc.SubmitChanges();
                return newUserInfo;
            }
        }

        public List<UserInfoEntity> select()
        {
            List<UserInfoEntity> lst = new List<UserInfoEntity>();
            using (DataContext dc = createDataContext())
            {
                var q = from ui in dc.GetTable<UserInfoEntity>() select ui;
                // Enumerating runs the query while the context is still open. The list is declared
                // outside the using block, so it can still be returned after disposal.
                foreach (var ret in q)
                {
                    lst.Add(ret);
                }
            }
            return lst;
        }

        public UserInfoEntity updateIDm(String oldidm, String newidm)
        {
            using (DataContext dc = createDataContext())
            {
                IQueryable<UserInfoEntity> q = from ui in dc.GetTable<UserInfoEntity>() where ui.idm.Equals(oldidm) select ui;
                UserInfoEntity result = q.Single<UserInfoEntity>();
                // The loaded row's idm is not changed in place. Instead the row is deleted and a
                // copy with the new idm is inserted, and both changes go out in the single
                // SubmitChanges below. Only username and password are copied to the new row.
                dc.GetTable<UserInfoEntity>().DeleteOnSubmit(result);
                UserInfoEntity newUserInfo = new UserInfoEntity();
                newUserInfo.idm = newidm;
                newUserInfo.username = result.username;
                newUserInfo.password = result.password;
                dc.GetTable<UserInfoEntity>().InsertOnSubmit(newUserInfo);
                dc.SubmitChanges();
                return newUserInfo;
            }
        }

        public UserInfoEntity updateUserName(String idm, String username)
        {
            using (DataContext dc = createDataContext())
            {
                IQueryable<UserInfoEntity> q = from ui in dc.GetTable<UserInfoEntity>() where ui.idm.Equals(idm) select ui;
                UserInfoEntity result = q.Single<UserInfoEntity>();
                // The entity was loaded by this context, so change tracking sees the assignment
                // and SubmitChanges writes an update for it.
                result.username = username;
                dc.SubmitChanges();
                return result;
            }
        }

        public UserInfoEntity updatePasswd(String idm, String passwd)
        {
            using (DataContext dc = createDataContext())
            {
                IQueryable<UserInfoEntity> q = from ui in dc.GetTable<UserInfoEntity>() where ui.idm.Equals(idm) select ui;
                UserInfoEntity result = q.Single<UserInfoEntity>();
                result.password = passwd;
                dc.SubmitChanges();
                return result;
            }
        }
    }
}
