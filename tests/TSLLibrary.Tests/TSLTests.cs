/*
 * Tests TSLLibrary's database reads and its operator dialog against a MariaDB reached through
 * TSL_CONNECTION. Helpers insert rows directly with parameterised commands and return the new ids,
 * so each test finds its own rows among those left by earlier runs. The read tests cover
 * references, operators with signature images, instruments, unknown ids, an unreachable server,
 * and rows with unknown codes or null columns. Choose shows TSLOperators modally and presses a
 * button once the dialog is up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using TSLLibrary;
using Xunit;

namespace TSLLibrary.Tests
{
    // Needs the MariaDB that tests/run.sh starts; without TSL_CONNECTION every test stops here,
    // before the library could fall back to its built-in address.
    public class TSLTests
    {
        static readonly string Conn = Environment.GetEnvironmentVariable("TSL_CONNECTION")
            ?? throw new InvalidOperationException("TSL_CONNECTION is not set: run tests/run.sh");

        static int Insert(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(Conn))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }

        /// <summary>
        /// Adds a reference valid from a year ago until to, with no end when to is null, the given
        /// minimum, a maximum of 50 and a fresh GUID as serial.
        /// </summary>
        static int Reference(string type, DateTime? to, double min = 0)
        {
            return Insert("INSERT INTO REFERENCE (RTYPE, RFROM, RTO, RSERIAL, RMIN, RMAX) VALUES (@p0, @p1, @p2, @p3, @p4, 50)",
                type, DateTime.Today.AddYears(-1), to, Guid.NewGuid().ToString(), min);
        }

        static int Instrument(string type)
        {
            // The fixed start date lets the instrument test compare From exactly.
            return Insert("INSERT INTO INSTRUMENT (ITYPE, IFROM, IBRAND) VALUES (@p0, @p1, 'Acme')", type, new DateTime(2024, 3, 1));
        }

        static int Operator(string name, byte[] signature)
        {
            return Insert("INSERT INTO OPERATOR (OTAG, ONAME, OSIGNATURE) VALUES ('T1', @p0, @p1)", name, signature);
        }

        /// <summary>
        /// Encodes an empty bitmap of the given size as PNG, so a test can check that the signature
        /// decodes to that size.
        /// </summary>
        static byte[] Png(int width, int height)
        {
            using (Bitmap b = new Bitmap(width, height))
            using (MemoryStream ms = new MemoryStream())
            {
                b.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        [Fact]
        public void ReferencesById_AndValidOnesByType()
        {
            // Only the first reference should be listed as valid. The others, one ended yesterday,
            // one with no end and one of humidity type, serve as counterexamples.
            DateTime to = DateTime.Today.AddYears(1);
            int valid = Reference("T", to, -20.5);
            int expired = Reference("T", DateTime.Today.AddDays(-1));
            int noEnd = Reference("T", null);
            int humidity = Reference("H", to);

            TSL.REFERENCE r = TSL.getReference(valid);
            // Code "T" reads as TEMPERATURE, and the end date and negative minimum come back as
            // stored.
            Assert.Equal(TSL.REFERENCE.TYPE.TEMPERATURE, r.Type);
            Assert.Equal(to, r.To);
            Assert.Equal(-20.5, r.Min);

            // NONE reads as temperature.
            List<int> ids = TSL.getReference(TSL.REFERENCE.TYPE.NONE).Select(x => x.Id).ToList();
            Assert.Contains(valid, ids);
            Assert.DoesNotContain(expired, ids);
            Assert.DoesNotContain(noEnd, ids);
            Assert.DoesNotContain(humidity, ids);
            // The humidity reference does appear when humidity is asked for.
            Assert.Contains(humidity, TSL.getReference(TSL.REFERENCE.TYPE.HUMIDITY).Select(x => x.Id));
        }

        [Fact]
        public void OperatorsAll_AndById_WithSignature()
        {
            int signed = Operator("Anna Bianchi", Png(40, 12));
            int unsigned = Operator("Carlo Rossi", null);

            List<int> ids = TSL.getOperator().Select(x => x.Id).ToList();
            Assert.Contains(signed, ids);
            Assert.Contains(unsigned, ids);

            TSL.OPERATOR o = TSL.getOperator(signed);
            Assert.Equal("Anna Bianchi", o.Name);
            // The PNG stored for this operator decodes back to its 40×12 size.
            Assert.Equal(new Size(40, 12), o.Signature.Size);
            // A null signature column gives a null image rather than an error.
            Assert.Null(TSL.getOperator(unsigned).Signature);
        }

        [Fact]
        public void InstrumentsById_AndByType_AllDropsTheFilter()
        {
            int bath = Instrument("T");
            int chamber = Instrument("C");

            TSL.INSTRUMENT i = TSL.getInstrument(chamber);
            // Code "C" reads as CLIMATICCHAMBER.
            Assert.Equal(TSL.INSTRUMENT.TYPE.CLIMATICCHAMBER, i.Type);
            Assert.Equal(new DateTime(2024, 3, 1), i.From);

            List<int> chambers = TSL.getInstrument(TSL.INSTRUMENT.TYPE.CLIMATICCHAMBER).Select(x => x.Id).ToList();
            Assert.Contains(chamber, chambers);
            Assert.DoesNotContain(bath, chambers);
            // ALL removes the type filter, so both codes are listed.
            List<int> all = TSL.getInstrument(TSL.INSTRUMENT.TYPE.ALL).Select(x => x.Id).ToList();
            Assert.Contains(chamber, all);
            Assert.Contains(bath, all);
        }

        // Shows the dialog, presses one of its buttons once it is up, and returns the operator
        // the control showed then and the dialog's answer.
        static Tuple<string, TSL.OPERATOR> Choose(List<TSL.OPERATOR> operators, int lastOperatorId, string button)
        {
            // The using block disposes the dialog only after its selection has been read.
            using (TSLOperators dialog = new TSLOperators(operators, lastOperatorId))
            {
                string shown = null;
                // Shown fires once the dialog is visible. Reading lName then captures what the
                // control preselected, and pressing the named button lets ShowDialog return.
                dialog.Shown += (s, e) =>
                {
                    shown = dialog.Controls["ucTSLOperator1"].Controls["lName"].Text;
                    ((Button)dialog.Controls[button]).PerformClick();
                };
                dialog.ShowDialog();
                return Tuple.Create(shown, dialog.getSelectedOperator());
            }
        }

        [Fact]
        public void OperatorDialog_PreselectsTheLastOne_OkReturnsIt_CancelReturnsNull()
        {
            TSL.OPERATOR a = new TSL.OPERATOR { Id = 7, Name = "Anna" };
            TSL.OPERATOR b = new TSL.OPERATOR { Id = 9, Name = "Bruno" };

            Tuple<string, TSL.OPERATOR> ok = Choose(new List<TSL.OPERATOR> { a, b }, 9, "bOk");
            Assert.Equal("Bruno", ok.Item1);
            // Assert.Same checks that the list's own instance comes back, not an equal copy.
            Assert.Same(b, ok.Item2);
            // Cancel on the same list yields no operator.
            Assert.Null(Choose(new List<TSL.OPERATOR> { a, b }, 9, "bCancel").Item2);
            // The only operator is preselected whatever the last id.
            Assert.Same(a, Choose(new List<TSL.OPERATOR> { a }, 9, "bOk").Item2);
        }

        [Fact]
        public void UnknownIdsAndAnUnreachableServer_GiveNullOrEmpty()
        {
            // These overloads take the connection string explicitly; id −1 matches no row and
            // gives null.
            Assert.Null(TSL.getReference(Conn, -1));
            Assert.Null(TSL.getOperator(Conn, -1));
            Assert.Null(TSL.getInstrument(Conn, -1));

            // Nothing listens on port 1, and the two-second Connect Timeout keeps the failed
            // attempts short. Single lookups then give null and lists come back empty instead of
            // throwing.
            string closed = "Server=127.0.0.1;Port=1;Uid=tsl;Pwd=tsl;Database=TSL;Connect Timeout=2";
            Assert.Null(TSL.getReference(closed, 1));
            Assert.Empty(TSL.getReference(closed, TSL.REFERENCE.TYPE.TEMPERATURE));
            Assert.Empty(TSL.getOperator(closed));
            Assert.Empty(TSL.getInstrument(closed, TSL.INSTRUMENT.TYPE.ALL));
        }

        [Fact]
        public void UnknownCodesAndNullsKeepTheDefaults_AnUnreadableSignatureOnlyItself()
        {
            // Only RTYPE is set. The unknown code maps to NONE, the null start to
            // DateTime.MaxValue, the null minimum to NaN and the null brand to an empty string.
            TSL.REFERENCE r = TSL.getReference(Insert("INSERT INTO REFERENCE (RTYPE) VALUES ('X')"));
            Assert.Equal(TSL.REFERENCE.TYPE.NONE, r.Type);
            Assert.Equal(DateTime.MaxValue, r.From);
            Assert.True(double.IsNaN(r.Min));
            Assert.Equal(string.Empty, r.Brand);
            Assert.Equal(TSL.INSTRUMENT.TYPE.NONE, TSL.getInstrument(Instrument("X")).Type);

            // Three bytes are no image, so only the signature is dropped; the name is still read.
            TSL.OPERATOR o = TSL.getOperator(Operator("Dario", new byte[] { 1, 2, 3 }));
            Assert.Equal("Dario", o.Name);
            Assert.Null(o.Signature);
        }
    }
}
