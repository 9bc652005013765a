/*
 * Maps rows of wk_tmcard: idm and type together form the primary key, and tm is an ordinary
 * column.
 */
using System;
using System.Data.Linq.Mapping;

namespace RalraDor.PitoTime.db.entity
{
    [Table(Name = "wk_tmcard")]
    public class TmcardEntity
    {
        [Column(Name = "idm", IsPrimaryKey = true)]
        public String idm { get; set; }
        [Column(Name = "type", IsPrimaryKey = true)]
        public int type { get; set; }
        [Column(Name = "tm")]
        public String tm { get; set; }
    }
}
