/*
 * Holds one line that failed to parse: its file, 1-based line number, failure message and raw
 * text.
 */
using System.IO;

namespace LogAnalyserWin.Model
{
    public class ErrorItem
    {
        private string file;

        public string File
        {
            get { return file; }
            // Keeps only the file name, so "logs/a.log" is stored as "a.log".
            set { file = Path.GetFileName(value); }
        }

        private int line;

        public int Line
        {
            get { return line; }
            set { line = value; }
        }

        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string linedata;

        public string Linedata
        {
            get { return linedata; }
            set { linedata = value; }
        }

    }
}
