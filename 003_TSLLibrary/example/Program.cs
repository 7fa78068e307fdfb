using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TSLLibrary;

namespace TSLExample
{
    // Lists references, instruments and operators from the default connection (TSL_CONNECTION),
    // reads the first of each back by id, then lets the user pick an operator.
    // Argument: the id of the last operator used (preselected in the dialog).
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            int lastOperatorId = args.Length > 0 ? int.Parse(args[0]) : -1;

            List<TSL.REFERENCE> references = new List<TSL.REFERENCE>();
            foreach (TSL.REFERENCE.TYPE type in new[] { TSL.REFERENCE.TYPE.TEMPERATURE, TSL.REFERENCE.TYPE.HUMIDITY, TSL.REFERENCE.TYPE.PRESSURE })
                references.AddRange(TSL.getReference(type));
            Console.WriteLine("References still valid:");
            foreach (TSL.REFERENCE r in references)
                Console.WriteLine("  " + r.Id + " " + r.Type + " to " + r.To.ToString("yyyy-MM-dd") + ": " + r);
            if (references.Count > 0)
            {
                TSL.REFERENCE r = TSL.getReference(references[0].Id);
                Console.WriteLine("Reference " + r.Id + " by id: " + r.Min + " .. " + r.Max + ", certificate " + r.Certificate);
            }

            List<TSL.INSTRUMENT> instruments = TSL.getInstrument(TSL.INSTRUMENT.TYPE.ALL);
            Console.WriteLine("Instruments:");
            foreach (TSL.INSTRUMENT i in instruments)
                Console.WriteLine("  " + i.Id + " " + i.Type + ": " + i);
            if (instruments.Count > 0)
            {
                TSL.INSTRUMENT i = TSL.getInstrument(instruments[0].Id);
                Console.WriteLine("Instrument " + i.Id + " by id: in use from " + i.From.ToString("yyyy-MM-dd"));
            }

            List<TSL.OPERATOR> operators = TSL.getOperator();
            Console.WriteLine("Operators:");
            foreach (TSL.OPERATOR o in operators)
                Console.WriteLine("  " + o.Id + " " + o.Tag + ": " + o.Name);

            TSLOperators dialog = new TSLOperators(operators, lastOperatorId);
            dialog.ShowDialog();
            TSL.OPERATOR chosen = dialog.getSelectedOperator();
            if (chosen == null)
            {
                Console.WriteLine("No operator chosen");
                return;
            }
            chosen = TSL.getOperator(chosen.Id);
            Console.WriteLine("Chosen operator " + chosen.Id + ": " + chosen.Name + " (" + chosen.Tag + ")"
                + (chosen.Signature != null ? ", signature " + chosen.Signature.Width + "x" + chosen.Signature.Height : ", no signature"));
        }
    }
}
