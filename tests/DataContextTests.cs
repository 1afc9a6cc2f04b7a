/*
 * Tests that DataContext loads every named file, orders items by time across files, and records
 * each bad line as an error without stopping. Each test writes lines to a temp file through
 * WriteLog; the first swaps Console.Out around construction to capture the per-file message.
 */
using LogAnalyserWin.DataAccess;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace LogAnalyserWin.Tests
{
    /// <summary>
    /// Loads log files written to temp files through DataContext.
    /// </summary>
    public class DataContextTests
    {
        private static string WriteLog(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void LoadsItemsOfAllFilesSortedByTime()
        {
            // The message below expects 3 for this file although only two of its lines are TH
            // entries; the spaced entry still parses.
            string first = WriteLog("header", "TH( 2024, 5, 3, 10, 0, 0, 500 )", "TH(2024,5,1,10,0,0,0)");
            string second = WriteLog("TH(2024,5,2,10,0,0,0)");
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            DataContext dataContext;
            try
            {
                dataContext = new DataContext(new List<string> { first, second });
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains($"There were 3 logs in file {first}.", output.ToString());
            var items = dataContext.LogItems;
            Assert.Equal(new[] { 3, 1, 2 }, items.Select(x => x.Line));
            Assert.Equal(new DateTime(2024, 5, 3, 10, 0, 0, 500), items.Last().DateAndTime);
            Assert.Empty(dataContext.Errors);
        }

        [Fact]
        public void RecordsEachBadLineAndGoesOn()
        {
            // Six values, a non-number, missing parentheses and month 13 each fail, yet the valid
            // fifth line must still load.
            var bad = new[] { "TH(2024,5,1,10,0,0)", "TH(2024,5,x,10,0,0,0)", "TH 2024,5,1,10,0,0,0", "TH(2024,13,1,10,0,0,0)" };
            string path = WriteLog(bad.Append("TH(2024,5,1,10,0,0,0)").ToArray());

            var dataContext = new DataContext(new List<string> { path });

            Assert.Equal(bad.Length, dataContext.Errors.Count);
            for (int i = 0; i < bad.Length; i++)
            {
                var error = dataContext.Errors[i];
                // File holds only the name, while Description carries the full path.
                Assert.Equal(Path.GetFileName(path), error.File);
                Assert.Equal(i + 1, error.Line);
                Assert.StartsWith($"Error in line {i + 1} file {path}-", error.Description);
                Assert.Equal(bad[i], error.Linedata);
            }
            Assert.Equal(5, Assert.Single(dataContext.LogItems).Line);
        }
    }
}
