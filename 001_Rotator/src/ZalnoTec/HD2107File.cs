/*
 * Reads a thermometer text export into a list of time-stamped temperatures, keeping only readings
 * inside a date window and sorting them by time. Load reads the whole file, splits it into lines
 * and parses each "year/month/day hour:minute:second;temperature" line, silently skipping any line
 * that fails. The constructor's file name feeds the Load overloads that take no name. False comes
 * back only when the file is missing or cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ZalnoTec
{
    // lettura dei file esportati dal termometro HD2107
    class HD2107File
    {
        /// <summary>
        /// Empty after the default constructor; read by Load() and Load(from, to).
        /// </summary>
        private string fileName;
        /// <summary>
        /// Cleared at the start of every Load, so earlier results are lost even when Load then
        /// returns false.
        /// </summary>
        public List<HD2107Point> points;

        private void Init()
        {
            fileName = string.Empty;
            points = new List<HD2107Point>();
        }

        public HD2107File()
        {
            Init();
        }

        public HD2107File(string fileName)
        {
            Init();
            this.fileName = fileName;
        }

        // carica i punti compresi tra from e to
        public bool Load(string fileName, DateTime from, DateTime to)
        {
            points.Clear();
            if (!File.Exists(fileName)) return false;

            string text = string.Empty;
            try
            {
                using (StreamReader reader = new StreamReader(fileName))
                {
                    text = reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return false;
            }

            try
            {
                // Dropping carriage returns lets CRLF files split on '\n' alone; an empty trailing
                // line simply fails to parse and is skipped.
                text = text.Replace("\r", "");
                string[] lines = text.Split('\n');
                // The decimal point is fixed to '.', so "21.5" parses as 21.5 whatever the machine
                // culture.
                CultureInfo culture = new CultureInfo("en");
                culture.NumberFormat.NumberDecimalSeparator = ".";

                // riga: anno/mese/giorno ore:minuti:secondi;temperatura
                foreach (string line in lines)
                {
                    // Any exception on one line, such as a missing field index or an impossible
                    // date like month 13 in the DateTime constructor, drops only that line.
                    try
                    {
                        string[] fields = line.Split(';');
                        string[] dateTime = fields[0].Split(' ');
                        string[] date = dateTime[0].Split('/');

                        int year = DateTime.Now.Year;
                        if (!int.TryParse(date[0], out year)) continue;
                        int month = DateTime.Now.Month;
                        if (!int.TryParse(date[1], out month)) continue;
                        int day = DateTime.Now.Day;
                        if (!int.TryParse(date[2], out day)) continue;

                        string[] time = dateTime[1].Split(':');
                        int hour = DateTime.Now.Hour;
                        if (!int.TryParse(time[0], out hour)) continue;
                        int minute = DateTime.Now.Minute;
                        if (!int.TryParse(time[1], out minute)) continue;
                        int second = DateTime.Now.Second;
                        if (!int.TryParse(time[2], out second)) continue;

                        double celsius = double.NaN;
                        if (!double.TryParse(fields[1], NumberStyles.Any, culture, out celsius)) continue;

                        DateTime when = new DateTime(year, month, day, hour, minute, second);
                        // Both bounds are inclusive: a reading stamped exactly at from or to is
                        // kept.
                        if (when < from || when > to) continue;

                        points.Add(new HD2107Point(when, celsius));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            // Orders by timestamp through HD2107Point.CompareTo; readings with equal times have no
            // guaranteed relative order.
            points.Sort();
            return true;
        }

        public bool Load()
        {
            // MinValue and MaxValue as bounds keep every parsable line.
            return Load(fileName, DateTime.MinValue, DateTime.MaxValue);
        }

        public bool Load(DateTime from, DateTime to)
        {
            return Load(fileName, from, to);
        }

        // singola misura: data, temperatura
        public class HD2107Point : IComparable
        {
            public DateTime when;
            public double celsius;

            /// <summary>
            /// Defaults of current time and NaN temperature apply only where no values are passed
            /// in.
            /// </summary>
            private void Init()
            {
                when = DateTime.Now;
                celsius = double.NaN;
            }

            public HD2107Point()
            {
                Init();
            }

            public HD2107Point(DateTime when, double celsius)
            {
                Init();
                this.when = when;
                this.celsius = celsius;
            }

            /// <summary>
            /// Compares timestamps only; any object that is not a point counts as equal.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                if (!(obj is HD2107Point)) return 0;
                return when.CompareTo(((HD2107Point)obj).when);
            }
        }
    }
}
