/*
 * Reads and writes rows of the wk_tmcard table through LINQ to SQL, one row per pair of idm and
 * type. Every method opens its own DataContext from createDataContext and disposes it before
 * returning, so the entities it returns are no longer tracked and later changes to them are not
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.Linq;

using RalraDor.PitoTime.db.entity;

namespace RalraDor.PitoTime.db.dao
{
    public class TmcardDao : BaseDao
    {
        public List<TmcardEntity> findListByIDm(String idm)
        {
            using (DataContext dc = createDataContext())
            {
                // The query is deferred, and the foreach below runs it. That has to happen inside
                // the using block, because the context is disposed afterwards.
                IQueryable<TmcardEntity> q = from te in dc.GetTable<TmcardEntity>() where te.idm.Equals(idm) select te;
                List<TmcardEntity> result = new List<TmcardEntity>();
                foreach (TmcardEntity entity in q)
                {
                    result.Add(entity);
                }
                return result;
            }
        }

        public TmcardEntity findByType(String idm, int type)
        {
            using (DataContext dc = createDataContext())
            {
                IQueryable<TmcardEntity> q = from te in dc.GetTable<TmcardEntity>() where te.idm.Equals(idm) && te.type.Equals(type) select te;
                // idm and type together are the mapped primary key, so at most one row can match;
                // Single throws InvalidOperationException when none does.
                return q.Single<TmcardEntity>();
            }
        }

        public TmcardEntity insert(String idm, int type, String tm)
        {
            TmcardEntity te = new TmcardEntity();
            te.idm = idm;
            te.type = type;
            te.tm = tm;

            using (DataContext dc = createDataContext())
            {
                dc.GetTable<TmcardEntity>().InsertOnSubmit(te);
                // Submitting an idm and type pair that is already stored duplicates the mapped
                // primary key.
                dc.SubmitChanges();
            }
            return te;
        }

        public void delete(String idm, int type)
        {
            using (DataContext dc = createDataContext())
            {
                IQueryable<TmcardEntity> q = from te in dc.GetTable<TmcardEntity>() where te.idm.Equals(idm) && te.type.Equals(type) select te;
                // Single throws when no row has this pair, and in that case nothing is deleted.
                TmcardEntity result = q.Single<TmcardEntity>();
                dc.GetTable<TmcardEntity>().DeleteOnSubmit(result);
                dc.SubmitChanges();
            }
        }

        public List<TmcardEntity> select()
        {
            using (DataContext dc = createDataContext())
            {
                IQueryable<TmcardEntity> q = from te in dc.GetTable<TmcardEntity>() select te;
                List<TmcardEntity> result = new List<TmcardEntity>();
                foreach (TmcardEntity entity in q)
                {
                    result.Add(entity);
                }
                return result;
            }
        }
    }
}
