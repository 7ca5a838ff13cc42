using System;
using System.Data.SqlClient;
using System.Linq;
using Common;
using DAL;
using Xunit;

namespace Tests
{
    /// <summary>Needs the SQL Server stand-in from stubs/start.sh.</summary>
    public class RepositoryTests
    {
        [Fact]
        public void SavedDecisionIsStoredWithEveryValue()
        {
            var row = ObjectTranslator.TranslatePokerTable(TranslatorTests.FullTable());
            // A time that SQL Server's datetime holds exactly (1/300 s steps).
            row.TimeStamp = new DateTime(2026, 12, 13, 15, 30, 35, 120);

            new Repository().SavePokerTableDecision(row);

            Assert.True(row.ID > 0);
            var stored = new DALDataContext(Configuration.ConnectionString).PokerTables.Single(t => t.ID == row.ID);
            foreach (var property in typeof(DAL.PokerTable).GetProperties())
            {
                Assert.Equal(property.GetValue(row), property.GetValue(stored));
            }
        }

        /// <summary>
        /// Mono reads a settings class from the config file of the entry assembly, which a test host
        /// lacks; so this assembly also runs as a program, in a domain of its own, and counts the
        /// logged errors with the message given through new DALDataContext() and its setting.
        /// </summary>
        public static int Main(string[] args)
        {
            return new DALDataContext().Exceptions.Count(e => e.ExceptionMessage == args[0]);
        }

        [Fact]
        public void LoggedExceptionIsStored()
        {
            var error = new DAL.Exception { ExceptionMessage = "Capture failed " + Guid.NewGuid(), InnerException = "none", TimeStamp = DateTime.Now };

            new Repository().LogException(error);

            Assert.True(error.ID > 0);
            var program = AppDomain.CreateDomain("program", null, AppDomain.CurrentDomain.SetupInformation);
            Assert.Equal(1, program.ExecuteAssembly(typeof(RepositoryTests).Assembly.Location, new[] { error.ExceptionMessage }));
        }

        [Fact]
        public void ExceptionWithoutMessageIsRefused()
        {
            string inner = "no message " + Guid.NewGuid();

            var refused = Assert.Throws<SqlException>(() => new Repository().LogException(new DAL.Exception { InnerException = inner, TimeStamp = DateTime.Today }));

            // 515: cannot insert NULL into a NOT NULL column.
            Assert.Equal(515, refused.Number);

            Assert.False(new DALDataContext(Configuration.ConnectionString).Exceptions.Any(e => e.InnerException == inner));
        }
    }
}
