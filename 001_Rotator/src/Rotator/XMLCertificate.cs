/*
 * Holds a calibration certificate as a tree of plain public-field classes: the certificate owns
 * one logger with its sensors, a list of per-channel calibrations (each with its environment,
 * instruments, references and measured points), the E2ROM image and the operator. Save hands the
 * whole tree to XmlSerializer, so every public field becomes an element named exactly as the
 * field, nested in the same order as declared. Renaming or reordering a field therefore changes
 * the written XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace XMLCertificate
{
    /// <summary>
    /// Calibration certificate of a data logger, written as XML by RotatorCertificate.Save
    /// </summary>
    public class XMLCERTIFICATE
    {
        /// <summary>Logger under calibration</summary>
        public class DATALOGGER
        {
            /// <summary>One sensor of the logger</summary>
            public class SENSOR
            {
                public int Number;
                public string Sensor;
                public string Unit;
            }

            public string ProductCode;
            public string Type;
            public string Name;
            public string Serial;
            public string Firmware;
            public List<SENSOR> Sensors;
        }

        /// <summary>Calibration of one channel</summary>
        public class CALIBRATION
        {
            /// <summary>Conditions of the calibration</summary>
            public class ENVIROMENT
            {
                /// <summary>Instrument (bath, chamber) used</summary>
                public class INSTRUMENT
                {
                    public string Type;
                    public string Brand;
                    public string Model;
                    public string Serial;
                }

                /// <summary>Reference standard used</summary>
                public class REFERENCE
                {
                    /// <summary>Certificate of the reference standard</summary>
                    public class CERTIFICATE
                    {
                        public string Issuer;
                        public DateTime Date;
                        public string Serial;
                        public string PDF;
                        public string Id;
                    }

                    public string Type;
                    public string Brand;
                    public string Model;
                    public string Serial;
                    public string ProbeType;
                    public string ProbeSerial;
                    public string ProbeModel;
                    /// <summary>
                    /// Serialized under this exact spelling, as is Enviroment; correcting it would
                    /// change the element names in the file.
                    /// </summary>
                    public double Uncertanity;
                    public string UncertanityUnit;
                    public CERTIFICATE Certificate;
                }

                public List<INSTRUMENT> Instruments;
                public List<REFERENCE> References;
                public string Notes;
            }

            /// <summary>One calibration point</summary>
            public class POINT
            {
                /// <summary>Reading of one channel at the point</summary>
                public class CHANNEL
                {
                    public int Number;
                    public string Unit;
                    public double Reference;
                    public double Read;
                    public double Calibrated;
                    public double Raw;
                }

                /// <summary>
                /// A const is not serialized; it is only a value the Type field can take.
                /// </summary>
                public const string TYPE_MEASURED = "MEASURED";

                public ushort Number;
                public DateTime When;
                public string Type;
                public bool Include;
                public List<CHANNEL> Channels;
            }

            public int ChannelNumber;
            public string Unit;
            public ENVIROMENT Enviroment;
            public List<POINT> Points;

            /// <summary>
            /// Points starts empty so callers can Add points directly. The other lists here and in
            /// the nested classes stay null until set, and XmlSerializer writes no element for a
            /// null field.
            /// </summary>
            public CALIBRATION()
            {
                Points = new List<POINT>();
            }
        }

        /// <summary>Device parameters: the E2ROM image</summary>
        public class PARAMETERS
        {
            /// <summary>
            /// XmlSerializer writes a byte array as one base64 text element.
            /// </summary>
            public byte[] data;
        }

        /// <summary>Operator who made the calibration</summary>
        public class OPERATOR
        {
            public string Id;
            public string Name;
        }

        public string Title;
        public string Type;
        public string Manufacturer;
        public string Executor;
        public string ProgramSource;
        public DateTime CalibrationDate;
        public DateTime CertificateDate;
        /// <summary>Validity in months</summary>
        public ushort Validity;
        public string CertificateID;
        public DATALOGGER Datalogger;
        public List<CALIBRATION> Calibrations;
        public PARAMETERS Parameters;
        public OPERATOR Operator;

        /// <summary>
        /// Parameters is never null after construction, so its element is always written, even when
        /// data is still null.
        /// </summary>
        public XMLCERTIFICATE()
        {
            Parameters = new PARAMETERS();
        }

        /// <summary>Write the certificate to an XML file</summary>
        /// <param name="path">string File Destination </param>
        /// <returns>false when the file could not be written</returns>
        public bool Save( string path )
        {
            try
            {
                // The serializer reflects over this type and every nested type reached through its
                // fields. A type that cannot be serialized throws here, inside the try.
                XmlSerializer xml = new XmlSerializer( typeof( XMLCERTIFICATE ) );
                // Opening the writer on a path creates the file or overwrites an existing one. The
                // using block closes it on both success and exception.
                using ( XmlTextWriter xmlWriter = new XmlTextWriter( path, System.Text.Encoding.UTF8 ) )
                {
                    // Indenting only adds whitespace between elements; it does not change the
                    // data.
                    xmlWriter.Formatting = Formatting.Indented;
                    xml.Serialize( xmlWriter, this );
                }
                return true;
            }
            catch ( Exception ex )
            {
                // Any failure, from building the serializer to writing the file, ends up here.
                // Only the message reaches the console, so the caller sees nothing but false.
                Console.WriteLine( ex.Message );
                return false;
            }
        }
    }
}
