/*
 * Loads humidity and temperature logs from one or more tab-separated export files into one
 * time-sorted list, filtered by a date window. For each file Load skips header lines up to one
 * starting with "[#D]", then hands every later line to RotronicPoint.set, which accepts ',' or '.'
 * decimals and ':' or '.' time separators and rejects malformed rows. A missing or unreadable file
 * stops the whole load with false, leaving points from earlier files in the list unsorted. The
 * parameterless overloads use the names given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ZalnoTec
{
    // lettura dei file esportati dal logger Rotronic
    public class RotronicFile
    {
        /// <summary>
        /// Empty after the default constructor, so Load() then returns true with an empty list.
        /// </summary>
        private string[] fileNames;
        public List<RotronicPoint> points;

        private void Init()
        {
            fileNames = new string[0];
            points = new List<RotronicPoint>();
        }

        public RotronicFile()
        {
            Init();
        }

        public RotronicFile(string[] fileNames)
        {
            Init();
            this.fileNames = fileNames;
        }

        // carica i punti compresi tra from e to
        public bool Load(string[] fileNames, DateTime from, DateTime to)
        {
            // Cleared once before the loop; each file then appends, so the result merges all
            // files.
            points.Clear();
            foreach (string fileName in fileNames)
            {
                // One missing file aborts the load even if earlier files were already read.
                if (!File.Exists(fileName)) return false;
                try
                {
                    using (StreamReader reader = new StreamReader(fileName))
                    {
                        string line;
                        // salta l'intestazione fino alla sezione dati
                        while ((line = reader.ReadLine()) != null)
                        {
                            // If the marker never appears, line ends as null and the file adds
                            // nothing without counting as an error.
                            if (line.StartsWith("[#D]")) break;
                        }
                        if (line != null)
                        {
                            while ((line = reader.ReadLine()) != null)
                            {
                                // A new object per line; the "." passed to set is only a default,
                                // since set switches to ',' when the humidity field contains a
                                // comma.
                                RotronicPoint point = new RotronicPoint();
                                // Rows that set rejects are dropped here.
                                if (!point.set(line, ".") || point.when < from || point.when > to || double.IsNaN(point.humidity)) continue;
                                points.Add(point);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            // Sorting after all files are read interleaves readings from different files by
            // timestamp.
            points.Sort();
            return true;
        }

        public bool Load()
        {
            return Load(fileNames, DateTime.MinValue, DateTime.MaxValue);
        }

        public bool Load(DateTime from, DateTime to)
        {
            return Load(fileNames, from, to);
        }

        // singola misura: data, umidita', temperatura
        public class RotronicPoint : IComparable
        {
            public DateTime when;
            public double humidity;
            public double celsius;

            private void Init()
            {
                // Defaults of current time and NaN values; set relies on these to reset any
                // earlier parse.
                when = DateTime.Now;
                humidity = double.NaN;
                celsius = double.NaN;
            }

            public RotronicPoint()
            {
                Init();
            }

            /// <summary>
            /// The result of set is ignored here, so a rejected line leaves whatever set managed to
            /// assign, at least the defaults from Init.
            /// </summary>
            public RotronicPoint(string s, string numberDecimalSeparator = ".")
            {
                set(s, numberDecimalSeparator);
            }

            // riga: giorno/mese/anno \t ora:minuti:secondi \t umidita' \t temperatura
            public bool set(string s, string numberDecimalSeparator = ".")
            {
                // Resetting first keeps a rejected line from carrying values left by an earlier
                // parse into the same object.
                Init();
                try
                {
                    string[] fields = s.Split('\t');
                    // Columns expected: date, time, humidity, temperature; further columns are
                    // ignored.
                    if (fields.Length < 4) return false;

                    string[] date = fields[0].Split('/');
                    if (date.Length < 3) return false;

                    // Time may be written "14:05:30" or "14.05.30"; the colon wins when present.
                    char timeSeparator = '.';
                    if (fields[1].Contains(':')) timeSeparator = ':';
                    string[] time = fields[1].Split(timeSeparator);
                    if (time.Length < 3) return false;

                    string[] humidityParts = new string[0];
                    string[] celsiusParts = new string[0];
                    // A comma in the humidity field selects ',' for both values, overriding the
                    // argument; each value must then contain that separator, so "45,2" passes
                    // while a bare "45" is rejected.
                    if (fields[2].Contains(','))
                    {
                        numberDecimalSeparator = ",";
                        humidityParts = fields[2].Split(',');
                        if (humidityParts.Length < 2) return false;
                        celsiusParts = fields[3].Split(',');
                        if (celsiusParts.Length < 2) return false;
                    }
                    else
                    {
                        humidityParts = fields[2].Split('.');
                        if (humidityParts.Length < 2) return false;
                        celsiusParts = fields[3].Split('.');
                        if (celsiusParts.Length < 2) return false;
                    }

                    int day = 0;
                    if (!int.TryParse(date[0], out day)) return false;
                    int month = 0;
                    if (!int.TryParse(date[1], out month)) return false;
                    int year = 0;
                    if (!int.TryParse(date[2], out year)) return false;
                    int hour = 0;
                    if (!int.TryParse(time[0], out hour)) return false;
                    int minute = 0;
                    if (!int.TryParse(time[1], out minute)) return false;
                    int second = 0;
                    if (!int.TryParse(time[2], out second)) return false;

                    // The en-US format with the chosen separator serves '.'; for ',' the it-IT
                    // format is taken instead and given ',' as decimal separator.
                    NumberFormatInfo numberFormat = new CultureInfo("en-US", false).NumberFormat;
                    numberFormat.NumberDecimalSeparator = numberDecimalSeparator;
                    if (numberDecimalSeparator.Equals(","))
                    {
                        numberFormat = new CultureInfo("it-IT", false).NumberFormat;
                        numberFormat.NumberDecimalSeparator = numberDecimalSeparator;
                    }

                    if (!double.TryParse(fields[2], NumberStyles.Any, numberFormat, out humidity)) return false;
                    if (!double.TryParse(fields[3], NumberStyles.Any, numberFormat, out celsius)) return false;

                    // Out-of-range parts such as month 13 make the DateTime constructor throw; the
                    // catch turns this into false, though humidity and celsius are already parsed
                    // by then.
                    when = new DateTime(year, month, day, hour, minute, second);
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Orders by timestamp only; anything that is not a point compares as equal.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                if (!(obj is RotronicPoint)) return 0;
                return when.CompareTo(((RotronicPoint)obj).when);
            }
        }
    }
}
