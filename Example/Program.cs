using System;
using System.Linq;
using DAL;
using WindowManagerService;

namespace Example
{
    /// <summary>
    /// Lists the table windows, captures each and saves its table; a step that fails is logged
    /// through the repository and the run goes on. Ends with what the database holds.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            var windowsManager = new WindowsManager();
            var repository = new Repository();
            foreach (var window in windowsManager.PokerWindows)
            {
                Console.WriteLine("window {0}: {1} ({2})", window.ID, window.Title, windowsManager.GetClassName(new IntPtr(window.ID)));
                try
                {
                    Console.WriteLine("  captured in " + windowsManager.GetScreenFromWindow(window));
                    var pokerTable = ObjectTranslator.TranslatePokerTable(new Models.PokerTable { TableName = window.Title });
                    repository.SavePokerTableDecision(pokerTable);
                    Console.WriteLine("  saved as row " + pokerTable.ID);
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("  failed, logged: " + ex.Message);
                    repository.LogException(new DAL.Exception { ExceptionMessage = ex.Message, InnerException = ex.InnerException?.Message ?? "", TimeStamp = DateTime.Now });
                }
            }
            var dc = new DALDataContext();
            Console.WriteLine("THM holds {0} tables and {1} errors", dc.PokerTables.Count(), dc.Exceptions.Count());
        }
    }
}
