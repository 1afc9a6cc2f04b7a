using System;

namespace LogAnalyserWin.Model
{
    /// <summary>
    /// One log line: the time stamp made from its seven values, and its line number.
    /// </summary>
    public class LogItem
    {
        private DateTime dateAndTime;

        public DateTime DateAndTime
        {
            get { return dateAndTime; }
        }

        private int line;

        public int Line
        {
            get { return line; }
        }

        public LogItem(int year, int month, int day, int hour, int minute, int second, int millisecond, int line)
        {
            // An impossible date throws here, so the caller records the line as an error.
            dateAndTime = new DateTime(year, month, day, hour, minute, second, millisecond);
            this.line = line;
        }

    }
}
