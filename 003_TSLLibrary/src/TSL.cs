/*
 * Reads reference records, operators and instruments from a MySQL database and turns each row into
 * a plain object. Each nested class resets its fields to sentinel defaults in Init, then copies
 * the non-null columns of an IDataReader row and stops silently at the first column that throws.
 * Each static getter opens a connection, runs one SELECT, builds objects from the rows and closes
 * the connection. An overload without a connection string forwards to DefaultConnection. Database
 * errors are swallowed, so callers see null or a short or empty list, never an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using MySql.Data.MySqlClient;
using System.Drawing;

namespace TSLLibrary
{
    public class TSL
    {
        /// <summary>
        /// Used by every overload that takes no connection string. The TSL_CONNECTION environment
        /// variable, read once, replaces the built-in address.
        /// </summary>
        private static readonly string DefaultConnection = Environment.GetEnvironmentVariable("TSL_CONNECTION") ?? "Server=10.0.0.227;Port=3306;Uid=<user>;Pwd=<password>;Database=TSL";

        // ************************************
        #region REFERENCE
        public class REFERENCE
        {
            /// <summary>
            /// Each value is the character code of the letter stored in RTYPE, e.g. TEMPERATURE is
            /// (byte)'T' = 84. The row constructor maps the column by string comparison, not by
            /// this numeric value.
            /// </summary>
            public enum TYPE : byte { NONE = (byte)'N', TEMPERATURE = (byte)'T', HUMIDITY = (byte)'H', PRESSURE = (byte)'P' };

            public int          Id;
            public TYPE         Type;

            public DateTime     From;
            public DateTime     To;

            public string       Brand;
            public string       Description;
            public string       Model;
            public string       Serial;

            public string       Sensor;
            public string       SensorSerial;

            public string       Certificate;

            public double       Min;
            public double       Max;

            public string       PDFLink;
            public string       Note;


            /// <summary>
            /// Sentinel defaults for columns that are null or never read: Id -1, an empty From..To
            /// range (From later than To), empty strings rather than null, and NaN for Min/Max. Any
            /// comparison against an unknown limit is therefore false.
            /// </summary>
            private void Init()
            {
                Id              = -1;
                Type            = TYPE.NONE;

                From            = DateTime.MaxValue;
                To              = DateTime.MinValue;

                Brand           = string.Empty;
                Description     = string.Empty;
                Model           = string.Empty;
                Serial          = string.Empty;

                Sensor          = string.Empty;
                SensorSerial    = string.Empty;

                Certificate     = string.Empty;

                Min             = Double.NaN;
                Max             = Double.NaN;

                PDFLink         = string.Empty;
                Note            = string.Empty;
            }

            public REFERENCE()
            {
                Init();
            }
            /// <summary>
            /// Copies a column only when it is not DBNull, so null columns keep the Init defaults.
            /// The casts need the provider's boxed types to match exactly (int, string, DateTime,
            /// double). A mismatch or a missing column throws, and the empty catch ends the copying
            /// there: earlier fields stay filled and every later field keeps its default.
            /// </summary>
            public REFERENCE(IDataReader row)
            {
                Init();

                try
                {
                    if (!(row["RID"] is DBNull))
                        Id = (int)row["RID"];

                    string type = string.Empty;
                    if (!(row["RTYPE"] is DBNull))
                        type = (string)row["RTYPE"];
                    // Only "T", "H" and "P" are recognised; any other text, including an empty or
                    // null RTYPE, leaves Type as NONE.
                    switch (type)
                    {
                        case "T":
                            Type = TYPE.TEMPERATURE;
                            break;
                        case "H":
                            Type = TYPE.HUMIDITY;
                            break;
                        case "P":
                            Type = TYPE.PRESSURE;
                            break;
                    }

                    if (!(row["RFROM"] is DBNull))
                        From = (DateTime)row["RFROM"];

                    // A null RTO leaves To at DateTime.MinValue, so the typed getReference
                    // overload treats the record as expired.
                    if (!(row["RTO"] is DBNull))
                        To = (DateTime)row["RTO"];

                    if (!(row["RBRAND"] is DBNull))
                        Brand = (string)row["RBRAND"];

                    if (!(row["RDESCRIPTION"] is DBNull))
                        Description = (string)row["RDESCRIPTION"];

                    if (!(row["RMODEL"] is DBNull))
                        Model = (string)row["RMODEL"];

                    if (!(row["RSERIAL"] is DBNull))
                        Serial = (string)row["RSERIAL"];

                    if (!(row["RSENSOR"] is DBNull))
                        Sensor = (string)row["RSENSOR"];

                    if (!(row["RSENSORSERIAL"] is DBNull))
                        SensorSerial = (string)row["RSENSORSERIAL"];

                    if (!(row["RCERTIFICATE"] is DBNull))
                        Certificate = (string)row["RCERTIFICATE"];

                    if (!(row["RMIN"] is DBNull))
                        Min = (double)row["RMIN"];

                    if (!(row["RMAX"] is DBNull))
                        Max = (double)row["RMAX"];

                    if (!(row["RPDFLINK"] is DBNull))
                        PDFLink = (string)row["RPDFLINK"];

                    if (!(row["RNOTE"] is DBNull))
                        Note = (string)row["RNOTE"];
                }
                catch 
                {}                        
            }

            /// <summary>
            /// Joins the identifying fields with single spaces, and empty fields still add their
            /// separator. A record whose only value is a Brand of "X" prints "X" followed by six
            /// spaces.
            /// </summary>
            public override string ToString()
            {
                return
                    Brand + " " + Description + " " + Model + " " + Serial + " " + Sensor + " " + SensorSerial + " " + Certificate;

            }
        }
        //Return a REFERENCE with the input id
        public static REFERENCE getReference(string connection, long id)
        {
            // Stays null when no row has this RID, or when opening, querying or reading fails,
            // because both catch blocks discard the exception.
            REFERENCE reference = null;

            try
            {
                MySqlConnection conn = new MySqlConnection(connection);
                conn.Open();
                try
                {
                    MySqlCommand reading_cmd = new MySqlCommand("SELECT * FROM REFERENCE WHERE RID=@ID", conn);
                    reading_cmd.Parameters.AddWithValue("@ID", id);
                    using (MySqlDataReader row = reading_cmd.ExecuteReader())
                    {
                        // Only the first matching row is read; any further rows with the same RID
                        // are ignored.
                        if (row.HasRows && row.Read())
                        {
                            reference = new REFERENCE(row);
                        }
                        row.Close();
                    }

                }
                catch (Exception)
                {
                }
                // Reached after the inner catch, so the connection is closed whether or not the
                // query succeeded; it is skipped only when Open itself throws.
                conn.Close();
            }
            catch (Exception)
            {
            }
            return reference;
        }
        public static REFERENCE getReference(long id)
        {
            return getReference(DefaultConnection, id);
        }

        //Return an array of REFERENCE of the input type - all instrument are not expired
        public static List<REFERENCE> getReference(string connection, REFERENCE.TYPE type)
        {
            // Returned as is on failure. Rows added before an error partway through reading
            // remain, so a partial list is possible.
            List<REFERENCE> list = new List<REFERENCE>();

            try
            {
                MySqlConnection conn = new MySqlConnection(connection);
                conn.Open();
                try
                {
                    MySqlCommand reading_cmd = new MySqlCommand("SELECT * FROM REFERENCE WHERE RTYPE=@TYPE ORDER BY RSERIAL", conn);
                    // NONE and TEMPERATURE both keep the initial 'T'; only HUMIDITY and PRESSURE
                    // change it. For example, type NONE queries RTYPE='T' and returns temperature
                    // references.
                    Char t = 'T';
                    switch(type)
                    {
                        case REFERENCE.TYPE.HUMIDITY:
                            t = 'H';
                            break;
                        case REFERENCE.TYPE.PRESSURE:
                            t = 'P';
                            break;
                    }

                    reading_cmd.Parameters.AddWithValue("@TYPE", t);
                    using( MySqlDataReader row = reading_cmd.ExecuteReader())
                    {
                        while(row.Read())
                        {
                            REFERENCE reference = new REFERENCE(row);
                            // Keeps only records whose To is now or later. A record whose To was
                            // yesterday is dropped, and so is one whose RTO was null, since Init
                            // left To at DateTime.MinValue. Kept records stay in RSERIAL order.
                            if (reference != null && reference.To >= System.DateTime.Now) list.Add(reference);
                        }
                        row.Close();
                    }
                    
                }
                catch (Exception)
                {
                }
                conn.Close();
            }
            catch (Exception)
            {
            }
            return list;
        }
        /// <summary>
        /// Called without an argument, it returns unexpired temperature references from
        /// DefaultConnection.
        /// </summary>
        public static List<REFERENCE> getReference(REFERENCE.TYPE type = REFERENCE.TYPE.TEMPERATURE)
        {
            return getReference(DefaultConnection, type);
        }
        #endregion

        // ************************************
        #region OPERATOR
        public class OPERATOR
        {
            public int      Id;
            public string   Tag;
            public string   Name;
            public Image    Signature;

            /// <summary>
            /// Signature stays null when no image is stored or when decoding it fails.
            /// </summary>
            private void Init()
            {
                Id          = -1;
                Tag         = string.Empty;
                Name        = string.Empty;
                Signature   = null;
            }
            public OPERATOR()
            {
                Init();
            }
            /// <summary>
            /// Uses the same rule as REFERENCE: non-null columns are copied in order, and the first
            /// exception silently ends the copying.
            /// </summary>
            public OPERATOR(IDataReader row)
            {
                Init();

                try
                {
                    if (!(row["OID"] is DBNull))
                        Id = (int)row["OID"];

                    if (!(row["OTAG"] is DBNull))
                        Tag = (string)row["OTAG"];

                    if (!(row["ONAME"] is DBNull))
                        Name = (string)row["ONAME"];

                    if (!(row["OSIGNATURE"] is DBNull))
                    {
                        // The blob is decoded into an Image. The MemoryStream is left open because
                        // GDI+ needs the source stream for the lifetime of the Image. Bytes that
                        // are not a valid image throw, the catch swallows it, and Id, Tag and
                        // Name, read earlier, are kept.
                        byte[] img = (byte[])row["OSIGNATURE"];
                        Signature = Image.FromStream(new MemoryStream(img));
                    }
                }
                catch
                { }               
            }
            /// <summary>
            /// A ListBox bound without a DisplayMember shows this Name, as in TSLOperators.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
        //Return an array of all defined OPERATOR
        public static List<OPERATOR> getOperator(string connection)
        {
            // Returns the OPERATOR rows in whatever order the server yields them, since the query
            // has no ORDER BY. The list is empty on failure.
            List<OPERATOR> list = new List<OPERATOR>();

            try
            {
                MySqlConnection conn = new MySqlConnection(connection);
                conn.Open();
                try
                {
                    MySqlCommand reading_cmd = new MySqlCommand("SELECT * FROM OPERATOR", conn);
                    using (MySqlDataReader row = reading_cmd.ExecuteReader())
                    {
                        while(row.Read())
                        {
                            OPERATOR operator_ = new OPERATOR(row);
                            if (operator_ != null) list.Add(operator_);
                        }
                        row.Close();
                    }
                }
                catch (Exception)
                {
                }
                conn.Close();
            }
            catch (Exception)
            {
            }
            return list;
        }
        //Return an OPERATOR with the input id
        public static OPERATOR getOperator(string connection, long id)
        {
            // Null when OID has no match or the database call fails; only the first matching row
            // is used.
            OPERATOR operator_ = null;

            try
            {
                MySqlConnection conn = new MySqlConnection(connection);
                conn.Open();
                try
                {
                    MySqlCommand reading_cmd = new MySqlCommand("SELECT * FROM OPERATOR WHERE OID=@ID", conn);
                    reading_cmd.Parameters.AddWithValue("@ID", id);
                    using( MySqlDataReader row = reading_cmd.ExecuteReader())
                    {
                        if (row.HasRows && row.Read())
                        {
                            operator_ = new OPERATOR(row);
                        }
                        row.Close();
                    }
                    
                }
                catch (Exception)
                {
                }
                conn.Close();
            }
            catch (Exception)
            {
            }
            return operator_;
        }
        /// <summary>
        /// These overloads forward to DefaultConnection.
        /// </summary>
        public static OPERATOR getOperator(long id)
        {
            return getOperator(DefaultConnection, id);
        }
        public static List<OPERATOR> getOperator()
        {
            return getOperator(DefaultConnection);
        }
        #endregion

        // ************************************
        #region INSTRUMENT
        public class INSTRUMENT
        {
            /// <summary>
            /// ALL is never read from a row; it only tells the typed getInstrument to skip the
            /// ITYPE filter. As in REFERENCE.TYPE, each value is the code of a letter.
            /// </summary>
            public enum TYPE : byte { NONE = (byte)'N', TEMPERATURE = (byte)'T', CLIMATICCHAMBER = (byte)'C', ALL = (byte)'A' };

            public int      Id;
            public TYPE     Type;

            public DateTime From;

            public string   Brand;
            public string   Description;
            public string   Model;
            public string   Serial;


            /// <summary>
            /// Unlike REFERENCE there is no To field, so instruments carry no expiry and are never
            /// filtered by date.
            /// </summary>
            private void Init()
            {
                Id          = -1;
                Type        = TYPE.NONE;

                From        = DateTime.MaxValue;

                Brand       = string.Empty;
                Description = string.Empty;
                Model       = string.Empty;
                Serial      = string.Empty;
            }

            public INSTRUMENT()
            {
                Init();
            }
            /// <summary>
            /// Copies non-null columns and stops at the first exception, like REFERENCE. ITYPE
            /// values other than "T" and "C" leave Type as NONE.
            /// </summary>
            public INSTRUMENT(IDataReader row)
            {
                Init();

                try
                {
                    if (!(row["IID"] is DBNull))
                        Id = (int)row["IID"];

                    string type = string.Empty;
                    if (!(row["ITYPE"] is DBNull))
                        type = (string)row["ITYPE"];
                    switch (type)
                    {
                        case "T":
                            Type = TYPE.TEMPERATURE;
                            break;
                        case "C":
                            Type = TYPE.CLIMATICCHAMBER;
                            break;
                    }

                    if (!(row["IFROM"] is DBNull))
                        From = (DateTime)row["IFROM"];

                    if (!(row["IBRAND"] is DBNull))
                        Brand = (string)row["IBRAND"];

                    if (!(row["IDESCRIPTION"] is DBNull))
                        Description = (string)row["IDESCRIPTION"];

                    if (!(row["IMODEL"] is DBNull))
                        Model = (string)row["IMODEL"];

                    if (!(row["ISERIAL"] is DBNull))
                        Serial = (string)row["ISERIAL"];
                }
                catch  
                {
                }               
            }
            public override string ToString()
            {
                return Brand + " " + Description + " " + Model + " " + Serial;
            }
        }
        //Return an INSTRUMENT with the input id
        public static INSTRUMENT getInstrument(string connection, long id)
        {
            // Null when IID has no match or any step fails.
            INSTRUMENT instrument = null;

            try
            {
                MySqlConnection conn = new MySqlConnection(connection);
                conn.Open();
                try
                {
                    MySqlCommand reading_cmd = new MySqlCommand("SELECT * FROM INSTRUMENT WHERE IID=@ID ORDER BY ISERIAL", conn);
                    reading_cmd.Parameters.AddWithValue("@ID", id);
                    // The using block disposes the reader, which closes it before conn.Close runs.
                    using (MySqlDataReader row = reading_cmd.ExecuteReader())
                    {
                       
                        if (row.HasRows && row.Read())
                        {
                            instrument = new INSTRUMENT(row);
                        }

                    }
                }
                catch (Exception)
                {
                }
                conn.Close();
            }
            catch (Exception)
            {
            }
            return instrument;
        }
        public static INSTRUMENT getInstrument(long id)
        {
            return getInstrument(DefaultConnection, id);
        }

        //Return an array of INSTRUMENT of the input type
        public static List<INSTRUMENT> getInstrument(string connection, INSTRUMENT.TYPE type)
        {
            List<INSTRUMENT> list = new List<INSTRUMENT>();

            try
            {
                MySqlConnection conn = new MySqlConnection(connection);
                conn.Open();
                try
                {
                    // The unfiltered query serves ALL; any other type replaces it with one
                    // filtered on ITYPE.
                    MySqlCommand reading_cmd = new MySqlCommand("SELECT * FROM INSTRUMENT", conn);
                    if (type != INSTRUMENT.TYPE.ALL)
                    {
                        reading_cmd = new MySqlCommand("SELECT * FROM INSTRUMENT WHERE ITYPE=@TYPE", conn);
                        // NONE and TEMPERATURE both query 'T'; only CLIMATICCHAMBER selects 'C'.
                        // Unlike the reference query, results are neither ordered nor filtered by
                        // date.
                        Char t = 'T';
                        switch (type)
                        {
                            case INSTRUMENT.TYPE.CLIMATICCHAMBER:
                                t = 'C';
                                break;
                        }
                        reading_cmd.Parameters.AddWithValue("@TYPE", t);
                    }
                    using (MySqlDataReader row = reading_cmd.ExecuteReader())
                    {
                        while (row.Read())
                        {
                            INSTRUMENT instrument = new INSTRUMENT(row);
                            if (instrument != null) list.Add(instrument);
                        }
                        row.Close();
                    }                    
                }
                catch (Exception)
                {
                }
                conn.Close();
            }
            catch (Exception)
            {
            }
            return list;
        }
        /// <summary>
        /// Called without an argument, it returns temperature instruments from DefaultConnection;
        /// pass ALL to get every instrument.
        /// </summary>
        public static List<INSTRUMENT> getInstrument(INSTRUMENT.TYPE type = INSTRUMENT.TYPE.TEMPERATURE)
        {
            return getInstrument(DefaultConnection, type);
        }
        #endregion
    }
}
