/*
 * Reads log files into LogItem records as soon as it is constructed, and records lines that fail
 * to parse as ErrorItem entries instead of stopping. The constructor walks the paths in order.
 * LoadFromFile streams each file line by line and passes candidate lines to ControlLine, which
 * returns a LogItem or throws. The catch in LoadFromFile turns that throw into an error record.
 */
using LogAnalyserWin.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LogAnalyserWin.DataAccess
{
    public class DataContext
    {
        private List<LogItem> logItems = new List<LogItem>();

        public List<LogItem> LogItems
        {
            // Builds a new list sorted by DateAndTime on each access, so items from several files
            // interleave by time and edits to the result do not reach the stored list.
            get { return logItems.OrderBy(x => x.DateAndTime).ToList(); }
        }

        private List<ErrorItem> errors = new List<ErrorItem>();

        public List<ErrorItem> Errors
        {
            // Returns the stored list itself rather than a sorted copy.
            get { return errors; }
        }

        private List<string> filePaths = new List<string>();

        public List<string> FilePaths
        {
            get { return filePaths; }
            // Replacing the paths does not reload anything, because only the constructor calls
            // LoadAllData.
            set { filePaths = value; }
        }

        public DataContext(List<string> filePaths)
        {
            this.filePaths = filePaths;

            LoadAllData();
        }

        private void LoadAllData()
        {
            foreach (var item in filePaths)
            {
                LoadFromFile(item);
            }
        }

        private void LoadFromFile(string pathSource)
        {
            int lineCount = 0;
            using (var reader = new StreamReader(pathSource))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Incremented before the skip check, so the number is the line's 1-based
                    // position in the file, including skipped lines.
                    lineCount++;

                    // A line is skipped only when it has neither a comma nor "TH"; either one is
                    // enough to attempt parsing.
                    if (!line.Contains(',') && !line.Contains("TH"))
                    {
                        continue;
                    }

                    try
                    {
                        logItems.Add(ControlLine(line, pathSource, lineCount));
                    }
                    catch (Exception ex)
                    {
                        var errorItem = new ErrorItem()
                        {
                            File = pathSource,
                            Line = lineCount,
                            Description = ex.Message,
                            Linedata = line
                        };

                        // The bad line is recorded and reading goes on with the next line.
                        errors.Add(errorItem);
                    }
                }

                reader.Close();
                // Counts every line read, skipped ones too.
                Console.WriteLine("There were {0} logs in file {1}.", lineCount, pathSource);
            }
        }

        private LogItem ControlLine(string line, string fileName, int lineNumber)
        {
            try
            {
                // All spaces are removed, then the text between the first '(' and first ')' is
                // taken, so "A(1, 2, 3, 4, 5, 6, 7)" becomes "1,2,3,4,5,6,7".
                line = line.Replace(" ", string.Empty).Trim();
                int start = line.IndexOf('(');
                int end = line.IndexOf(')');
                string subData = line.Substring(start + 1, end - start - 1);
                var parameters = subData.Split(',');

                // Exactly seven fields must be present and each must parse as an int; the line
                // number is passed after them.
                if (parameters.Length != 7)
                    throw new Exception($"parameters count ({parameters.Length}) not valid.");

                return new LogItem(int.Parse(parameters[0]), int.Parse(parameters[1]), int.Parse(parameters[2]),
                    int.Parse(parameters[3]), int.Parse(parameters[4]), int.Parse(parameters[5]), int.Parse(parameters[6]), lineNumber);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the line number and file name prefixed, and that
                // text becomes the ErrorItem description.
                throw new Exception($"Error in line {lineNumber} file {fileName}-{ex.Message}");
            }
        }

    }
}
