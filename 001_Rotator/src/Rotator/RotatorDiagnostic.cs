using System;

namespace Rotator
{
    /// <summary>
    /// The diagnostic block of E2ROM: the 8 bytes from offset 244, just below the min/max counts
    /// at 252. RotatorDevice.getDIAGNOSTIC picks the kind from the calibration and
    /// setDIAGNOSTIC writes get() back at the same offset.
    /// </summary>
    public abstract class DIAGNOSTIC
    {
        public const int SIZE = 8;

        protected byte[] block;

        protected DIAGNOSTIC(byte[] e2rom, int offset)
        {
            block = new byte[SIZE];
            // A short E2ROM leaves the missing tail zero.
            int count = Math.Min(SIZE, e2rom.Length - offset);
            if (count > 0)
                Array.Copy(e2rom, offset, block, 0, count);
        }

        /// <summary>
        /// A copy of the block's bytes.
        /// </summary>
        public byte[] get()
        {
            return (byte[])block.Clone();
        }
    }

    /// <summary>
    /// Diagnostic of a PT10K calibration (parallel resistor 0).
    /// </summary>
    public class DIAGNOSTIC_PT10K : DIAGNOSTIC
    {
        public DIAGNOSTIC_PT10K(byte[] e2rom, int offset) : base(e2rom, offset)
        {
        }
    }

    /// <summary>
    /// Diagnostic of an NTC calibration with integer counts.
    /// </summary>
    public class DIAGNOSTIC_NTC : DIAGNOSTIC
    {
        public DIAGNOSTIC_NTC(byte[] e2rom, int offset) : base(e2rom, offset)
        {
        }
    }

    /// <summary>
    /// Diagnostic of an NTC calibration on a float-count model (model bit FLOAT_COUNT).
    /// </summary>
    public class DIAGNOSTIC_NTC_FLOAT : DIAGNOSTIC
    {
        public DIAGNOSTIC_NTC_FLOAT(byte[] e2rom, int offset) : base(e2rom, offset)
        {
        }
    }
}
