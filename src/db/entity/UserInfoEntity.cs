/*
 * Maps rows of the userInfo table to objects through LINQ to SQL, keyed by the idm column, with
 * username and password columns that cannot be null.
 */
using System;
using System.Data.Linq.Mapping;


namespace RalraDor.PitoTime.db.entity
{
    [Table(Name = "userInfo")]
    public class UserInfoEntity
    {
        [Column(Name = "idm", IsPrimaryKey = true, CanBeNull = false)]
        public String idm { get; set; }

        [Column(Name = "username", CanBeNull = false)]
        public String username { get; set; }
        [Column(Name = "password", CanBeNull = false)]
        public String password { get; set; }
    }
}
