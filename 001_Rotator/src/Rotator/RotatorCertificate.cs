/*
 * Holds one calibration certificate for a device: its identification fields and its lists of
 * temperature and pressure (or humidity) calibration points, which it writes to and reads from
 * disk. Save first writes the whole object as an XML record named from the zero-padded serial and
 * the calibration time stamp. If the first pressure point has a real reference value, Save then
 * maps the same data into an XMLCERTIFICATE with two sensors and two calibrations and writes it
 * under an HD or PD subfolder. isHumyDisk, taken from the low bits of Model, chooses between the
 * humidity and pressure layouts. Load reads one record back, and Last finds the newest record for
 * a serial among the files that Save names.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace Rotator
{
    /// <summary>
    /// class to generate and manage a pressure disk calibration certificate
    /// </summary>
    public class RotatorCertificate
    {
        /// <summary>Temperature Calibration Point Data</summary>
        public class TemperaturePoint
        {
            /// <summary>Measure time stamp</summary>
            public DateTime When;

            /// <summary>Reference temperature [°C]</summary>
            public double Temperature;

            /// <summary>Sensor Counts</summary>
            public double Counts;

            /// <summary>Measured temperature using polynomial Calibration Curve [°C]</summary>
            public double Measured;

            /// <summary>Calibrated temperature using polynomial Calibration Curve [°C] - incorporate Error </summary>
            public double Calibrated;

            /// <summary>Temperature error - to be added to measured temperature [°C]</summary>
            public double Error;

            /// <summary>Create a new empty calibration point</summary>
            public TemperaturePoint()
            {
                // An empty point marks every value as unset with MinValue or NaN, except Counts,
                // which starts at 0. XmlSerializer also uses this constructor when it rebuilds a
                // point, so any element missing from a file keeps these markers.
                When = DateTime.MinValue;
                Temperature = double.NaN;
                Counts = 0;
                Measured = double.NaN;
                Calibrated = double.NaN;
                Error = double.NaN;
            }

            /// <summary>Creates new instance based on measured values</summary>
            public TemperaturePoint( DateTime When, double Temperature, double Counts )
            {
                this.When = When;
                this.Temperature = Temperature;
                this.Counts = Counts;
                // Measured and Calibrated start as NaN until the calibration curve is applied.
                // Error is not assigned here.
                Measured = double.NaN;
                Calibrated = double.NaN;
            }

            /// <summary>Creates new instance based on measured values</summary>
            public TemperaturePoint( DateTime When, double Temperature, double Counts, double Measured )
            {
                this.When = When;
                this.Temperature = Temperature;
                this.Counts = Counts;
                // The curve reading is known here, but Calibrated stays NaN until the error
                // correction is worked out.
                this.Measured = Measured;
                Calibrated = double.NaN;
            }
        };

        /// <summary>Pressure Calibration Point Data</summary>
        public class PressurePoint
        {
            /// <summary>Measure time stamp</summary>
            public DateTime When;

            /// <summary>Reference temperature [°C]</summary>
            public double Temperature;

            /// <summary>Reference pressure [kPa]</summary>
            public double Pressure;

            /// <summary>Pressure Sensor Counts</summary>
            public ushort Counts;

            /// <summary>Measured pressure using polynomial Calibration Curve [kPa]</summary>
            public double Measured;

            /// <summary>Calibrated pressure using polynomial Calibration Curve [kPa] - incorporate Error </summary>
            public double Calibrated;

            /// <summary>Pressure error - to be added to measured pressure [kPa]</summary>
            public double Error;

            /// <summary>Create a new empty calibration point</summary>
            public PressurePoint()
            {
                // These are the same unset markers as an empty TemperaturePoint, with Pressure
                // added.
                When = DateTime.MinValue;
                Temperature = double.NaN;
                Pressure = double.NaN;
                Counts = 0;
                Measured = double.NaN;
                Calibrated = double.NaN;
                Error = double.NaN;
            }

            /// <summary>Creates new instance based on measured values</summary>
            public PressurePoint( double Temperature, double Pressure, ushort Counts )
            {
                // The time stamp is taken at construction, unlike TemperaturePoint, whose caller
                // passes it in. A point created late therefore carries the later time.
                When = DateTime.Now;
                this.Temperature = Temperature;
                this.Pressure = Pressure;
                this.Counts = Counts;
                Measured = double.NaN;
                Calibrated = double.NaN;
            }

            /// <summary>Creates new instance based on measured values</summary>
            public PressurePoint( double Temperature, double Pressure, ushort Counts, double Measured )
            {
                When = DateTime.Now;
                this.Temperature = Temperature;
                this.Pressure = Pressure;
                this.Counts = Counts;
                // Only the curve reading is stored here. Calibrated stays NaN until the error is
                // applied.
                this.Measured = Measured;
                Calibrated = double.NaN;
            }
        };

        /// <summary>string Instrument (Pressure Disk)  </summary>
        public string Instrument;
        /// <summary>string Manufacturer  </summary>
        public string Manufacturer;
        /// <summary>unsigned short Model  </summary>
        public ushort Model;
        /// <summary>unsigned int Serial Number  </summary>
        public uint SerialNumber;
        /// <summary>DateTime Calibration Date </summary>
        public DateTime CalibrationDate;
        /// <summary>DateTime Calibration Validity </summary>
        public DateTime Validity;

        /// <summary>string temperature system name and version</summary>
        public string TemperatureSystem;
        /// <summary>string temperature reference probe traceability</summary>
        public string TemperatureReference;
        /// <summary>string temperature SIT Laboratory sensor reference</summary>
        public string TemperatureSIT;
        /// <summary>double temperature uncertainty [°C]</summary>
        public double TemperatureUncertainty;

        /// <summary>string pressure system name and version</summary>
        public string PressureSystem;
        /// <summary>string pressure reference probe traceability</summary>
        public string PressureReference;
        /// <summary>string pressure SIT Laboratory sensor reference</summary>
        public string PressureSIT;
        /// <summary>double pressure uncertainty [hPa]</summary>
        public double PressureUncertainty;

        /// <summary>string certificate technician</summary>
        public string Technician;

        /// <summary>List of temperature calibration points </summary>
        public List<RotatorCertificate.TemperaturePoint> TemperaturePoints;

        /// <summary>List of pressure calibration points </summary>
        public List<RotatorCertificate.PressurePoint> PressurePoints;

        /// <summary>
        /// Gets a Certificate ID based on serial number and date
        /// </summary>
        public string CertificateNumber
        {
            get
            {
                // The code is a two-digit year, a month letter and a two-digit day. For example, a
                // year ending in 7, month 10 and day 3 gives "07M03".
                string dateCode = (CalibrationDate.Year % 100).ToString( "00" );   // anno

                // The month letters skip I, J, K and O, so month 9 maps to L rather than I.
                switch ( CalibrationDate.Month )                // mese
                {
                    case 1: dateCode += "A"; break;
                    case 2: dateCode += "B"; break;
                    case 3: dateCode += "C"; break;
                    case 4: dateCode += "D"; break;
                    case 5: dateCode += "E"; break;
                    case 6: dateCode += "F"; break;
                    case 7: dateCode += "G"; break;
                    case 8: dateCode += "H"; break;
                    case 9: dateCode += "L"; break;
                    case 10: dateCode += "M"; break;
                    case 11: dateCode += "N"; break;
                    case 12: dateCode += "P"; break;
                    default: dateCode += "Q"; break;
                }

                // Day is zero-padded, so day 3 adds "03" and the date part is always five
                // characters.
                dateCode += CalibrationDate.Day.ToString( "00" ); //giorno

                string serial = string.Empty;
                // Only the last four digits of the serial are used. Serial 123456 gives "3456", so
                // the full number reads "3456/07M03".
                string sSN = SerialNumber.ToString();
                // A serial with fewer than four digits, including the default 0, leaves serial
                // empty, and the result starts with "/".
                if ( sSN.Length >= 4 )
                    serial = sSN.Substring( sSN.Length - 4 );

                // This property is get-only, so XmlSerializer leaves it out of the saved record
                // and it is always recomputed from SerialNumber and CalibrationDate.
                return serial + "/" + dateCode;
            }
        }

        /// <summary>helper initialization function</summary>
        private void Init()
        {
            // These are the shared defaults for both constructors. XmlSerializer also builds
            // objects through the parameterless constructor, so a loaded certificate starts from
            // these values and the file only overrides the fields it contains.
            Instrument = "Pressure Disk";
            Manufacturer = "Examplesoft";
            Model = RotatorDevice.MODEL_Rotator;
            SerialNumber = 0;
            CalibrationDate = DateTime.MinValue;
            Validity = DateTime.MinValue;
            TemperatureSystem = "";
            TemperatureReference = "";
            TemperatureSIT = "";
            // The default temperature uncertainty is 0.2 °C.
            TemperatureUncertainty = 0.2;
            PressureSystem = "";
            PressureReference = "";
            PressureSIT = "";
            // The default pressure uncertainty is 10 hPa. Save scales it when it writes a pressure
            // certificate.
            PressureUncertainty = 10;
            Technician = "";
            // The point lists are created here so Save can loop over them without a null check,
            // even on a certificate that has no points.
            TemperaturePoints = new List<TemperaturePoint>();
            PressurePoints = new List<PressurePoint>();
        }

        /// <summary>Create an empty Certificate</summary>
        public RotatorCertificate()
        {
            Init();
        }


        /// <summary>Create Certificate for specific serial number</summary>
        /// <param name="SerialNumber">unsigned int Serial Number </param>
        public RotatorCertificate( uint SerialNumber )
        {
            // Init runs first, so the serial given here replaces the default of 0.
            Init();
            this.SerialNumber = SerialNumber;
        }

        #region HELPER
        public bool isHumyDisk
        {
            get
            {
                // Only the low four bits of Model are compared, so any higher bits set in Model do
                // not change the result.
                return ( ( Model & 15 ) == RotatorDevice.MODEL_HUMYDISK );
            }
        }
        /// <summary>
        /// Gets a Calibration Certificate ID based on instrument serial number and date
        /// </summary>
        public string getCertificateNumber( string id, DateTime date )
        {
            // This builds the same year, month letter and day code as CertificateNumber, but from
            // the date that is passed in.
            string dateCode = ( date.Year % 100 ).ToString( "00" );   // anno

            switch ( date.Month )                // mese
            {
                case 1: dateCode += "A"; break;
                case 2: dateCode += "B"; break;
                case 3: dateCode += "C"; break;
                case 4: dateCode += "D"; break;
                case 5: dateCode += "E"; break;
                case 6: dateCode += "F"; break;
                case 7: dateCode += "G"; break;
                case 8: dateCode += "H"; break;
                case 9: dateCode += "L"; break;
                case 10: dateCode += "M"; break;
                case 11: dateCode += "N"; break;
                case 12: dateCode += "P"; break;
                default: dateCode += "Q"; break;
            }

            dateCode += date.Day.ToString( "00" ); //giorno

            string serial = string.Empty;

            // id is any string, here the serial's decimal text. Fewer than four characters leaves
            // the serial part empty. A null id throws.
            if ( id.Length >= 4 )
                serial = id.Substring( id.Length - 4 );

            // The separator is "-", not the "/" used by CertificateNumber, so the result can be
            // used inside a file name. For example, "123456" and the code "07M03" give
            // "3456-07M03".
            return serial + "-" + dateCode;
        }
        #endregion

        /// <summary>
        /// Decides whether a pressure point counts as included in the certificate, based on the
        /// product code (case-insensitive), the point's zero-based position p, its temperature v1
        /// and its pressure v2. Any product code not listed here includes every point.
        /// </summary>
        private bool Include( string code, int p, double v1, double v2 )
        {
            switch ( code.ToUpper() )
            {
                case "TS13PRD0":
                    {
                        // For these two codes, position alone decides: only the first four points
                        // (p = 0 to 3) are included.
                        if ( p < 4 )
                            return true;
                        else return false;
                    }
                case "TS13PRDV":
                    {
                        if ( p < 4 )
                            return true;
                        else return false;
                    }
                case "TS13PRD":
                    {
                        // For this code, a point is included only if it falls inside one of five
                        // fixed windows: temperature within 5 of the target and pressure within
                        // 1000 of the target. For example, v1 = 48 and v2 = 5600 matches the first
                        // window.
                        if ( Math.Abs( v1 - 50 ) < 5 && Math.Abs( v2 - 5000 ) < 1000 )
                            return true;
                        if ( Math.Abs( v1 - 30 ) < 5 && Math.Abs( v2 - 100000 ) < 1000 )
                            return true;
                        if ( Math.Abs( v1 - 110 ) < 5 && Math.Abs( v2 - 200000 ) < 1000 )
                            return true;
                        if ( Math.Abs( v1 - 130 ) < 5 && Math.Abs( v2 - 300000 ) < 1000 )
                            return true;
                        // This window shares its temperature target with the one above and differs
                        // only in pressure, so two points near 130 can both be included.
                        if ( Math.Abs( v1 - 130 ) < 5 && Math.Abs( v2 - 400000 ) < 1000 )
                            return true;

                        return false;
                    }
                case "TS17RHT80":
                case "TS17RHT80XL":
                case "TS17RHT125":
                case "TS17RHT125XL":
                    {
                        // For these four codes, v1 must be within 5 of 30 and v2 within 5 of 30,
                        // 50 or 70. A point at 30/60 falls outside all three windows and is
                        // excluded.
                        if ( Math.Abs( v1 - 30 ) < 5 && Math.Abs( v2 - 30 ) < 5 )
                            return true;
                        if ( Math.Abs( v1 - 30 ) < 5 && Math.Abs( v2 - 50 ) < 5 )
                            return true;
                        if ( Math.Abs( v1 - 30 ) < 5 && Math.Abs( v2 - 70 ) < 5 )
                            return true;

                        return false;
                    }
                default:
                    {
                        return true;
                    }
            }
        }


        /// <summary>Save Certificate to XML file</summary>
        /// <param name="Path">string File Destination </param>
        public void Save( string Path, string XMLCertificatePath, string productCode, string productDescription, RotatorDevice PDD = null, TSLLibrary.TSL.INSTRUMENT c1instrument = null, TSLLibrary.TSL.REFERENCE c1reference = null, TSLLibrary.TSL.INSTRUMENT c2instrument = null, TSLLibrary.TSL.REFERENCE c2reference = null, TSLLibrary.TSL.OPERATOR TSLOperator = null )
        {
            // A failure writing the XML record is written to the console and thrown to the
            // caller, and no certificate is built.
            try
            {
                // XmlSerializer writes every public field of this class, including both point
                // lists. The get-only properties CertificateNumber and isHumyDisk are not written.
                XmlSerializer xml = new XmlSerializer( typeof( RotatorCertificate ) );

                string fileName = Path;

                // A separator is added only when Path lacks one, so "dir" and "dir\" lead to the
                // same file.
                if ( !fileName.EndsWith( System.IO.Path.DirectorySeparatorChar.ToString() ) )
                    fileName += System.IO.Path.DirectorySeparatorChar;

                // For example, serial 1234 gives "0000001234-" followed by the 14-digit
                // calibration time stamp and ".CAL.xml". Last searches for this exact pattern, so
                // the two must stay in step.
                fileName += SerialNumber.ToString( "0000000000" ) + "-" + CalibrationDate.ToString( "yyyyMMddHHmmss" ) + ".CAL.xml";

                // An existing file with the same name is overwritten. The using block disposes the
                // writer, which closes the file before anything else runs.
                using ( XmlTextWriter xmlWriter = new XmlTextWriter( fileName, System.Text.Encoding.UTF8 ) )
                {
                    xml.Serialize( xmlWriter, this );
                }
            }
            catch ( Exception ex )
            {
                Console.WriteLine( ex.Message );
                // A bare throw rethrows the same exception after it is logged, keeping its
                // original stack trace.
                throw;
            }

            // If there are no pressure points, or the first one has a NaN or zero reference
            // pressure, only the XML record above is written and no XMLCERTIFICATE is produced.
            if ( PressurePoints == null || PressurePoints.Count == 0 || double.IsNaN( PressurePoints[ 0 ].Pressure ) || PressurePoints[ 0 ].Pressure == 0 )
                return;


            XMLCertificate.XMLCERTIFICATE x = new XMLCertificate.XMLCERTIFICATE();

            x.Title = "TECNOCERTIFICATE";

            if ( isHumyDisk )
            {
                x.Type = "TEMPERATURE_HUMIDITY";
            }
            else
            {
                x.Type = "TEMPERATURE_PRESSURE";
            }

            x.Manufacturer = "Examplesoft s.r.l.";
            x.Executor = "Examplesoft s.r.l.";
            x.ProgramSource = "HPD";
            // When a device object is passed in, its stored calibration date is used instead of
            // this certificate's CalibrationDate.
            x.CalibrationDate = PDD == null ? CalibrationDate : PDD.E2Calibration;
            x.CertificateDate = DateTime.Now;
            // Validity is stored in whole 30-day months, with the fraction truncated by the cast.
            // For example, 365 days gives 12.17, which becomes 12. If both dates are still
            // MinValue, the result is 0.
            x.Validity = (ushort)( ( Validity - CalibrationDate ).TotalDays / 30.0 );


            if ( isHumyDisk )
            {
                // The ID uses the current date, not the calibration date, so saving the same
                // certificate on a different day gives a different ID and a different file name.
                x.CertificateID = "HD-" + getCertificateNumber( SerialNumber.ToString(), DateTime.Now );
            }
            else
            {
                x.CertificateID = "PD-" + getCertificateNumber( SerialNumber.ToString(), DateTime.Now );
            }

            x.Datalogger = new XMLCertificate.XMLCERTIFICATE.DATALOGGER();

            x.Datalogger.ProductCode = productCode;
            x.Datalogger.Type = productDescription;
            // The device name is looked up from the type decoded from the device's own serial
            // field, not from this certificate's SerialNumber.
            x.Datalogger.Name = PDD == null ? string.Empty : PDD.Name( PDD.TypeFromSerial( PDD.serial ) );
            x.Datalogger.Serial = SerialNumber.ToString( "0000000000" );
            x.Datalogger.Firmware = PDD == null ? string.Empty : PDD.Version;
		
            x.Datalogger.Sensors = new List<XMLCertificate.XMLCERTIFICATE.DATALOGGER.SENSOR>();
            // The sensors are added in order and then addressed by index: index 0 is temperature
            // and index 1 is pressure or humidity. Changing the order of the Add calls would mix
            // up their fields.
            x.Datalogger.Sensors.Add( new XMLCertificate.XMLCERTIFICATE.DATALOGGER.SENSOR() );
            x.Datalogger.Sensors[ 0 ].Number = 1;
            if ( isHumyDisk )
            {
                x.Datalogger.Sensors[ 0 ].Sensor = "Digital";
            }
            else
            {
                // For a pressure disk, the temperature sensor type comes from the serial number.
                // Any value other than PT or TC is written as NTC.
                switch ( RotatorDevice.sensorFromSerial( SerialNumber ) )
                {
                    case RotatorDevice.SENSOR.PT: x.Datalogger.Sensors[ 0 ].Sensor = "PT"; break;
                    case RotatorDevice.SENSOR.TC: x.Datalogger.Sensors[ 0 ].Sensor = "TC"; break;
                    default: x.Datalogger.Sensors[ 0 ].Sensor = "NTC"; break;
                }
            }
            x.Datalogger.Sensors[ 0 ].Unit = "TEMPERATURE";

            x.Datalogger.Sensors.Add( new XMLCertificate.XMLCERTIFICATE.DATALOGGER.SENSOR() );
            x.Datalogger.Sensors[ 1 ].Number = 2;
            if ( isHumyDisk )
            {
                x.Datalogger.Sensors[ 1 ].Sensor = "DIGITAL";
                x.Datalogger.Sensors[ 1 ].Unit = "HUMIDITY";
            }
            else
            {
                x.Datalogger.Sensors[ 1 ].Sensor = "ANALOG";
                x.Datalogger.Sensors[ 1 ].Unit = "PRESSURE";
            }

            // ******************************* TEMPERATURE

            x.Calibrations = new List<XMLCertificate.XMLCERTIFICATE.CALIBRATION>();
            // Calibration 0 describes the temperature channel, and the pressure or humidity block
            // below is expected at index 1.
            x.Calibrations.Add( new XMLCertificate.XMLCERTIFICATE.CALIBRATION() );
            x.Calibrations[ 0 ].ChannelNumber = 1;
            x.Calibrations[ 0 ].Unit = "TEMPERATURE";

            x.Calibrations[ 0 ].Enviroment = new XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT();
            x.Calibrations[ 0 ].Enviroment.Instruments = new List<XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.INSTRUMENT>();
            x.Calibrations[ 0 ].Enviroment.Instruments.Add( new XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.INSTRUMENT() );
            // instrument
            if ( c1instrument != null )
            {
                x.Calibrations[ 0 ].Enviroment.Instruments[ 0 ].Type = c1instrument.Description;
                x.Calibrations[ 0 ].Enviroment.Instruments[ 0 ].Brand = c1instrument.Brand;
                x.Calibrations[ 0 ].Enviroment.Instruments[ 0 ].Model = c1instrument.Model;
                x.Calibrations[ 0 ].Enviroment.Instruments[ 0 ].Serial = c1instrument.Serial;
            }

            x.Calibrations[ 0 ].Enviroment.References = new List<XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.REFERENCE>();
            x.Calibrations[ 0 ].Enviroment.References.Add( new XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.REFERENCE() );

            // reference
            if ( c1reference != null )
            {
                x.Calibrations[ 0 ].Enviroment.References[ 0 ].Type = c1reference.Description;
                x.Calibrations[ 0 ].Enviroment.References[ 0 ].Brand = c1reference.Brand;
                x.Calibrations[ 0 ].Enviroment.References[ 0 ].Model = c1reference.Model;
                x.Calibrations[ 0 ].Enviroment.References[ 0 ].Serial = c1reference.Serial;
                x.Calibrations[ 0 ].Enviroment.References[ 0 ].ProbeType = c1reference.Sensor;
                x.Calibrations[ 0 ].Enviroment.References[ 0 ].ProbeSerial = c1reference.SensorSerial;
                x.Calibrations[ 0 ].Enviroment.References[ 0 ].ProbeModel = string.Empty;
            }

            // The uncertainty and its unit are written even when no reference object is given.
            x.Calibrations[ 0 ].Enviroment.References[ 0 ].Uncertanity = TemperatureUncertainty;
            x.Calibrations[ 0 ].Enviroment.References[ 0 ].UncertanityUnit = "TEMPERATURE";

            x.Calibrations[ 0 ].Enviroment.References[ 0 ].Certificate = new XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.REFERENCE.CERTIFICATE();
            x.Calibrations[ 0 ].Enviroment.References[ 0 ].Certificate.Issuer = string.Empty;
            // MinValue and empty strings stand for a reference that was not given. Serial and Id
            // both carry the reference's Certificate value.
            x.Calibrations[ 0 ].Enviroment.References[ 0 ].Certificate.Date = c1reference == null ? DateTime.MinValue : c1reference.From;
            x.Calibrations[ 0 ].Enviroment.References[ 0 ].Certificate.Serial = c1reference == null ? string.Empty : c1reference.Certificate;
            x.Calibrations[ 0 ].Enviroment.References[ 0 ].Certificate.PDF = string.Empty;
            x.Calibrations[ 0 ].Enviroment.References[ 0 ].Certificate.Id = c1reference == null ? string.Empty : c1reference.Certificate;

            // ii numbers the points from 0 and is shared by both point loops. It is reset before
            // the pressure points.
            ushort ii = 0;

            foreach ( TemperaturePoint p in TemperaturePoints )
            {
                XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT ccp = new XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT();

                ccp.Number = ii++;
                ccp.When = p.When;
                ccp.Type = XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT.TYPE_MEASURED;
                // Every temperature point gets the same Include value. It is true only for product
                // code TS13PRD (case-insensitive) or a humidity disk, and Include() is not
                // consulted here.
                ccp.Include = productCode.ToUpper().Equals( "TS13PRD" ) || isHumyDisk;
                ccp.Channels = new List<XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT.CHANNEL>();

                ccp.Channels.Add( new XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT.CHANNEL() );
                ccp.Channels[ 0 ].Number = 1;
                ccp.Channels[ 0 ].Unit = "TEMPERATURE";
                ccp.Channels[ 0 ].Reference = p.Temperature;
                ccp.Channels[ 0 ].Read = p.Measured;
                ccp.Channels[ 0 ].Calibrated = p.Calibrated;
                ccp.Channels[ 0 ].Raw = p.Counts;

                x.Calibrations[ 0 ].Points.Add( ccp );
            }

            // ******************************* PRESSURE

            x.Calibrations.Add( new XMLCertificate.XMLCERTIFICATE.CALIBRATION() );
            // Channel 2 carries humidity on a humidity disk and pressure otherwise, and its
            // sensor, unit and points follow the same switch.
            x.Calibrations[ 1 ].ChannelNumber = 2;

            if ( isHumyDisk )
                x.Calibrations[ 1 ].Unit = "HUMIDITY";
            else
                x.Calibrations[ 1 ].Unit = "PRESSURE";

            x.Calibrations[ 1 ].Enviroment = new XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT();
            x.Calibrations[ 1 ].Enviroment.Instruments = new List<XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.INSTRUMENT>();
            x.Calibrations[ 1 ].Enviroment.Instruments.Add( new XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.INSTRUMENT() );
            // instrument
            if ( c2instrument != null )
            {
                x.Calibrations[ 1 ].Enviroment.Instruments[ 0 ].Type = c2instrument.Description;
                x.Calibrations[ 1 ].Enviroment.Instruments[ 0 ].Brand = c2instrument.Brand;
                x.Calibrations[ 1 ].Enviroment.Instruments[ 0 ].Model = c2instrument.Model;
                x.Calibrations[ 1 ].Enviroment.Instruments[ 0 ].Serial = c2instrument.Serial;
            }

            x.Calibrations[ 1 ].Enviroment.References = new List<XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.REFERENCE>();
            x.Calibrations[ 1 ].Enviroment.References.Add( new XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.REFERENCE() );

            // reference
            if ( c2reference != null )
            {
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].Type = c2reference.Description;
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].Brand = c2reference.Brand;
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].Model = c2reference.Model;
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].Serial = c2reference.Serial;
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].ProbeType = c2reference.Sensor;
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].ProbeSerial = c2reference.SensorSerial;
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].ProbeModel = string.Empty;
            }

            // Only the humidity branch copies the reference note into the environment notes. A
            // pressure certificate gets no note.
            if ( isHumyDisk )
            {
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].Uncertanity = PressureUncertainty;
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].UncertanityUnit = "HUMIDITY";
                x.Calibrations[ 1 ].Enviroment.Notes = c2reference == null ? string.Empty : c2reference.Note;
            }
            else
            {
                // The pressure uncertainty is scaled by 10000 before it is written. For example,
                // the default 10 is written as 100000.
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].Uncertanity = PressureUncertainty * 10000;
                x.Calibrations[ 1 ].Enviroment.References[ 0 ].UncertanityUnit = "PRESSURE";
            }
            x.Calibrations[ 1 ].Enviroment.References[ 0 ].Certificate = new XMLCertificate.XMLCERTIFICATE.CALIBRATION.ENVIROMENT.REFERENCE.CERTIFICATE();
            x.Calibrations[ 1 ].Enviroment.References[ 0 ].Certificate.Issuer = string.Empty;
            x.Calibrations[ 1 ].Enviroment.References[ 0 ].Certificate.Date = c2reference == null ? DateTime.MinValue : c2reference.From;
            x.Calibrations[ 1 ].Enviroment.References[ 0 ].Certificate.Serial = c2reference == null ? string.Empty : c2reference.Certificate;
            x.Calibrations[ 1 ].Enviroment.References[ 0 ].Certificate.PDF = string.Empty;
            x.Calibrations[ 1 ].Enviroment.References[ 0 ].Certificate.Id = c2reference == null ? string.Empty : c2reference.Certificate;

            #region PRESSURE POINTS
            // Pressure points are numbered from 0 again, separately from the temperature points.
            ii = 0;

            foreach ( PressurePoint p in PressurePoints )
            {
                XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT ccp = new XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT();

                // Include is called before ii is incremented, so it sees the point's zero-based
                // position. The first point is passed 0, which is what the p < 4 test in Include
                // relies on.
                ccp.Include = Include( productCode, ii, p.Temperature, p.Pressure );
                ccp.Number = ii++;
                ccp.When = p.When;
                ccp.Type = XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT.TYPE_MEASURED;
                ccp.Channels = new List<XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT.CHANNEL>();

                ccp.Channels.Add( new XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT.CHANNEL() );
                ccp.Channels[ 0 ].Number = 1;
                ccp.Channels[ 0 ].Unit = "TEMPERATURE";
                ccp.Channels[ 0 ].Reference = p.Temperature;
                // A pressure point records only its reference temperature, so the reading,
                // calibrated and raw values of the temperature channel are written as NaN.
                ccp.Channels[ 0 ].Read = double.NaN;
                ccp.Channels[ 0 ].Calibrated = double.NaN;
                ccp.Channels[ 0 ].Raw = double.NaN;

                ccp.Channels.Add( new XMLCertificate.XMLCERTIFICATE.CALIBRATION.POINT.CHANNEL() );
                ccp.Channels[ 1 ].Number = 2;
                if ( isHumyDisk )
                {
                    ccp.Channels[ 1 ].Unit = "HUMIDITY";
                }
                else
                {
                    ccp.Channels[ 1 ].Unit = "PRESSURE";
                }
                ccp.Channels[ 1 ].Reference = p.Pressure;
                ccp.Channels[ 1 ].Read = p.Measured;
                ccp.Channels[ 1 ].Calibrated = p.Calibrated;
                // The raw count is the ushort sensor count, widened to the channel's raw value.
                ccp.Channels[ 1 ].Raw = p.Counts;

                x.Calibrations[ 1 ].Points.Add( ccp );
            }
            #endregion PRESSURE POINTS

            #region ROM - PARAMETERS - NOTES
            // The device's ROM image is attached only when a device is given. Otherwise the data
            // is null.
            x.Parameters.data = ( PDD == null ? null : PDD.E2ROM );
            #endregion

            x.Operator = new XMLCertificate.XMLCERTIFICATE.OPERATOR();
            x.Operator.Id = TSLOperator == null ? string.Empty : TSLOperator.Tag;
            x.Operator.Name = TSLOperator == null ? string.Empty : TSLOperator.Name;
	
            string fileFinalName = string.Empty;
            string certificateFinalPath = string.Empty;

            if ( isHumyDisk )
            {
                // For example, serial 1234 gives "PD_0000001234_PD-1234-" followed by the date
                // code and ".xml". The name repeats the prefix because it combines the padded
                // serial with the ID.
                fileFinalName = "HD_" + x.Datalogger.Serial + "_" + x.CertificateID + ".xml";
                // The default destination is an HD or PD subfolder of XMLCertificatePath.
                certificateFinalPath = System.IO.Path.Combine( XMLCertificatePath, @"HD" );
            }
            else
            {
                fileFinalName = "PD_" + x.Datalogger.Serial + "_" + x.CertificateID + ".xml";
                certificateFinalPath = System.IO.Path.Combine( XMLCertificatePath, @"PD" );
            }

            // This loop keeps retrying the XMLCERTIFICATE save until it succeeds or the user
            // answers No. Every failure shows the warning again.
            while ( !x.Save( System.IO.Path.Combine( certificateFinalPath, fileFinalName ) ) )
            {
                if ( MessageBox.Show( "WARNING XMLCERTIFICATE SAVE ERROR! CHECK XMLCERTIFICATE PATH. DO YOU WAN TO SELECT A NEW PATH?", "WARNING!", MessageBoxButtons.YesNo, MessageBoxIcon.Error ) == System.Windows.Forms.DialogResult.Yes )
                {
                    FolderBrowserDialog fldBrwsDlg = new FolderBrowserDialog();
                    if ( fldBrwsDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
                    {
                        // A folder picked here replaces the whole destination, without the HD or
                        // PD subfolder. If the dialog is cancelled, the loop retries the previous
                        // path and asks again.
                        certificateFinalPath = fldBrwsDlg.SelectedPath;
                    }
                }
                else
                {
                    // Answering No leaves the loop without writing the XMLCERTIFICATE. The XML
                    // record written earlier is kept, and no exception reaches the caller.
                    break;
                }
            }
        }

        /// <summary>Load Certificate from XML file</summary>
        /// <param name="Filename">string File Source </param>
        public static RotatorCertificate Load( string Filename )
        {
            // This stays null unless deserialization succeeds, so callers get null rather than an
            // exception for a missing or malformed file.
            RotatorCertificate Cert = null;

            try
            {
                XmlSerializer xml = new XmlSerializer( typeof( RotatorCertificate ) );
                using ( XmlTextReader xmlReader = new XmlTextReader( Filename ) )
                {
                    // XmlSerializer builds the object through the parameterless constructor, so
                    // Init defaults apply before the file's elements are read into it.
                    Cert = (RotatorCertificate)xml.Deserialize( xmlReader );
                }
            }
            catch ( Exception ex )
            {
                // The error is only written to the console, and the method goes on to return null.
                Console.WriteLine( ex.Message );
            }

            return Cert;
        }

        /// <summary>Load the most recent Certificate of a serial number from XML files</summary>
        /// <param name="Path">string Folder </param>
        /// <param name="Serial">uint Serial Number </param>
        public static RotatorCertificate Last( string Path, uint Serial )
        {
            try
            {
                string fileName = Path;

                // This adds the separator the same way Save does, so the folder Save wrote to can
                // be passed unchanged.
                if ( !fileName.EndsWith( System.IO.Path.DirectorySeparatorChar.ToString() ) )
                    fileName += System.IO.Path.DirectorySeparatorChar;

                // The filter matches the names Save produces: for example, serial 1234 matches
                // "0000001234*.CAL.xml", whatever the time stamp.
                string filter = Serial.ToString( "0000000000" ) + "*.CAL.xml";

                DateTime When = DateTime.MinValue;
                RotatorCertificate Cert = null;

                // The files are checked in whatever order GetFiles returns them. Only a file with
                // a later write time than every one seen so far is loaded.
                foreach ( string file in Directory.GetFiles( fileName, filter ) )
                {
                    FileInfo info = new FileInfo( file );

                    if ( info.LastWriteTime > When )
                    {
                        // The newest file is loaded even if it cannot be parsed. In that case Load
                        // returns null and Cert stays null unless an even later file loads.
                        Cert = Load( file );
                        When = info.LastWriteTime;
                    }
                }

                return Cert;
            }
            catch ( Exception )
            {
                // A missing or unreadable folder gives null, the same result as finding no
                // matching file.
                return null;
            }
        }


    }
}
