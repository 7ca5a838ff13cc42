/*
 * Each method opens its own data context on Configuration.ConnectionString, queues a single
 * insert, submits it at once and disposes the context.
 */
using System;
using Models.Enums;
using Models;
using Common;

namespace DAL
{
    public class Repository
    {
        public void LogException(Exception ex)
        {
            using (var dc = new DALDataContext(Configuration.ConnectionString))
            {
                dc.Exceptions.InsertOnSubmit(ex);
                dc.SubmitChanges();
            }
        }

        public void SavePokerTableDecision(PokerTable pokerTable)
        {
            using (var dc = new DALDataContext(Configuration.ConnectionString))
            {
                dc.PokerTables.InsertOnSubmit(pokerTable);
                dc.SubmitChanges();
            }
        }
    }
}
