using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Rotator
{
    /// <summary>
    /// Progressbar visualization
    /// </summary>
    public class PDProgress : RotatorProgress
    {
        private ToolStripProgressBar TSPB;
        public PDProgress(ToolStripProgressBar TSPB)
        {
            this.TSPB = TSPB;
        }

        /// <summary>
        /// Start the progress from 0 to total
        /// </summary>
        public void showProgressStart(int total)
        {
            TSPB.Minimum = 0;
            // A negative total throws from the progress bar; call showProgressStop before a new
            // start is not required because Value is reset here.
            TSPB.Maximum = total;
            TSPB.Value = 0;
            TSPB.Visible = true;
        }

        /// <summary>
        /// Stop the progress
        /// </summary>
        public void showProgressStop()
        {
            TSPB.Visible = false;
            TSPB.Value = 0;
        }

        /// <summary>
        /// Visualize the progress
        /// </summary>
        public void showProgress(int value)
        {
            // Values above Maximum are clamped, but negative values are not and make
            // ToolStripProgressBar throw ArgumentOutOfRangeException.
            if (value > TSPB.Maximum)
                value = TSPB.Maximum;
            TSPB.Value = value;
        }

        /// <summary>
        /// Abort the progressbar
        /// </summary>
        public bool abortRequested()
        {
            TSPB.Visible = false;
            TSPB.Value = 0;
            return true;
        }
    }

    /// <summary>
    /// Keep down the rotator settings.
    /// </summary>
    public class RotatorMission
    {
        /// <summary>bir mask to check for mission started flag</summary>
        public const ushort ACQ_FLAG_STARTED = 0x8000;
        /// <summary>bir mask to check for mission stopped flag</summary>
        public const ushort ACQ_FLAG_STOPPED = 0x4000;
        /// <summary>bir mask to check for mission full_memory flag</summary>
        public const ushort ACQ_FLAG_MEMFULL = 0x2000;
        /// <summary>bir mask to check for mission marker flag</summary>
        public const ushort ACQ_FLAG_MARKBIT = 0x0800;
        /// <summary>bir mask to check for mission radio transmission flag</summary>
        public const ushort ACQ_FLAG_RADIO = 0x0400;
        /// <summary>bir mask to check for mission if the rotator works with the radio only</summary>
        public const ushort ACQ_FLAG_ONLY_RADIO = 0x0200;
        /// <summary>bir mask to check for mission if the rotator use the trigger to start the recording</summary>
        public const ushort ACQ_FLAG_START_ABOVE = 0x0100;
        /// <summary>bir mask to check for mission if the rotator use the trigger to stop the recording</summary>
        public const ushort ACQ_FLAG_START_BELOW = 0x0080;

        public uint start;
        public uint period;
        public ushort flags;
        public DateTime epoch;
        public uint time;
        public uint next;
        public ushort averages;
        public ushort averages2;
        public uint stop;

        public ushort checkPeriod;
        public ushort checkTrigger;

        public bool can_trigger;
        public bool can_stop;
        public bool can_start_manually;

        public RotatorMission()
        {
            can_trigger = false;
            can_stop = false;
            can_start_manually = false;
            // UInt32.MaxValue as stop means no stop time is set.
            stop = UInt32.MaxValue;
            // Default averaging counts; averages2 is the second averaging stage.
            averages = 3;
            averages2 = 2;
        }
    }

    /// <summary>
    /// class to manage one value
    /// </summary>
    public class RotatorRead
    {
        public ushort[] value;
        public ushort[] error;
        public RotatorRead()
        {
            // Two slots each for value and error; callers index 0 and 1.
            value = new ushort[2];
            error = new ushort[2];
        }
    }

    /// <summary>
    /// To manage the temperature and pressure
    /// </summary>
    public class RotatorLog
    {
        public DateTime When;
        public double T;
        public double P;
        public ushort TC;
        public ushort PC;
        public RotatorLog()
        {
            // The default time is the local clock at construction, not a device time.
            When = DateTime.Now;
            // NaN marks a temperature or pressure that has not been read, so checks must use
            // double.IsNaN rather than ==.
            T = Double.NaN;
            P = Double.NaN;
            TC = 0;
            PC = 0;
        }

        public RotatorLog(DateTime When, double T, double P, ushort TC, short PC)
        {
            this.When = When;
            this.T = T;
            this.P = P;
            this.TC = TC;
            // The short overload reinterprets the signed bits as unsigned rather than converting
            // the value, so -1 is stored as 65535, not clamped or rejected.
            this.PC = BitConverter.ToUInt16(BitConverter.GetBytes(PC), 0);
        }
        public RotatorLog(DateTime When, double T, double P, ushort TC, ushort PC)
        {
            this.When = When;
            this.T = T;
            this.P = P;
            this.TC = TC;
            this.PC = PC;
        }
    }

    /// <summary>
    /// Accelerometer and Temperature class without date nad Rotations
    /// </summary>
    public class RotatorAccRead
    {
        public double accX;
        public double accY;
        public double accZ;
        public double temp;
        /// <summary>
        /// Zero means the reading is not yet complete.
        /// </summary>
        public byte done;
        public RotatorAccRead()
        {
            accX = 0;
            accY = 0;
            accZ = 0;
            temp = 0;
            done = 0;
        }
    }

    /// <summary>
    /// Acceleroeter and temperature
    /// </summary>
    public class RotatorAcc
    {
        public DateTime When;
        public double Rotations;
        public double accX;
        public double accY;
        public double accZ;
        public double temp;
        public RotatorAcc(DateTime When, double Rotations, double accX, double accY, double accZ, double temp)
        {
            this.When = When;
            this.Rotations = Rotations;
            this.accX = accX;
            this.accY = accY;
            this.accZ = accZ;
            this.temp = temp;
        }
    }

    /// <summary>
    /// Statistic class
    /// </summary>
    public class RotatorStat : IComparable
    {
        public DateTime FirstOn;
        public DateTime LastOn;
        public DateTime MidOn;
        public int LogCount;

        public double MinT;
        public double AvgT;
        public double MaxT;

        public double MinP;
        public double AvgP;
        public double MaxP;

        public double MinTT;
        public double AvgTT;
        public double MaxTT;

        public float MinTCount;
        public float AvgTCount;
        public float MaxTCount;

        public float MinPCount;
        public float AvgPCount;
        public float MaxPCount;

        /// <summary>
        /// Constructor
        /// </summary>
        public RotatorStat()
        {
            FirstOn = DateTime.MinValue;
            // LastOn starts at MaxValue, unlike FirstOn and MidOn, so an empty stat prints a last
            // time far in the future.
            LastOn = DateTime.MaxValue;
            MidOn = DateTime.MinValue;
            LogCount = 0;

            // Minimums start at MaxValue and maximums at MinValue so the first reading replaces
            // both; a stat with no readings keeps these extremes and prints them as is.
            MinT = Double.MaxValue;
            AvgT = 0;
            MaxT = Double.MinValue;

            MinP = Double.MaxValue;
            AvgP = 0;
            MaxP = Double.MinValue;

            MinTT = Double.MaxValue;
            AvgTT = 0;
            MaxTT = Double.MinValue;

            MinTCount = float.MaxValue;
            AvgTCount = 0;
            MaxTCount = float.MinValue;

            MinPCount = float.MaxValue;
            AvgPCount = 0;
            MaxPCount = float.MinValue;
        }

        /// <summary>
        /// Interface methods
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            RotatorStat f = (RotatorStat)obj;
            // Temperature decides the order only when the averages differ by more than 5; closer
            // temperatures fall through to pressure. This is not transitive (A=0, B=4, C=8 in T
            // can give A<B, B<C but C<A by pressure), so sorting mixed lists may give an unstable
            // order.
            if (Math.Abs(f.AvgT - this.AvgT) > 5)
                return this.AvgT.CompareTo(f.AvgT);
            return this.AvgP.CompareTo(f.AvgP);
        }

        /// <summary>
        /// To string methods
        /// </summary>
        /// <param name="sb">Stri</param>
        public void ToString(StringBuilder sb)
        {
            // Date fields use the current culture's format, so the text differs between machines.
            sb.AppendLine("FirstOn:" + FirstOn.ToString());
            sb.AppendLine("MidOn:" + MidOn.ToString());
            sb.AppendLine("LastOn:" + LastOn.ToString());
            sb.AppendLine("LogCount:" + LogCount.ToString());
            sb.AppendLine("MinTCount:" + MinTCount.ToString());
            sb.AppendLine("AvgTCount:" + AvgTCount.ToString());
            sb.AppendLine("MaxTCount:" + MaxTCount.ToString());
            sb.AppendLine("MinPCount:" + MinPCount.ToString());
            sb.AppendLine("AvgPCount:" + AvgPCount.ToString());
            sb.AppendLine("MaxPCount:" + MaxPCount.ToString());
            sb.AppendLine("MinT:" + MinT.ToString());
            sb.AppendLine("AvgT:" + AvgT.ToString());
            sb.AppendLine("MaxT:" + MaxT.ToString());
            sb.AppendLine("MinP:" + MinP.ToString());
            sb.AppendLine("AvgP:" + AvgP.ToString());
            sb.AppendLine("MaxP:" + MaxP.ToString());
        }
    }

}
