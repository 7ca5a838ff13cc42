/*
 * Connects to the THM database through LINQ to SQL and exposes its two mapped tables, Exceptions
 * and PokerTables, as queryable sets of DAL entities. Each constructor passes either a connection
 * string or an IDbConnection, plus a mapping source, to the DataContext base. Changes to entities
 * read through one context are written back through that same context.
 */
namespace DAL
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System;
        
    
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name="THM")]
    public class DALDataContext : System.Data.Linq.DataContext
    {
        
        /// <summary>
        /// Shared by every instance, so the mapping is read once from the Table and Column
        /// attributes on the entity classes and not again for each context.
        /// </summary>
        private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Takes its connection string from the THMConnectionString application setting.
        /// </summary>
        public DALDataContext() : 
                base(global::DAL.Properties.Settings.Default.THMConnectionString, mappingSource)
        {
        }
        
        public DALDataContext(string connection) : 
                base(connection, mappingSource)
        {
        }
        
        public DALDataContext(IDbConnection connection) : 
                base(connection, mappingSource)
        {
        }
        
        public DALDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
        }
        
        public DALDataContext(IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
        }
        
        /// <summary>
        /// Exception here means DAL.Exception, not System.Exception, because a type in the
        /// enclosing namespace wins over one brought in by using System.
        /// </summary>
        public System.Data.Linq.Table<Exception> Exceptions
        {
            get
            {
                return this.GetTable<Exception>();
            }
        }

        public System.Data.Linq.Table<PokerTable> PokerTables
        {
            get
            {
                return this.GetTable<PokerTable>();
            }
        }
    }
}
