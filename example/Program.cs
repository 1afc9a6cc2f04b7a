using LogAnalyserWin.DataAccess;
using System;
using System.Collections.Generic;

namespace LogAnalyserWin
{
    /// <summary>
    /// Loads the log files named on the command line and prints their items, then their errors.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            var dataContext = new DataContext(new List<string>(args));

            foreach (var item in dataContext.LogItems)
            {
                Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} line {1}", item.DateAndTime, item.Line);
            }

            foreach (var error in dataContext.Errors)
            {
                Console.WriteLine("Error: {0} line {1}: {2} [{3}]", error.File, error.Line, error.Description, error.Linedata);
            }
        }
    }
}
