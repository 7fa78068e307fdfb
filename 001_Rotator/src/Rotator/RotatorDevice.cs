/*
 * Drives one data logger over SolnoRel.communication packet exchanges and turns its memory images
 * into readings. Link probes the device, connects, and stores the model, version and sizes. It
 * then calls readE2ROM, getMission and GetBatteryLevel in that order, because each step needs
 * state that an earlier one set. The E2ROM byte array mirrors the calibration fields through
 * coeffsFromE2ROM and coeffsToE2ROM, and the write methods send that image back to the device.
 * StartDownload fills FLASH with 4-byte records on a BackgroundWorker, and getLoggedReading,
 * getAccReading and GetStat decode them using the calibration and the model bits. Save and Load
 * keep the header, E2ROM and FLASH in one file, so a download can be decoded later without the
 * device.
 */
using MathNet.Numerics.RootFinding;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using SolnoRel;

namespace Rotator
{
  /// <summary>
  /// One instance holds a single device's identity, calibration, mission and memory images. Its
  /// methods share these fields, so a conversion gives correct numbers only after Link or Load has
  /// filled model, serial and E2ROM.
  /// </summary>
  public class RotatorDevice
  {
    /// <summary>
    /// Set by a constructor or setCommunication and used by every exchange. Check, Link and Unlink
    /// test it for null; the read, write and mission methods expect it to be set already.
    /// </summary>
    private SolnoRel.communication communication;
    /// <summary>
    /// Optional progress sink. Every call to it is guarded by a null check, and the download loops
    /// also look for an abort only when it is non-null.
    /// </summary>
    public RotatorProgress progress;
    /// <summary>
    /// Model bit that enables GetBatteryLevel; without it the level stays NaN and the method
    /// returns false.
    /// </summary>
    public const ushort BATTERY_MEASURE = 256;
    /// <summary>
    /// Model bit that, together with a deviceRS232HD reader port, makes BW_DoWork choose
    /// fastDownload.
    /// </summary>
    public const ushort HI_SPEED = 512;
    /// <summary>
    /// Model bit for float counts: unitCount becomes 1, and raw 16-bit counts go through
    /// ZalnoTec.TinyPositiveFloat before conversion.
    /// </summary>
    public const ushort FLOAT_COUNT = 1024;
    /// <summary>
    /// Model bit that makes countsToCelsius return counts / 10 - 274, so a count of 2980 reads
    /// 24.0.
    /// </summary>
    public const ushort DECIMAL_COUNT = 2048;
    /// <summary>
    /// Model codes are compared with the low bits of model: HUMYDISK and INCLIDISK with model &amp;
    /// 15, PIRANI and Rotator05 with model &amp; 255 in TypeFromSerial.
    /// </summary>
    public const ushort MODEL_Rotator = 2;
    internal const ushort MODEL_HUMYDISK = 3;
    internal const ushort MODEL_Rotator05 = 7;
    internal const ushort MODEL_PIRANI = 8;
    internal const ushort MODEL_INCLIDISK = 9;
    /// <summary>
    /// Filled by the Link probe reply, by the file header in LoadHeader, or by the ushort
    /// constructor. It carries both the family code in its low bits and the feature flags above.
    /// </summary>
    public ushort model;
    /// <summary>
    /// High byte is the major version and low byte the minor. It is also compared as a whole
    /// number, for example with 262 in can_recover and with 512 in Link.
    /// </summary>
    private ushort version;
    /// <summary>
    /// Device time base from the connect reply. Init sets it to the current time, and LoadHeader
    /// resets it to the default DateTime before adding the stored ticks.
    /// </summary>
    public DateTime epoch;
    private uint time;
    /// <summary>
    /// Sizes in bytes of the device's data and calibration memories. They size the FLASH and E2ROM
    /// arrays and bound every transfer loop.
    /// </summary>
    public uint flashSize;
    public uint e2romSize;
    /// <summary>
    /// Number of 4-byte records to download. Link caps it at flashSize / 4, and Load recounts it
    /// from the file contents.
    /// </summary>
    public uint totalAcq;
    public uint serial;
    /// <summary>
    /// NaN means no valid reading; GetBatteryLevel resets it to NaN before each attempt.
    /// </summary>
    public double BatteryLevel;
    public RotatorMission Mission;
    /// <summary>
    /// Loaded from E2ROM offsets 4 and 8, which share their values with OFS_PARALLELRESISTOR and
    /// OFS_COMPARISONRESISTOR. They convert the accelerometer record's temperature counts as counts
    /// * slope + intercept.
    /// </summary>
    public float intercept;
    public float slope;
    /// <summary>
    /// Never read from E2ROM here; they keep the DefaultCalibration values unless a caller sets
    /// them. A zero parallelResistor sends conversions down the RTD path.
    /// </summary>
    public float parallelResistor;
    public float comparisonResistor;
    /// <summary>
    /// On the NTC path these are the cubic in ln R that gives 1/T. On the RTD path they form the
    /// first four entries of the polynomial passed to PT100Fit. For RHTemp devices, ntcA == 0
    /// selects a quadratic correction that uses ntcB to ntcD.
    /// </summary>
    public float ntcA;
    public float ntcB;
    public float ntcC;
    public float ntcD;
    /// <summary>
    /// Copied between the fields and E2ROM without being used in any conversion shown here.
    /// coeffsFromE2ROM rewrites one particular stored pattern.
    /// </summary>
    public float rc0;
    public float rc1;
    public float rc2;
    public float rc3;
    /// <summary>
    /// Coefficients of a polynomial in a count N and a temperature t, of the form A(t) + B(t)N +
    /// C(t)N². countsToPascal uses it for pressure and HYTCount2RH uses it for humidity.
    /// </summary>
    public float A0;
    public float A1;
    public float A2;
    public float A3;
    public float B0;
    public float B1;
    public float B2;
    public float C0;
    public float C1;
    /// <summary>
    /// Byte offsets inside the E2ROM image. The description field is 16 bytes long, running from
    /// 514 up to the note at 530.
    /// </summary>
    private const int OFS_SERIAL = 0;
    private const int OFS_CALIBRATION = 4;
    private const int OFS_ADDRESS = 512;
    private const int OFS_DESCRIPTION = 514;
    private const int OFS_NOTE = 530;
    /// <summary>
    /// Each calibration value takes 4 bytes, read and written in BitConverter's byte order, and
    /// they run back to back from offset 4 to offset 80.
    /// </summary>
    private const int OFS_PARALLELRESISTOR = 4;
    private const int OFS_COMPARISONRESISTOR = 8;
    private const int OFS_NTCA = 12;
    private const int OFS_NTCB = 16;
    private const int OFS_NTCC = 20;
    private const int OFS_NTCD = 24;
    private const int OFS_RC0 = 28;
    private const int OFS_RC1 = 32;
    private const int OFS_RC2 = 36;
    private const int OFS_RC3 = 40;
    private const int OFS_A0 = 44;
    private const int OFS_A1 = 48;
    private const int OFS_A2 = 52;
    private const int OFS_A3 = 56;
    private const int OFS_B0 = 60;
    private const int OFS_B1 = 64;
    private const int OFS_B2 = 68;
    private const int OFS_C0 = 72;
    private const int OFS_C1 = 76;
    /// <summary>
    /// Both dates are stored as a 32-bit count of seconds since 2000-01-01.
    /// </summary>
    private const int OFS_DATE_CALIB = 80;
    private const int OFS_DATE_EXPIRY = 84;
    /// <summary>
    /// Recovery words are read by recover_available and the mission readers when the device reports
    /// no active mission.
    /// </summary>
    private const int OFS_RECOVER_START = 236;
    private const int OFS_RECOVER_RATE = 240;
    /// <summary>
    /// Two 16-bit counts placed directly before the DIAGNOSTIC block, which starts at offset 244
    /// and covers 236 to 243 as well.
    /// </summary>
    private const int OFS_MIN_COUNT = 252;
    private const int OFS_MAX_COUNT = 254;
    /// <summary>
    /// Local copy of the device's calibration memory, e2romSize bytes long. Many accessors index it
    /// without a null check, so they need Link, Load or readE2ROM to have run first.
    /// </summary>
    public byte[] E2ROM;
    /// <summary>
    /// Downloaded data memory made of 4-byte records. Bytes that were never read stay at 0xFF, and
    /// a record of four 0xFF bytes marks the end of the data.
    /// </summary>
    public byte[] FLASH;
    /// <summary>
    /// A new worker is created on each StartDownload; the field stays null until then.
    /// </summary>
    private BackgroundWorker BW;
    /// <summary>
    /// Written by the worker thread during a download and by AbortDownload from the caller. The
    /// download loops read it to notice an abort.
    /// </summary>
    private RotatorDevice.DOWNLOAD_STATUS pDownloadStatus;

    #region VelvirexCodes
    private const double T4P_A = 42.6776;
    private const double T4P_B = -3892.7;
    private const double T4P_C = -9.48654;
    #endregion

    /// <summary>
    /// Built on the first IncliDisk getAccReading call, with one cumulative turn count per record,
    /// and reused on every later call.
    /// </summary>
    private List<double> rotations;
    /// <summary>
    /// Divisor applied to counts before they are scaled by comparisonResistor: 32768 for
    /// fixed-point counts, 1 when FLOAT_COUNT is set.
    /// </summary>
    private float unitCount = 32768f;
    /// <summary>
    /// Work table of decoded x, y, z accelerations, one row per record. Rotation reads rows until
    /// it meets an all-zero row, so rows not yet filled end its scan.
    /// </summary>
    private double[,] data = new double[99999, 3];
    /// <summary>
    /// -1 means SelectAxis has not run yet; after the first run the chosen axis is cached.
    /// </summary>
    private int selectedAxis = -1;

    /// <summary>
    /// Display name for a device type. UNDEFINED and any value without a case give an empty string.
    /// </summary>
    public string Name(RotatorDevice.VelvirexDeviceType T)
    {
      switch (T)
      {
        case RotatorDevice.VelvirexDeviceType.TEMPSTICKRADIO:
          return "TempStick Radio";
        case RotatorDevice.VelvirexDeviceType.PASTEURDISK:
          return "PasteurDisk";
        case RotatorDevice.VelvirexDeviceType.STERILDISK:
          return "SterilDisk";
        case RotatorDevice.VelvirexDeviceType.PASTEURCYLRADIO:
          return "PasteurCylRadio";
        case RotatorDevice.VelvirexDeviceType.STERILCYLRADIO:
          return "SterilCyl Radio";
        case RotatorDevice.VelvirexDeviceType.S_RADIO:
          return "S-Radio";
        case RotatorDevice.VelvirexDeviceType.P_RADIO:
          return "P-Radio";
        case RotatorDevice.VelvirexDeviceType.PASTEURCYL:
          return "PasteurCyl";
        case RotatorDevice.VelvirexDeviceType.STERILCYL:
          return "SterilCyl";
        case RotatorDevice.VelvirexDeviceType.LDISK:
          return "L-Disk";
        case RotatorDevice.VelvirexDeviceType.LDISKHT:
          return "L-Disk HT";
        case RotatorDevice.VelvirexDeviceType.PT10000CYL:
          return "Pt10000Cyl";
        case RotatorDevice.VelvirexDeviceType.IT:
          return "IT";
        case RotatorDevice.VelvirexDeviceType.PASTEURDISKJUMBO:
          return "P-Disk J";
        case RotatorDevice.VelvirexDeviceType.PASTEURCYLJUMBO:
          return "PasteurCyl Jumbo";
        case RotatorDevice.VelvirexDeviceType.STERILCYLJUMBO:
          return "SterilCyl Jumbo";
        case RotatorDevice.VelvirexDeviceType.STERILDISKJUMBO:
          return "S-Disk J";
        case RotatorDevice.VelvirexDeviceType.RHTEMP80:
          return "RHTemp 80";
        case RotatorDevice.VelvirexDeviceType.RHTEMP125:
          return "RHTemp 125";
        case RotatorDevice.VelvirexDeviceType.RHTEMP80XL:
          return "RHTemp 80 XL";
        case RotatorDevice.VelvirexDeviceType.RHTEMP125XL:
          return "RHTemp 125 XL";
        case RotatorDevice.VelvirexDeviceType.RotatorV05:
          return "Rotator V05";
        case RotatorDevice.VelvirexDeviceType.Rotator05:
          return "Rotator 05";
        case RotatorDevice.VelvirexDeviceType.RotatorV:
          return "Rotator V";
        case RotatorDevice.VelvirexDeviceType.Rotator:
          return "Rotator";
        case RotatorDevice.VelvirexDeviceType.PIRANI:
          return "Pirani";
        case RotatorDevice.VelvirexDeviceType.S_MICRO:
          return "S-Micro";
        case RotatorDevice.VelvirexDeviceType.P_MICRO:
          return "P-Micro";
        case RotatorDevice.VelvirexDeviceType.S_MICRO_L:
          return "S-Micro L";
        case RotatorDevice.VelvirexDeviceType.P_MICRO_L:
          return "P-Micro L";
        case RotatorDevice.VelvirexDeviceType.S_MICRO_XL:
          return "S-Micro XL";
        case RotatorDevice.VelvirexDeviceType.P_MICRO_XL:
          return "P-Micro XL";
        case RotatorDevice.VelvirexDeviceType.PTMICRO:
          return "S-MicroW";
        case RotatorDevice.VelvirexDeviceType.PTMICRO_L:
          return "S-MicroW L";
        case RotatorDevice.VelvirexDeviceType.PTMICRO_XL:
          return "S-MicroW XL";
        case RotatorDevice.VelvirexDeviceType.STERILDISKJUMBOFLOAT:
          return "SD Jumbo ER";
        case RotatorDevice.VelvirexDeviceType.TCLOG:
          return "TC-Log";
        default:
          return "";
      }
    }

    /// <summary>
    /// The hundred-millions digit picks the product family, the billions digit picks the variant,
    /// and lower digits pick size or radio options. The Rotator family (digit 5) also looks at the
    /// model field, so Link or Load must have set model first.
    /// </summary>
    public RotatorDevice.VelvirexDeviceType TypeFromSerial(uint s)
    {
      // The serial is read as decimal digits. For example, 1400110000 gives billions=1,
      // hundredMillions=4 and tenThousands=1, which maps to S_MICRO_L.
      byte billions = (byte) (s / 1000000000U);
      byte hundredMillions = (byte) (s % 1000000000U / 100000000U);
      byte millions = (byte) (s % 10000000U / 1000000U);
      byte hundredThousands = (byte) (s % 1000000U / 100000U);
      byte tenThousands = (byte) (s % 100000U / 10000U);
      // A uint has at most 4 in the billions place, so billions is 0 to 4, while hundredMillions
      // is always 0 to 9.
      switch (hundredMillions)
      {
        case 0:
          switch (billions)
          {
            case 1:
              return RotatorDevice.VelvirexDeviceType.STERILDISK;
            case 2:
              return RotatorDevice.VelvirexDeviceType.PASTEURDISK;
            case 3:
              // The hundred-thousands digit separates the two L-Disk variants: 0 gives LDISK and
              // any other digit gives LDISKHT.
              return hundredThousands == 0 ? RotatorDevice.VelvirexDeviceType.LDISK : RotatorDevice.VelvirexDeviceType.LDISKHT;
            case 4:
              return RotatorDevice.VelvirexDeviceType.TCLOG;
            default:
              return RotatorDevice.VelvirexDeviceType.STERILDISK;
          }
        case 1:
          switch (billions)
          {
            case 1:
              return RotatorDevice.VelvirexDeviceType.STERILCYL;
            case 2:
              return RotatorDevice.VelvirexDeviceType.PASTEURCYL;
            case 3:
              return RotatorDevice.VelvirexDeviceType.PT10000CYL;
            default:
              return RotatorDevice.VelvirexDeviceType.STERILCYL;
          }
        case 2:
          switch (billions)
          {
            case 1:
              // The millions digit separates the cylinder radio from the plain radio in both
              // sterilising and pasteurising variants.
              return millions == 0 ? RotatorDevice.VelvirexDeviceType.STERILCYLRADIO : RotatorDevice.VelvirexDeviceType.S_RADIO;
            case 2:
              return millions == 0 ? RotatorDevice.VelvirexDeviceType.PASTEURCYLRADIO : RotatorDevice.VelvirexDeviceType.P_RADIO;
            default:
              return RotatorDevice.VelvirexDeviceType.STERILCYLRADIO;
          }
        case 3:
          return RotatorDevice.VelvirexDeviceType.TEMPSTICKRADIO;
        case 4:
          switch (billions)
          {
            case 1:
              // Size comes from the ten-thousands digit, 0, 1 or 2. Other digits fall through to
              // S_MICRO below, so 2400120000 gives P_MICRO_XL while 2400150000 gives S_MICRO.
              switch (tenThousands)
              {
                case 0:
                  return RotatorDevice.VelvirexDeviceType.S_MICRO;
                case 1:
                  return RotatorDevice.VelvirexDeviceType.S_MICRO_L;
                case 2:
                  return RotatorDevice.VelvirexDeviceType.S_MICRO_XL;
                default:
                  break;
              }
              break;
            case 2:
              switch (tenThousands)
              {
                case 0:
                  return RotatorDevice.VelvirexDeviceType.P_MICRO;
                case 1:
                  return RotatorDevice.VelvirexDeviceType.P_MICRO_L;
                case 2:
                  return RotatorDevice.VelvirexDeviceType.P_MICRO_XL;
                default:
                  break;
              }
              break;
            case 3:
              switch (tenThousands)
              {
                case 1:
                  return RotatorDevice.VelvirexDeviceType.PTMICRO_L;
                case 2:
                  return RotatorDevice.VelvirexDeviceType.PTMICRO_XL;
                default:
                  return RotatorDevice.VelvirexDeviceType.PTMICRO;
              }
          }
          return RotatorDevice.VelvirexDeviceType.S_MICRO;
        case 5:
          // A model low byte of 8 wins first. Otherwise a low byte of 7 picks the 05 variants, and
          // a hundred-thousands digit of 3 picks the V form. For example, low byte 7 with serial
          // 1500300000 gives RotatorV05.
          return (this.model & byte.MaxValue) == RotatorDevice.MODEL_PIRANI ? RotatorDevice.VelvirexDeviceType.PIRANI : ((this.model & byte.MaxValue) != RotatorDevice.MODEL_Rotator05 ? (hundredThousands != 3 ? RotatorDevice.VelvirexDeviceType.Rotator : RotatorDevice.VelvirexDeviceType.RotatorV) : (hundredThousands != 3 ? RotatorDevice.VelvirexDeviceType.Rotator05 : RotatorDevice.VelvirexDeviceType.RotatorV05));
        case 6:
          return RotatorDevice.VelvirexDeviceType.IT;
        case 7:
          switch (billions)
          {
            case 0:
              return tenThousands == 2 ? RotatorDevice.VelvirexDeviceType.RHTEMP80XL : RotatorDevice.VelvirexDeviceType.RHTEMP80;
            case 1:
              return tenThousands == 2 ? RotatorDevice.VelvirexDeviceType.RHTEMP125XL : RotatorDevice.VelvirexDeviceType.RHTEMP125;
            default:
              return RotatorDevice.VelvirexDeviceType.RHTEMP125;
          }
        case 8:
          switch (billions)
          {
            case 1:
            case 3:
              return RotatorDevice.VelvirexDeviceType.STERILCYLJUMBO;
            case 2:
              return RotatorDevice.VelvirexDeviceType.PASTEURCYLJUMBO;
            default:
              return RotatorDevice.VelvirexDeviceType.PASTEURCYLJUMBO;
          }
        case 9:
          // A hundred-thousands digit of 1 selects the float variant before the billions digit is
          // looked at.
          if (hundredThousands == 1)
            return RotatorDevice.VelvirexDeviceType.STERILDISKJUMBOFLOAT;
          switch (billions)
          {
            case 1:
            case 3:
              return RotatorDevice.VelvirexDeviceType.STERILDISKJUMBO;
            case 2:
              return RotatorDevice.VelvirexDeviceType.PASTEURDISKJUMBO;
            default:
              return RotatorDevice.VelvirexDeviceType.PASTEURDISKJUMBO;
          }
        default:
          return RotatorDevice.VelvirexDeviceType.UNDEFINED;
      }
    }

    /// <summary>
    /// Brings every field to a no-device state. DefaultCalibration runs while model is still 0, so
    /// unitCount starts at 32768 and the ushort constructor recomputes it afterwards.
    /// </summary>
    private void Init()
    {
      this.progress = null;
      this.communication = null;
      this.model = 0;
      this.version = 0;
      this.epoch = DateTime.Now;
      this.time = 0U;
      this.flashSize = 0U;
      this.e2romSize = 0U;
      this.totalAcq = 0U;
      this.serial = 0U;
      this.BatteryLevel = double.NaN;
      this.DefaultCalibration();
      this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_NONE;
      this.BW = null;
      this.Mission = new RotatorMission();
    }

    public RotatorDevice()
    {
      this.Init();
    }

    /// <summary>
    /// Only model and unitCount are set; calibration keeps the defaults and no device is contacted.
    /// </summary>
    public RotatorDevice(ushort model)
    {
      this.Init();
      this.model = model;
      if ((model & RotatorDevice.FLOAT_COUNT) == RotatorDevice.FLOAT_COUNT)
        this.unitCount = 1f;
      else
        this.unitCount = 32768f;
    }

    /// <summary>
    /// Load returns false when the header or the size check fails, but that result is dropped here.
    /// Exceptions from opening the file reach the caller.
    /// </summary>
    public RotatorDevice(string FileName)
    {
      this.Init();
      this.Load(FileName);
    }

    /// <summary>
    /// Stores the channel only; Link must still be called to learn the model and memory sizes.
    /// </summary>
    public RotatorDevice(communication communication)
    {
      this.Init();
      this.communication = communication;
    }

    public void setCommunication(communication communication)
    {
      this.communication = communication;
    }

    /// <summary>
    /// One exchange with a 500 ms timeout, where any reply counts as the device being present. Only
    /// exceptions of type error are swallowed; a null channel also returns false.
    /// </summary>
    public bool Check()
    {
      packetNET_CONNECT packetNetConnect1 = new packetNET_CONNECT();
      packetNET_CONNECT packetNetConnect2 = new packetNET_CONNECT();
      packetNetConnect1.command = 23205;
      if (this.communication != null)
      {
        try
        {
          this.communication.exchangePacket(packetNetConnect1, packetNetConnect2, 500U);
          return true;
        }
        catch (error ex)
        {
        }
      }
      return false;
    }

    /// <summary>
    /// Sends the disconnect command up to 17 times, the first try plus 16 retries, each with a 1000
    /// ms timeout. After that the last error is rethrown.
    /// </summary>
    public void Unlink()
    {
      if (this.communication == null)
        return;
      packetNET_CONNECT packetNetConnect1 = new packetNET_CONNECT();
      packetNET_CONNECT packetNetConnect2 = new packetNET_CONNECT();
      if (this.progress != null)
        this.progress.showProgressStart(16);
      int retries = 0;
      while (true)
      {
        // The command is set again on each pass because the packets are reused across attempts.
        packetNetConnect1.command = packetNET_CONNECT.NET_CONNECT_DISCONNECT;
        try
        {
          this.communication.exchangePacket(packetNetConnect1, packetNetConnect2, 1000U);
          break;
        }
        catch (error ex)
        {
          if (retries < 16)
          {
            if (this.progress != null)
              this.progress.showProgress(retries);
            ++retries;
          }
          else
            throw ex;
        }
      }
      if (this.progress == null)
        return;
      this.progress.showProgressStop();
    }

    /// <summary>
    /// Runs a two-step handshake, a command-0 probe that returns model and version and then a
    /// CONNECT that echoes them back, and loads memory and mission state. It returns false only
    /// when no channel is set, and failures of the later steps reach the caller as exceptions.
    /// </summary>
    public bool Link()
    {
      if (this.communication == null)
        return false;
      packetNET_CONNECT packetNetConnect1 = new packetNET_CONNECT();
      packetNET_CONNECT packetNetConnect2 = new packetNET_CONNECT();
      if (this.progress != null)
        this.progress.showProgressStart(16);
      int retries = 0;
      // Retries follow the same pattern as Unlink: 17 attempts, after which the last error is
      // rethrown.
      while (true)
      {
        packetNetConnect1.command = 0;
        try
        {
          this.communication.exchangePacket(packetNetConnect1, packetNetConnect2, 1000U);
          break;
        }
        catch (error ex)
        {
          if (retries < 16)
          {
            if (this.progress != null)
              this.progress.showProgress(retries);
            ++retries;
          }
          else
            throw ex;
        }
      }
      if (this.progress != null)
        this.progress.showProgress(16);
      this.model = packetNetConnect2.model;
      this.version = packetNetConnect2.version;
      // unitCount must follow the model reported here, before readE2ROM and getMission, so that
      // later count conversions use the right scale.
      if ((this.model & RotatorDevice.FLOAT_COUNT) == RotatorDevice.FLOAT_COUNT)
        this.unitCount = 1f;
      else
        this.unitCount = 32768f;
      packetNetConnect1.command = packetNET_CONNECT.NET_CONNECT_CONNECT;
      packetNetConnect1.model = this.model;
      packetNetConnect1.version = this.version;
      this.communication.exchangePacket(packetNetConnect1, packetNetConnect2, 500U);
      // The reply must echo the CONNECT command; any other reply aborts the link with an error.
      if (packetNetConnect2.command != packetNET_CONNECT.NET_CONNECT_CONNECT)
        throw new error("CONNECT FAIL");
      this.epoch = packetNetConnect2.epoch;
      this.time = packetNetConnect2.time;
      this.flashSize = packetNetConnect2.flashSize;
      this.e2romSize = packetNetConnect2.e2romSize;
      this.totalAcq = packetNetConnect2.totalAcq;
      // A version of 512 or less is major version 2.00 or lower; for HumyDisk units at those
      // versions the reported count is halved.
      if (this.isHumyDisk && (int) this.version <= 512)
        this.totalAcq /= 2U;
      // Each record is 4 bytes, so a 65536-byte flash caps totalAcq at 16384.
      if ((long) this.totalAcq > (long) this.flashSize / 4L)
        this.totalAcq = this.flashSize / 4U;
      this.serial = packetNetConnect2.serial;
      // readE2ROM needs e2romSize from the reply above, and getMission needs E2ROM for the
      // recovery check, so the order of these three calls matters.
      this.readE2ROM();
      this.getMission();
      this.GetBatteryLevel();
      if (this.progress != null)
        this.progress.showProgressStop();
      return true;
    }

    /// <summary>
    /// The mask 61696 is 0xF100, which covers bit 8, the BATTERY_MEASURE bit, and bits 12 to 15.
    /// </summary>
    public bool IsQuarzed
    {
      get
      {
        return ((int) this.model & 61696) != 0;
      }
    }

    public byte MajorVersion
    {
      get
      {
        return (byte) (((int) this.version & 65280) >> 8);
      }
    }

    public byte MinorVersion
    {
      get
      {
        return (byte) ((uint) this.version & (uint) byte.MaxValue);
      }
    }

    /// <summary>
    /// The minor part is padded to two digits, so a version of 262 (0x0106) shows as "1.06".
    /// </summary>
    public string Version
    {
      get
      {
        return (((int) this.version & 65280) >> 8).ToString() + "." + ((int) this.version & (int) byte.MaxValue).ToString("00");
      }
    }

    /// <summary>
    /// Reads the whole calibration memory in 256-byte replies and then parses it with
    /// coeffsFromE2ROM. An e2romSize of 0 skips the loop, and parsing the empty image falls back to
    /// DefaultCalibration.
    /// </summary>
    public bool readE2ROM()
    {
      bool flag = false;
      packetNET_READ_E2ROM packetNetReadE2Rom1 = new packetNET_READ_E2ROM();
      packetNET_READ_E2ROM packetNetReadE2Rom2 = new packetNET_READ_E2ROM();
      this.E2ROM = new byte[(int) this.e2romSize];
      ushort sequence = 0;
      uint address = 0;
      int timeouts = 0;
      if (this.progress != null)
        this.progress.showProgressStart((int) this.e2romSize);
      try
      {
        // With a 1024-byte memory this takes four replies, sequence 0 to 3, and the last reply is
        // cut to whatever remains.
        while (address < this.e2romSize)
        {
          packetNetReadE2Rom1.sequence = sequence;
          try
          {
            this.communication.exchangePacket(packetNetReadE2Rom1, packetNetReadE2Rom2, 1000U);
            // The timeout counter resets after each good reply, so only 11 timeouts in a row end
            // the read with false. Errors other than errorTIMEOUT reach the caller.
            timeouts = 0;
            for (int index = 0; index < 256 && address < this.e2romSize; ++index)
              this.E2ROM[(int) address++] = packetNetReadE2Rom2.content[index];
            if (this.progress != null)
              this.progress.showProgress((int) address);
            ++sequence;
          }
          catch (errorTIMEOUT ex)
          {
            ++timeouts;
          }
          if (timeouts > 10)
            return false;
        }
        this.coeffsFromE2ROM();
        flag = true;
      }
      finally
      {
        if (this.progress != null)
          this.progress.showProgressStop();
      }
      return flag;
    }

    /// <summary>
    /// Calls coeffsToE2ROM first, so the current field values are written into the image before it
    /// is sent. The whole image then goes out in 64-byte chunks with a 2000 ms timeout each.
    /// </summary>
    public bool writeE2ROM()
    {
      bool flag = false;
      packetNET_WRITE_E2ROM packetNetWriteE2Rom1 = new packetNET_WRITE_E2ROM();
      packetNET_WRITE_E2ROM packetNetWriteE2Rom2 = new packetNET_WRITE_E2ROM();
      ushort sequence = 0;
      uint address = 0;
      int timeouts = 0;
      this.coeffsToE2ROM();
      if (this.progress != null)
        this.progress.showProgressStart((int) this.e2romSize);
      try
      {
        while (address < this.e2romSize)
        {
          // A 600-byte memory needs 10 chunks; the last one carries 24 image bytes followed by 40
          // bytes of 0xFF.
          packetNetWriteE2Rom1.sequence = sequence;
          // Writes go in 64-byte chunks. Bytes past e2romSize are padded with 0xFF.
          for (int index = 0; index < 64; ++index)
          {
            if (address >= this.e2romSize)
              packetNetWriteE2Rom1.content[index] = byte.MaxValue;
            else
              packetNetWriteE2Rom1.content[index] = this.E2ROM[(int) address++];
          }
          try
          {
            this.communication.exchangePacket(packetNetWriteE2Rom1, packetNetWriteE2Rom2, 2000U);
            timeouts = 0;
            if (this.progress != null)
              this.progress.showProgress((int) address);
            ++sequence;
          }
          catch (errorTIMEOUT ex)
          {
            // The chunk is sent again under the same sequence; more than 10 timeouts in a row end
            // the write with false.
            address = (uint) sequence * 64U;
            if (++timeouts > 10)
              return false;
          }
        }
        flag = true;
      }
      finally
      {
        if (this.progress != null)
          this.progress.showProgressStop();
      }
      return flag;
    }

    /// <summary>
    /// Sends only the start of the image, under its own packet type, with sequence numbers 21930 to
    /// 21933. That covers at most four 64-byte chunks, offsets 0 to 255. Devices below major
    /// version 3 get nothing, and the method reports success.
    /// </summary>
    public bool writeCalibration()
    {
      if ((int) this.MajorVersion < 3)
        return true;
      bool flag = false;
      packetNET_WRITE_CALIBRATION packetNetWriteCalibration1 = new packetNET_WRITE_CALIBRATION();
      packetNET_WRITE_CALIBRATION packetNetWriteCalibration2 = new packetNET_WRITE_CALIBRATION();
      ushort sequence = 21930;
      uint address = 0;
      int timeouts = 0;
      this.coeffsToE2ROM();
      if (this.progress != null)
        this.progress.showProgressStart(4);
      try
      {
        // The loop ends at the image end or after the fourth sequence, whichever comes first.
        while (address < this.e2romSize && (int) sequence <= 21933)
        {
          packetNetWriteCalibration1.sequence = sequence;
          for (int index = 0; index < 64; ++index)
          {
            if (address >= this.e2romSize)
              packetNetWriteCalibration1.content[index] = byte.MaxValue;
            else
              packetNetWriteCalibration1.content[index] = this.E2ROM[(int) address++];
          }
          try
          {
            this.communication.exchangePacket(packetNetWriteCalibration1, packetNetWriteCalibration2, 2000U);
            timeouts = 0;
            // The progress range is 4, so the sequence is shifted to 0 to 3.
            if (this.progress != null)
              this.progress.showProgress((int) sequence - 21930);
            ++sequence;
          }
          catch (errorTIMEOUT ex)
          {
            // As in writeE2ROM, the chunk is sent again under the same sequence.
            address = (uint) ((int) sequence - 21930) * 64U;
            if (++timeouts > 10)
              return false;
          }
        }
        flag = true;
      }
      finally
      {
        if (this.progress != null)
          this.progress.showProgressStop();
      }
      return flag;
    }

    /// <summary>
    /// Picks the view over the 244-byte-offset block: PT10K when parallelResistor is 0, otherwise
    /// the float or integer NTC form depending on FLOAT_COUNT. Without an image it returns null.
    /// </summary>
    public DIAGNOSTIC getDIAGNOSTIC()
    {
      if (this.E2ROM == null)
        return null;
      if ((double) this.parallelResistor == 0.0)
        return new DIAGNOSTIC_PT10K(this.E2ROM, 244);
      if ((this.model & RotatorDevice.FLOAT_COUNT) == RotatorDevice.FLOAT_COUNT)
        return new DIAGNOSTIC_NTC_FLOAT(this.E2ROM, 244);
      return new DIAGNOSTIC_NTC(this.E2ROM, 244);
    }

    /// <summary>
    /// Copies the block back at offset 244 and drops bytes that would run past the image end. E2ROM
    /// must exist, and the device sees the change only after a write.
    /// </summary>
    public void setDIAGNOSTIC(DIAGNOSTIC d)
    {
      byte[] numArray = d.get();
      for (int index = 0; index < numArray.Length; ++index)
      {
        if (244 + index < this.E2ROM.Length)
        {
          this.E2ROM[244 + index] = numArray[index];
        }
      }
    }
    
    /// <summary>
    /// RHTemp for HumyDisk models; otherwise "Rotator", with " ER" added when FLOAT_COUNT is set.
    /// </summary>
    public override string ToString()
    {
      if (this.isHumyDisk)
        return "RHTemp";
      string str = "Rotator";
      if ((this.model & RotatorDevice.FLOAT_COUNT) == RotatorDevice.FLOAT_COUNT)
        str += " ER";
      return str;
    }

    /// <summary>
    /// The getter gives 0 without an image. The setter changes only the first four image bytes, not
    /// the serial field, and the device sees it only after writeE2ROM.
    /// </summary>
    public uint E2serial
    {
      get
      {
        if (this.E2ROM == null)
          return 0;
        return BitConverter.ToUInt32(this.E2ROM, RotatorDevice.OFS_SERIAL);
      }
      set
      {
        byte[] bytes = BitConverter.GetBytes(value);
        for (int index = 0; index < 4; ++index)
          this.E2ROM[index] = bytes[index];
      }
    }

    /// <summary>
    /// The stored value counts seconds from 2000-01-01, so 86400 reads as 2000-01-02 00:00. Without
    /// an image the getter returns the current time instead.
    /// </summary>
    public DateTime E2Calibration
    {
      get
      {
        if (this.E2ROM == null)
          return DateTime.Now;
        uint uint32 = BitConverter.ToUInt32(this.E2ROM, RotatorDevice.OFS_DATE_CALIB);
        return new DateTime(2000, 1, 1).AddSeconds((double) uint32);
      }
      set
      {
        // The setter drops the fractional seconds and needs an existing image.
        double totalSeconds = (value - new DateTime(2000, 1, 1)).TotalSeconds;
        byte[] bytes = BitConverter.GetBytes((uint) totalSeconds);
        for (int index = 0; index < 4; ++index)
          this.E2ROM[RotatorDevice.OFS_DATE_CALIB + index] = bytes[index];
      }
    }

    public DateTime E2Expiry
    {
      get
      {
        if (this.E2ROM == null)
          return DateTime.Now;
        uint uint32 = BitConverter.ToUInt32(this.E2ROM, RotatorDevice.OFS_DATE_EXPIRY);
        return new DateTime(2000, 1, 1).AddSeconds((double) uint32);
      }
      set
      {
        double totalSeconds = (value - new DateTime(2000, 1, 1)).TotalSeconds;
        byte[] bytes = BitConverter.GetBytes((uint) totalSeconds);
        for (int index = 0; index < 4; ++index)
          this.E2ROM[RotatorDevice.OFS_DATE_EXPIRY + index] = bytes[index];
      }
    }

    /// <summary>
    /// The getter maps each byte straight to a char, so only single-byte characters come back
    /// unchanged.
    /// </summary>
    public string E2description
    {
      get
      {
        if (this.E2ROM == null)
          return "";
        StringBuilder stringBuilder = new StringBuilder();
        // The description field is 16 bytes, starting at offset 514. Reading stops at the first zero
        // byte.
        for (int index = 0; index < 16; ++index)
        {
          char ch = (char) this.E2ROM[RotatorDevice.OFS_DESCRIPTION + index];
          if ((int) ch != 0)
            stringBuilder.Append(ch);
          else
            break;
        }
        return stringBuilder.ToString();
      }
      set
      {
        // Longer strings are cut at 16 characters and shorter ones are zero-padded. Each char
        // keeps only its low 8 bits, and value must be non-null.
        for (int index = 0; index < 16; ++index)
          this.E2ROM[RotatorDevice.OFS_DESCRIPTION + index] = index < value.Length ? (byte) value[index] : (byte) 0;
      }
    }

    /// <summary>
    /// No null check is made, so this needs an image that reaches offset 254. The setter writes two
    /// bytes.
    /// </summary>
    public ushort E2MinCount
    {
      get
      {
        return BitConverter.ToUInt16(this.E2ROM, RotatorDevice.OFS_MIN_COUNT);
      }
      set
      {
        byte[] bytes = BitConverter.GetBytes(value);
        for (int index = 0; index < bytes.Length; ++index)
          this.E2ROM[RotatorDevice.OFS_MIN_COUNT + index] = bytes[index];
      }
    }

    public ushort E2MaxCount
    {
      get
      {
        return BitConverter.ToUInt16(this.E2ROM, RotatorDevice.OFS_MAX_COUNT);
      }
      set
      {
        byte[] bytes = BitConverter.GetBytes(value);
        for (int index = 0; index < bytes.Length; ++index)
          this.E2ROM[RotatorDevice.OFS_MAX_COUNT + index] = bytes[index];
      }
    }

    /// <summary>
    /// Both recovery words must be neither 0 nor all ones for recovery data to count as present.
    /// </summary>
    public bool recover_available
    {
      get
      {
        uint recoverStart = BitConverter.ToUInt32(this.E2ROM, RotatorDevice.OFS_RECOVER_START);
        if ((int) recoverStart == -1 || (int) recoverStart == 0)
          return false;
        uint recoverRate = BitConverter.ToUInt32(this.E2ROM, RotatorDevice.OFS_RECOVER_RATE);
        if ((int) recoverRate == -1 || (int) recoverRate == 0)
          return false;
        return true;
      }
    }

    /// <summary>
    /// 262 is 0x0106, shown by Version as "1.06"; older firmware does not get the recovery path.
    /// </summary>
    public bool can_recover
    {
      get
      {
        if ((int) this.version >= 262)
          return true;
        return false;
      }
    }

    public uint E2RecoverStart
    {
      get
      {
        return BitConverter.ToUInt32(this.E2ROM, RotatorDevice.OFS_RECOVER_START);
      }
    }

    public uint E2RecoverRate
    {
      get
      {
        return BitConverter.ToUInt32(this.E2ROM, RotatorDevice.OFS_RECOVER_RATE);
      }
    }

    /// <summary>
    /// Returns false only when the model lacks BATTERY_MEASURE. A failed exchange still returns
    /// true and leaves BatteryLevel at NaN.
    /// </summary>
    public bool GetBatteryLevel()
    {
      this.BatteryLevel = double.NaN;
      if ((this.model & RotatorDevice.BATTERY_MEASURE) == 0)
        return false;
      packet packet1 = new packet();
      packet packet2 = new packet();
      packet1.type = packetDirectory.NET_GET_BATTERY_LEVEL;
      packet1.size = 0;
      try
      {
        this.communication.exchangePacketB(packet1, packet2, 10000U);
        ushort count = packet2.contentReadUInt16(0);
        if ((int) packet2.contentReadUInt16(0) != 0)
          this.BatteryLevel = 1248.06 / (double) count;
      }
      catch (error ex)
      {
      }
      return true;
    }

    /// <summary>
    /// CodeBase is a URI, so its path is unescaped (for example %20 becomes a space) before the
    /// directory name is taken.
    /// </summary>
    private string AssemblyDirectory
    {
      get
      {
        string codeBase = Assembly.GetExecutingAssembly().CodeBase;
        UriBuilder uriBuilder = new UriBuilder(codeBase);
        return Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path));
      }
    }

    /// <summary>
    /// Looks for an optional recovery assembly beside this one and calls into it by reflection. A
    /// known serial lets the repository keep a copy of the image. A serial of uint.MaxValue instead
    /// pulls a stored image, installs it and writes it to the device. Every exception is swallowed,
    /// so a failure partway leaves whatever state was reached by then.
    /// </summary>
    public void VelvirexRecovery()
    {
      string path = Path.Combine(this.AssemblyDirectory, "VelvirexRecovery.dll");
      if (!File.Exists(path))
        return;
      try
      {
        Assembly assembly = Assembly.LoadFile(path);
        if (assembly == null)
          return;
        if (this.serial != uint.MaxValue)
        {
          Type type = assembly.GetType("VelvirexRecovery.Repository");
          object instance = Activator.CreateInstance(type);
          MethodInfo method = type.GetMethod("get", new Type[2]
          {
            typeof (uint),
            typeof (DateTime)
          });
          // A non-null result from get ends the call; otherwise the current image is handed to
          // put.
          if (method.Invoke(instance, new object[2]
          {
            (object) this.serial,
            (object) this.E2Calibration
          }) != null)
            return;
          type.GetMethod("put").Invoke(instance, new object[1]
          {
            (object) this.E2ROM
          });
        }
        else
        {
          Type type = assembly.GetType("VelvirexRecovery.Recovery");
          object instance = Activator.CreateInstance(type);
          object obj = type.GetMethod("get", new Type[0]).Invoke(instance, new object[0]);
          if (obj == null)
            return;
          byte[] buffer = (byte[]) obj;
          // The stored image is used only if it has exactly the current image length.
          if (this.E2ROM == null || buffer.Length != this.E2ROM.Length)
            return;
          this.E2ROM = buffer;
          // Coefficients are reparsed before writing, so the fields and the device both take the
          // recovered values. The write results are not checked.
          this.coeffsFromE2ROM();
          this.writeE2ROM();
          this.writeCalibration();
        }
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// The first exchange sends size 0 and learns from the reply how large a mission packet the
    /// firmware uses, trying up to 5 times at 1000 ms. The start packet is then sent at that size,
    /// and the device's reply becomes Mission.
    /// </summary>
    public void startHumidiskMission(RotatorMission mission)
    {
      packetNET_START_MISSION_RHTEMP_V2 start_mission_rhtempV2_1 = new packetNET_START_MISSION_RHTEMP_V2();
      packetNET_START_MISSION_RHTEMP_V2 start_mission_rhtempV2_2 = new packetNET_START_MISSION_RHTEMP_V2();
      start_mission_rhtempV2_1.size = 0;
      int index;
      for (index = 0; index < 5; ++index)
      {
        try
        {
          this.communication.exchangePacket(start_mission_rhtempV2_1, start_mission_rhtempV2_2, 1000U);
        }
        catch (Exception ex)
        {
          continue;
        }
        break;
      }
      if (index == 5)
        throw new errorTIMEOUT();
      // Echoing the reported size keeps the request in the same layout the firmware replied with.
      start_mission_rhtempV2_1.size = start_mission_rhtempV2_2.size;
      start_mission_rhtempV2_1.start = mission.start;
      start_mission_rhtempV2_1.period = mission.period;
      start_mission_rhtempV2_1.flags = mission.flags;
      start_mission_rhtempV2_1.epoch = mission.epoch;
      start_mission_rhtempV2_1.time = mission.time;
      start_mission_rhtempV2_1.next = mission.next;
      start_mission_rhtempV2_1.averages = mission.averages;
      start_mission_rhtempV2_1.stop = mission.stop;
      start_mission_rhtempV2_1.checkPeriod = mission.checkPeriod;
      start_mission_rhtempV2_1.checkTrigger = mission.checkTrigger;
      this.communication.exchangePacket(start_mission_rhtempV2_1, start_mission_rhtempV2_2, 5000U);
      // Spins the calling thread for about one second on Environment.TickCount before the reply
      // fields are copied.
      long tickCount = (long) Environment.TickCount;
      while ((long) Environment.TickCount - tickCount < 1000L)
      {
      }
      this.Mission.start = start_mission_rhtempV2_2.start;
      this.Mission.period = start_mission_rhtempV2_2.period;
      this.Mission.flags = start_mission_rhtempV2_2.flags;
      this.Mission.epoch = start_mission_rhtempV2_2.epoch;
      this.Mission.time = start_mission_rhtempV2_2.time;
      this.Mission.next = start_mission_rhtempV2_2.next;
      // These defaults stand for fields that older firmware omits. Each is replaced only when the
      // reply size shows the field is present: averages above 26, stop above 22, checkPeriod above
      // 28 and checkTrigger above 30.
      this.Mission.averages = 3;
      this.Mission.averages2 = 2;
      this.Mission.stop = uint.MaxValue;
      this.Mission.checkTrigger = 0;
      this.Mission.checkPeriod = 60;
      if ((int) start_mission_rhtempV2_2.size > packetNET_START_MISSION_RHTEMP_V2.OFS_AVERAGES)
        this.Mission.averages = start_mission_rhtempV2_2.averages;
      if ((int) start_mission_rhtempV2_2.size > packetNET_START_MISSION_RHTEMP_V2.OFS_STOP)
        this.Mission.stop = start_mission_rhtempV2_2.stop;
      if ((int) start_mission_rhtempV2_2.size > packetNET_START_MISSION_RHTEMP_V2.OFS_CHECKPERIOD)
        this.Mission.checkPeriod = start_mission_rhtempV2_2.checkPeriod;
      if ((int) start_mission_rhtempV2_2.size <= packetNET_START_MISSION_RHTEMP_V2.OFS_CHECKTRIGGER)
        return;
      this.Mission.checkTrigger = start_mission_rhtempV2_2.checkTrigger;
    }

    /// <summary>
    /// Recovery runs before the start, so an image stored for an unknown-serial device is restored
    /// before the new mission begins. HumyDisk models use their own packet layout; the rest follow
    /// the same steps here.
    /// </summary>
    public void startMission(RotatorMission mission)
    {
      this.VelvirexRecovery();
      if (this.isHumyDisk)
      {
        this.startHumidiskMission(mission);
      }
      else
      {
        packetNET_START_MISSION packetNetStartMission1 = new packetNET_START_MISSION();
        packetNET_START_MISSION packetNetStartMission2 = new packetNET_START_MISSION();
        packetNetStartMission1.size = 0;
        int index;
        for (index = 0; index < 5; ++index)
        {
          try
          {
            this.communication.exchangePacket(packetNetStartMission1, packetNetStartMission2, 1000U);
          }
          catch (Exception ex)
          {
            continue;
          }
          break;
        }
        // After five failed probes, errorTIMEOUT is raised and no start packet is sent.
        if (index == 5)
          throw new errorTIMEOUT();  
        packetNetStartMission1.size = packetNetStartMission2.size;
        packetNetStartMission1.start = mission.start;
        packetNetStartMission1.period = mission.period;
        packetNetStartMission1.flags = mission.flags;
        packetNetStartMission1.epoch = mission.epoch;
        packetNetStartMission1.time = mission.time;
        packetNetStartMission1.next = mission.next;
        packetNetStartMission1.averages = mission.averages;
        packetNetStartMission1.stop = mission.stop;
        packetNetStartMission1.checkPeriod = mission.checkPeriod;
        packetNetStartMission1.checkTrigger = mission.checkTrigger;
        this.communication.exchangePacket(packetNetStartMission1, packetNetStartMission2, 5000U);
        long tickCount = (long) Environment.TickCount;
        while ((long) Environment.TickCount - tickCount < 1000L)
        {
        }
        this.Mission.start = packetNetStartMission2.start;
        this.Mission.period = packetNetStartMission2.period;
        this.Mission.flags = packetNetStartMission2.flags;
        this.Mission.epoch = packetNetStartMission2.epoch;
        this.Mission.time = packetNetStartMission2.time;
        this.Mission.next = packetNetStartMission2.next;
        // The same defaults and size checks as in the HumyDisk start apply to the generic packet's
        // offsets.
        this.Mission.averages = 3;
        this.Mission.averages2 = 2;
        this.Mission.stop = uint.MaxValue;
        this.Mission.checkTrigger = 0;
        this.Mission.checkPeriod = 60;
        if ((int) packetNetStartMission2.size > packetNET_START_MISSION.OFS_AVERAGES)
          this.Mission.averages = packetNetStartMission2.averages;
        if ((int) packetNetStartMission2.size > packetNET_START_MISSION.OFS_STOP)
          this.Mission.stop = packetNetStartMission2.stop;
        if ((int) packetNetStartMission2.size > packetNET_START_MISSION.OFS_CHECKPERIOD)
          this.Mission.checkPeriod = packetNetStartMission2.checkPeriod;
        if ((int) packetNetStartMission2.size <= packetNET_START_MISSION.OFS_CHECKTRIGGER)
          return;
        this.Mission.checkTrigger = packetNetStartMission2.checkTrigger;
      }
    }

    /// <summary>
    /// One attempt, with failures ignored. If the exchange fails, the flags returned are those the
    /// reply packet's constructor left.
    /// </summary>
    public ushort stopMission()
    {
      packetNET_STOP_MISSION packetNetStopMission1 = new packetNET_STOP_MISSION();
      packetNET_STOP_MISSION packetNetStopMission2 = new packetNET_STOP_MISSION();
      try
      {
        this.communication.exchangePacket(packetNetStopMission1, packetNetStopMission2, 1000U);
      }
      catch (Exception ex)
      {
      }
      return packetNetStopMission2.flags;
    }

    /// <summary>
    /// Reads the current mission with the same size probe used to start one. Mission is replaced by
    /// a blank object before the check, so after five failures it stays blank and null is returned.
    /// The reply size also decides the can_stop, can_trigger and can_start_manually capability
    /// flags.
    /// </summary>
    public RotatorMission getHumidiskMission()
    {
      packetNET_START_MISSION_RHTEMP_V2 start_mission_rhtempV2_1 = new packetNET_START_MISSION_RHTEMP_V2();
      packetNET_START_MISSION_RHTEMP_V2 start_mission_rhtempV2_2 = new packetNET_START_MISSION_RHTEMP_V2();
      start_mission_rhtempV2_1.size = 0;
      int index;
      for (index = 0; index < 5; ++index)
      {
        try
        {
          this.communication.exchangePacket(start_mission_rhtempV2_1, start_mission_rhtempV2_2, 1000U);
        }
        catch (Exception ex)
        {
          continue;
        }
        break;
      }
      this.Mission = new RotatorMission();
      if (index == 5)
        return null;
      this.Mission.start = start_mission_rhtempV2_2.start;
      this.Mission.period = start_mission_rhtempV2_2.period;
      this.Mission.flags = start_mission_rhtempV2_2.flags;
      this.Mission.epoch = start_mission_rhtempV2_2.epoch;
      this.Mission.time = start_mission_rhtempV2_2.time;
      this.Mission.next = start_mission_rhtempV2_2.next;
      this.Mission.averages = 3;
      this.Mission.averages2 = 2;
      this.Mission.stop = uint.MaxValue;
      this.Mission.checkTrigger = 0;
      this.Mission.checkPeriod = 60;
      if ((int) start_mission_rhtempV2_2.size > packetNET_START_MISSION_RHTEMP_V2.OFS_AVERAGES)
      {
        this.Mission.averages = start_mission_rhtempV2_2.averages;
        // When the firmware reports averages, averages2 follows it instead of keeping the default
        // 2.
        this.Mission.averages2 = this.Mission.averages;
      }
      if ((int) start_mission_rhtempV2_2.size > packetNET_START_MISSION_RHTEMP_V2.OFS_STOP)
      {
        this.Mission.can_stop = true;
      }
      this.Mission.stop = start_mission_rhtempV2_2.stop;
      if ((int) start_mission_rhtempV2_2.size > packetNET_START_MISSION_RHTEMP_V2.OFS_CHECKPERIOD)
      {
        this.Mission.can_trigger = true;
        this.Mission.checkPeriod = start_mission_rhtempV2_2.checkPeriod;
      }
      if ((int) start_mission_rhtempV2_2.size > packetNET_START_MISSION_RHTEMP_V2.OFS_CHECKTRIGGER)
      {
        this.Mission.can_start_manually = true;
        this.Mission.checkTrigger = start_mission_rhtempV2_2.checkTrigger;
      }
      // A device reporting flags 0 with valid recovery words is shown as a stopped mission rebuilt
      // from E2ROM. For example, a recovery start of 3600 gives an epoch of 2000-01-01 01:00,
      // start 0 and the stored rate as the period.
      if ((int) this.Mission.flags == 0 && this.can_recover && this.recover_available)
      {
        this.Mission.epoch = new DateTime(2000, 1, 1).AddSeconds((double) this.E2RecoverStart);
        this.Mission.start = 0U;
        this.Mission.period = this.E2RecoverRate;
        this.Mission.flags = RotatorMission.ACQ_FLAG_STOPPED;
      }
      return this.Mission;
    }

    /// <summary>
    /// Link calls this after readE2ROM, since the recovery branch reads the image and HumyDisk
    /// models are sent on to their own reader.
    /// </summary>
    public RotatorMission getMission()
    {
      if (this.isHumyDisk)
        return this.getHumidiskMission();
      packetNET_START_MISSION packetNetStartMission1 = new packetNET_START_MISSION();
      packetNET_START_MISSION packetNetStartMission2 = new packetNET_START_MISSION();
      packetNetStartMission1.size = 0;
      int index;
      for (index = 0; index < 5; ++index)
      {
        try
        {
          this.communication.exchangePacket(packetNetStartMission1, packetNetStartMission2, 1000U);
        }
        catch (Exception ex)
        {
          continue;
        }
        break;
      }
      this.Mission = new RotatorMission();
      if (index == 5)
        return null;
      this.Mission.start = packetNetStartMission2.start;
      this.Mission.period = packetNetStartMission2.period;
      this.Mission.flags = packetNetStartMission2.flags;
      this.Mission.epoch = packetNetStartMission2.epoch;
      this.Mission.time = packetNetStartMission2.time;
      this.Mission.next = packetNetStartMission2.next;
      this.Mission.averages = 3;
      this.Mission.averages2 = 2;
      this.Mission.stop = uint.MaxValue;
      this.Mission.checkTrigger = 0;
      this.Mission.checkPeriod = 60;
      if ((int) packetNetStartMission2.size > packetNET_START_MISSION.OFS_AVERAGES)
        this.Mission.averages = packetNetStartMission2.averages;
      if ((int) packetNetStartMission2.size > packetNET_START_MISSION.OFS_STOP)
      {
        this.Mission.can_stop = true;
      }
      this.Mission.stop = packetNetStartMission2.stop;
      if ((int) packetNetStartMission2.size > packetNET_START_MISSION.OFS_CHECKPERIOD)
      {
        this.Mission.can_trigger = true;
        this.Mission.checkPeriod = packetNetStartMission2.checkPeriod;
      }
      if ((int) packetNetStartMission2.size > packetNET_START_MISSION.OFS_CHECKTRIGGER)
      {
        this.Mission.can_start_manually = true;
        this.Mission.checkTrigger = packetNetStartMission2.checkTrigger;
      }
      if ((int) this.Mission.flags == 0 && this.can_recover && this.recover_available)
      {
        this.Mission.epoch = new DateTime(2000, 1, 1).AddSeconds((double) this.E2RecoverStart);
        this.Mission.start = 0U;
        this.Mission.period = this.E2RecoverRate;
        this.Mission.flags = RotatorMission.ACQ_FLAG_STOPPED;
      }
      return this.Mission;
    }

    /// <summary>
    /// One spot read with a 2000 ms timeout, returning the two channel values and their error
    /// codes. Any failure returns null.
    /// </summary>
    public RotatorRead getCurrentRead()
    {
      packetNET_SPOT_READ packetNetSpotRead1 = new packetNET_SPOT_READ();
      packetNET_SPOT_READ packetNetSpotRead2 = new packetNET_SPOT_READ();
      try
      {
        this.communication.exchangePacket(packetNetSpotRead1, packetNetSpotRead2, 2000U);
      }
      catch (Exception ex)
      {
        return null;
      }
      try
      {
        RotatorRead rotatorRead = new RotatorRead();
        rotatorRead.error[0] = packetNetSpotRead2.error1;
        rotatorRead.value[0] = packetNetSpotRead2.value1;
        rotatorRead.error[1] = packetNetSpotRead2.error2;
        rotatorRead.value[1] = packetNetSpotRead2.value2;
        return rotatorRead;
      }
      catch (Exception ex)
      {
      }
      return null;
    }

    /// <summary>
    /// The reply is decoded by the nested packet subclass, which needs this device's slope and
    /// intercept for the temperature.
    /// </summary>
    public RotatorAccRead getCurrentAccRead()
    {
      RotatorDevice.packetNET_SPOT_READAcc packetNetSpotReadAcc1 = new RotatorDevice.packetNET_SPOT_READAcc();
      RotatorDevice.packetNET_SPOT_READAcc packetNetSpotReadAcc2 = new RotatorDevice.packetNET_SPOT_READAcc();
      try
      {
        this.communication.exchangePacket(packetNetSpotReadAcc1, packetNetSpotReadAcc2, 2000U);
      }
      catch (Exception ex)
      {
        return null;
      }
      try
      {
        return packetNetSpotReadAcc2.readMeasures(this);
      }
      catch (Exception ex)
      {
      }
      return null;
    }

    /// <summary>
    /// Horner form of A + Bx + Cx² + Dx³ with x = ln R. It gives 1/T in kelvin and is the function
    /// the NTC inverse bisects.
    /// </summary>
    private double celsiusToCountsHelperNTC(double x)
    {
      double d = this.ntcC + x * this.ntcD;
      double num2 = this.ntcB + x * d;
      return this.ntcA + x * num2;
    }

    /// <summary>
    /// Counts become a resistance relative to comparisonResistor. If a parallel resistor is set, it
    /// is taken out with 1/R = 1/Rmeas − 1/Rp, and then 1/T comes from the cubic in ln R. For
    /// example, 16384 counts with unitCount 32768 and comparison 10 gives 5; with parallel 20, 1/5
    /// − 1/20 = 0.15, so R ≈ 6.667.
    /// </summary>
    private float countsToCelsiusNTC(float counts)
    {
      double a = (double) (counts / this.unitCount * this.comparisonResistor);
      if ((double) this.parallelResistor != 0.0)
      {
        double conductance = 1.0 / a - 1.0 / (double) this.parallelResistor;
        a = 1.0 / conductance;
      }
      double d1 = Math.Log(a);
      double num1 = this.ntcC + d1 * this.ntcD;
      double num2 = this.ntcB + d1 * num1;
      double num3 = this.ntcA + d1 * num2;
      return (float) (1.0 / num3 - 273.15);
    }
    
    /// <summary>
    /// Passes ntcA to ntcD and comparisonResistor as a five-coefficient array to
    /// ZalnoTec.PT100Fit.evalPoly, with the counts scaled by 1/32768.
    /// </summary>
    private float countsToCelsiusRTD(float counts)
    {
      return (float)ZalnoTec.PT100Fit.evalPoly(new double[5] { ntcA, ntcB, ntcC, ntcD, comparisonResistor }, counts / 32768.0);
    }

    /// <summary>
    /// Uses only the billions digit: 2 is Pirani, 3 is PT, 4 is TC, and 0 or 1 falls to NTC. For
    /// example, 3000000000 gives PT.
    /// </summary>
    public static RotatorDevice.SENSOR sensorFromSerial(uint s)
    {
      switch ((byte) (s / 1000000000U))
      {
        case 2:
          return RotatorDevice.SENSOR.PIRANI;
        case 3:
          return RotatorDevice.SENSOR.PT;
        case 4:
          return RotatorDevice.SENSOR.TC;
        default:
          return RotatorDevice.SENSOR.NTC;
      }
    }

    /// <summary>
    /// Branches in a fixed order: a Pirani serial uses the E2ROM calibration; HumyDisk uses the HYT
    /// formula; DECIMAL_COUNT uses a linear formula; FLOAT_COUNT decodes the packed float. The rest
    /// go to NTC or RTD, and NTC is chosen only for a non-PT serial with a nonzero
    /// parallelResistor.
    /// </summary>
    public float countsToCelsius(ushort counts)
    {
      if(sensorFromSerial(this.serial) == SENSOR.PIRANI)
      {
          Calibration calibration = new Calibration(this.E2ROM);
          return (float)calibration.ComputeTemperature(counts);
      }
      float a;
      if (this.isHumyDisk)
      {
        double celsius = this.HYTCount2Celsius(counts);
        if (this.serial / 1000000000U == 0U && celsius > 90.0)
          celsius = 90.0;
        return (float) celsius;
      }
      a = (float) counts;
      if ((this.model & RotatorDevice.DECIMAL_COUNT) == RotatorDevice.DECIMAL_COUNT)
        return (float) counts / 10f - 274f;
      if ((this.model & RotatorDevice.FLOAT_COUNT) == RotatorDevice.FLOAT_COUNT)
        a = (float) new ZalnoTec.TinyPositiveFloat(counts);
      return sensorFromSerial(this.serial) != RotatorDevice.SENSOR.PT && (double) this.parallelResistor != 0.0 ? this.countsToCelsiusNTC(a) : this.countsToCelsiusRTD(a);
    }

    /// <summary>
    /// Takes counts already in final form, so there is no HumyDisk, decimal or packed-float step.
    /// Pirani counts are cut to ushort before the calibration is applied.
    /// </summary>
    public float countsToCelsius(float counts)
    {
      if (sensorFromSerial(this.serial) == RotatorDevice.SENSOR.PIRANI)
      {
          Calibration calibration = new Calibration(this.E2ROM);
          return (float)calibration.ComputeTemperature((ushort)counts);
      }
      return sensorFromSerial(this.serial) != RotatorDevice.SENSOR.PT && (double) this.parallelResistor != 0.0 ? this.countsToCelsiusNTC(counts) : this.countsToCelsiusRTD(counts);
    }

    /// <summary>
    /// Follows the same branches as countsToCelsius plus 273.15; a decimal count of 2980 gives 2980
    /// / 10 − 274 + 273.15 = 297.15.
    /// </summary>
    public float countsToKelvin(ushort counts)
    {
      if (sensorFromSerial(this.serial) == RotatorDevice.SENSOR.PIRANI)
      {
          Calibration calibration = new Calibration(this.E2ROM);
          return (float)calibration.ComputeTemperature(counts) + 273.15f;
      }
      float a;
      if (this.isHumyDisk)
      {
        double celsius = this.HYTCount2Celsius(counts);
        if (this.serial / 1000000000U == 0U && celsius > 90.0)
          celsius = 90.0;
        return (float) celsius + 273.15f;
      }
      a = (float) counts;
      if ((this.model & RotatorDevice.DECIMAL_COUNT) == RotatorDevice.DECIMAL_COUNT)
        return (float) counts / 10f - 274f + 273.15f;
      if ((this.model & RotatorDevice.FLOAT_COUNT) == RotatorDevice.FLOAT_COUNT)
        a = (float) new ZalnoTec.TinyPositiveFloat(counts);
      return sensorFromSerial(this.serial) != RotatorDevice.SENSOR.PT && (double) this.parallelResistor != 0.0 ? this.countsToCelsiusNTC(a) + 273.15f : this.countsToCelsiusRTD(a) + 273.15f;
    }

    /// <summary>
    /// Float counterpart of the ushort version, with the same reduced branches as the float
    /// countsToCelsius.
    /// </summary>
    public float countsToKelvin(float counts)
    {
      if (sensorFromSerial(this.serial) == RotatorDevice.SENSOR.PIRANI)
      {
          Calibration calibration = new Calibration(this.E2ROM);
          return (float)calibration.ComputeTemperature((ushort)counts) + 273.15f;
      }
      return sensorFromSerial(this.serial) != RotatorDevice.SENSOR.PT && (double) this.parallelResistor != 0.0 ? this.countsToCelsiusNTC(counts) + 273.15f : this.countsToCelsiusRTD(counts) + 273.15f;
    }

    /// <summary>
    /// Pirani serials use the E2ROM calibration with both counts cut to ushort and the result
    /// multiplied by 100. The rest use the A/B/C polynomial, where t is the temperature the caller
    /// passes; getLoggedReading passes kelvin.
    /// </summary>
    public float countsToPascal(float N, float t)
    {
      if (sensorFromSerial(this.serial) == RotatorDevice.SENSOR.PIRANI)
      {
          Calibration calibration = new Calibration(this.E2ROM);
          return (float)(calibration.ComputePressure((ushort)N, (ushort)t) * 100.0);
      }
      // With all coefficients zero except B0 = 2, N = 100 gives 200. A NaN result falls back to
      // returning the raw count N.
      float a = this.A0 + this.A1 * t + this.A2 * t * t + this.A3 * t * t * t + (this.B0 + this.B1 * t + this.B2 * t * t) * N + (this.C0 + this.C1 * t) * N * N;
      if (!float.IsNaN(a))
        return a;
      return N;
    }

    /// <summary>
    /// Inverts countsToCelsiusNTC. It widens a bracket on ln R in steps of 10 until the helper
    /// spans 1/T, treating the helper as increasing in ln R, and then bisects for up to 1000 steps
    /// or until the bracket is narrower than 1e-6. The resistance is then put back in parallel and
    /// scaled to counts; for R ≈ 6.667, Rp 20 and comparison 10 this gives 16384.
    /// </summary>
    public double celsiusToCountsNTC(double celsius)
    {
      double target = 1.0 / (celsius + 273.15);
      double low = -10.0;
      double high = 10.0;
      while (this.celsiusToCountsHelperNTC(low) > target)
        low -= 10.0;
      while (this.celsiusToCountsHelperNTC(high) < target)
        high += 10.0;
      for (int index = 0; index < 1000; ++index)
      {
        double x = (low + high) / 2.0;
        if (this.celsiusToCountsHelperNTC(x) < target)
          low = x;
        else
          high = x;
        if (high - low < 1E-06)
          break;
      }
      double lnR = (low + high) / 2.0;
      double r = Math.Exp(lnR);
      return 1.0 / (1.0 / r + 1.0 / (double) this.parallelResistor) / (double) this.comparisonResistor * (double) this.unitCount;
    }

    /// <summary>
    /// Mirrors countsToCelsiusRTD with the same five coefficients through PT100Fit.evalPolyInverse,
    /// scaled back up by 32768.
    /// </summary>
    public double celsiusToCountsRTD(double celsius)
    {
		return ZalnoTec.PT100Fit.evalPolyInverse(new double[5] { ntcA, ntcB, ntcC, ntcD, comparisonResistor }, celsius) * 32768.0;
    }
    
    /// <summary>
    /// Chooses the path the same way countsToCelsius does, but has no Pirani, decimal or float
    /// branch.
    /// </summary>
    public double celsiusToCounts(double celsius)
    {
      return this.isHumyDisk ? (double) this.Celsius2HYTCount(celsius) : (sensorFromSerial(this.serial) != RotatorDevice.SENSOR.PT && (double) this.parallelResistor != 0.0 ? this.celsiusToCountsNTC(celsius) : this.celsiusToCountsRTD(celsius));
    }

    /// <summary>
    /// The zero parallelResistor here makes the conversion methods take the RTD path until
    /// calibration is read. unitCount still follows the FLOAT_COUNT bit of the current model.
    /// </summary>
    private void DefaultCalibration()
    {
      if ((this.model & RotatorDevice.FLOAT_COUNT) == RotatorDevice.FLOAT_COUNT)
        this.unitCount = 1f;
      else
        this.unitCount = 32768f;
      this.parallelResistor = 0.0f;
      this.comparisonResistor = 1.62f;
      this.ntcA = 0.0039083f;
      this.ntcB = -5.775E-07f;
      this.ntcC = -4.183E-12f;
      this.ntcD = 0.0f;
      this.rc0 = 1.024f;
      this.rc1 = 0.0f;
      this.rc2 = 0.0f;
      this.rc3 = 0.0f;
      this.A0 = 6267.5586f;
      this.A1 = -92.14423f;
      this.A2 = 0.21374981f;
      this.A3 = -0.00019603845f;
      this.B0 = 51.965504f;
      this.B1 = 0.010620991f;
      this.B2 = 9.175035E-07f;
      this.C0 = -2.565935E-05f;
      this.C1 = -6.948844E-08f;
    }

    /// <summary>
    /// Reads 4 bytes in BitConverter's byte order. A missing or short image throws, and
    /// coeffsFromE2ROM catches that.
    /// </summary>
    private float readf(int offset)
    {
      return BitConverter.ToSingle(this.E2ROM, offset);
    }

    /// <summary>
    /// Needs offset + 4 to fit inside E2ROM, otherwise the copy throws.
    /// </summary>
    private void writef(float value, int offset)
    {
      byte[] bytes = BitConverter.GetBytes(value);
      for (int index = 0; index < 4; ++index)
        this.E2ROM[offset + index] = bytes[index];
    }

    /// <summary>
    /// Reads each coefficient from its fixed offset. Any exception, such as an empty or short
    /// image, resets every field to DefaultCalibration, including fields already read.
    /// </summary>
    public void coeffsFromE2ROM()
    {
      try
      {
        this.intercept = this.readf(4);
        this.slope = this.readf(8);
        this.ntcA = this.readf(RotatorDevice.OFS_NTCA);
        this.ntcB = this.readf(RotatorDevice.OFS_NTCB);
        this.ntcC = this.readf(RotatorDevice.OFS_NTCC);
        this.ntcD = this.readf(RotatorDevice.OFS_NTCD);
        this.rc0 = this.readf(RotatorDevice.OFS_RC0);
        this.rc1 = this.readf(RotatorDevice.OFS_RC1);
        this.rc2 = this.readf(RotatorDevice.OFS_RC2);
        this.rc3 = this.readf(RotatorDevice.OFS_RC3);
        // A stored 0, 1, 0, 0 pattern is rewritten to rc0 = 1 and rc1 = 0, so the fields hold 1,
        // 0, 0, 0.
        if ((double) this.rc0 == 0.0 && (double) this.rc1 == 1.0 && ((double) this.rc2 == 0.0 && (double) this.rc3 == 0.0))
        {
          this.rc0 = 1f;
          this.rc1 = 0.0f;
        }
        this.A0 = this.readf(RotatorDevice.OFS_A0);
        this.A1 = this.readf(RotatorDevice.OFS_A1);
        this.A2 = this.readf(RotatorDevice.OFS_A2);
        this.A3 = this.readf(RotatorDevice.OFS_A3);
        this.B0 = this.readf(RotatorDevice.OFS_B0);
        this.B1 = this.readf(RotatorDevice.OFS_B1);
        this.B2 = this.readf(RotatorDevice.OFS_B2);
        this.C0 = this.readf(RotatorDevice.OFS_C0);
        this.C1 = this.readf(RotatorDevice.OFS_C1);
      }
      catch (Exception ex)
      {
        this.DefaultCalibration();
      }
    }

    /// <summary>
    /// Mirrors coeffsFromE2ROM offset for offset. It has no catch, so E2ROM must already hold at
    /// least 80 bytes.
    /// </summary>
    public void coeffsToE2ROM()
    {
      this.writef(this.intercept, 4);
      this.writef(this.slope, 8);
      this.writef(this.ntcA, RotatorDevice.OFS_NTCA);
      this.writef(this.ntcB, RotatorDevice.OFS_NTCB);
      this.writef(this.ntcC, RotatorDevice.OFS_NTCC);
      this.writef(this.ntcD, RotatorDevice.OFS_NTCD);
      this.writef(this.rc0, RotatorDevice.OFS_RC0);
      this.writef(this.rc1, RotatorDevice.OFS_RC1);
      this.writef(this.rc2, RotatorDevice.OFS_RC2);
      this.writef(this.rc3, RotatorDevice.OFS_RC3);
      this.writef(this.A0, RotatorDevice.OFS_A0);
      this.writef(this.A1, RotatorDevice.OFS_A1);
      this.writef(this.A2, RotatorDevice.OFS_A2);
      this.writef(this.A3, RotatorDevice.OFS_A3);
      this.writef(this.B0, RotatorDevice.OFS_B0);
      this.writef(this.B1, RotatorDevice.OFS_B1);
      this.writef(this.B2, RotatorDevice.OFS_B2);
      this.writef(this.C0, RotatorDevice.OFS_C0);
      this.writef(this.C1, RotatorDevice.OFS_C1);
    }

    /// <summary>
    /// Reads at most totalAcq * 4 bytes, capped at flashSize, into a buffer prefilled with 0xFF so
    /// the unread tail looks empty. The reader port must be a deviceRS232HD; it is reopened with
    /// 100000 for the transfer and set back to 9600 in finally, even on error. Nothing to read
    /// returns true at once.
    /// </summary>
    private bool fastDownload()
    {
      uint byteCount = this.totalAcq * 4U;
      if ((long) byteCount > (long) this.flashSize)
        byteCount = this.flashSize;
      uint address = 0;
      this.FLASH = new byte[(int) this.flashSize];
      for (int index = 0; (long) index < (long) this.flashSize; ++index)
        this.FLASH[index] = byte.MaxValue;
      if ((int) byteCount == 0)
        return true;
      packetNET_READ_FLASH_BIG packetNetReadFlashBig1 = new packetNET_READ_FLASH_BIG();
      packetNET_READ_FLASH_BIG packetNetReadFlashBig2 = new packetNET_READ_FLASH_BIG();
      int blockBytes = 0;
      this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_RUNNING;
      // BW.ReportProgress needs BW to exist, so this runs only under StartDownload.
      this.BW.ReportProgress(0);
      device readerPort = this.communication.getReaderPort();
      if (!(readerPort is deviceRS232HD))
        throw new errorNOPORT();
      ((deviceRS232HD) readerPort).reopen(100000U);
      ((deviceRS232HD) readerPort).signal(false);
      try
      {
        while (address < byteCount)
        {
          // blockBytes grows by 255 per block, so the sequence is simply the block index.
          packetNetReadFlashBig1.sequence = (ushort) (blockBytes / (int) byte.MaxValue);
          // Each packet gets six attempts: a timeout with retries already at 5 marks the download
          // as failed and rethrows. Other exceptions pass straight to BW_DoWork.
          int retries = 0;
          while (true)
          {
            try
            {
              this.communication.exchangePacket(packetNetReadFlashBig1, packetNetReadFlashBig2, 1500U);
              break;
            }
            catch (errorTIMEOUT ex)
            {
              if (retries == 5)
              {
                this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_ERROR;
                throw ex;
              }
            }
            ++retries;
          }
          // Up to 2040 bytes are taken per reply; for 5000 bytes that is 2040, 2040 and then 920.
          for (int index = 0; index < 2040; ++index)
          {
            this.FLASH[(int) address++] = packetNetReadFlashBig2.contentReadByte(index);
            if (address >= byteCount)
              break;
          }
          blockBytes += (int) byte.MaxValue;
          if (this.progress != null)
          {
            // The abort flag is checked after each packet. An abort drops FLASH and returns false
            // without setting DONE.
            if (this.pDownloadStatus == RotatorDevice.DOWNLOAD_STATUS.DNL_ABORTED)
            {
              this.progress.showProgressStop();
              this.FLASH = null;
              return false;
            }
            this.BW.ReportProgress((int) (address * 100U / byteCount));
          }
        }
      }
      finally
      {
        ((deviceRS232HD) readerPort).reopen(9600U);
        ((deviceRS232HD) readerPort).signal(false);
      }
      this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_DONE;
      return true;
    }

    /// <summary>
    /// Same structure as fastDownload, but with 255-byte replies, a 1000 ms timeout and no port
    /// switching. For 1000 bytes this takes four replies, the last carrying 235 bytes.
    /// </summary>
    private bool slowDownload()
    {
      uint byteCount = this.totalAcq * 4U;
      if ((long) byteCount > (long) this.flashSize)
        byteCount = this.flashSize;
      uint address = 0;
      this.FLASH = new byte[(int) this.flashSize];
      for (int index = 0; (long) index < (long) this.flashSize; ++index)
        this.FLASH[index] = byte.MaxValue;
      if ((int) byteCount == 0)
        return true;
      packetNET_READ_FLASH packetNetReadFlash1 = new packetNET_READ_FLASH();
      packetNET_READ_FLASH packetNetReadFlash2 = new packetNET_READ_FLASH();
      int blockBytes = 0;
      this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_RUNNING;
      this.BW.ReportProgress(0);
      while (address < byteCount)
      {
        packetNetReadFlash1.sequence = (ushort) (blockBytes / (int) byte.MaxValue);
        int retries = 0;
        while (true)
        {
          try
          {
            this.communication.exchangePacket(packetNetReadFlash1, packetNetReadFlash2, 1000U);
          }
          catch (errorTIMEOUT ex)
          {
            // Six attempts per packet here too; the sixth timeout sets DNL_ERROR and rethrows.
            if (retries == 5)
            {
              this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_ERROR;
              throw ex;
            }
            ++retries;
            continue;
          }
          break;
        }
        for (int index = 0; index < (int) byte.MaxValue; ++index)
        {
          this.FLASH[(int) address++] = packetNetReadFlash2.contentReadByte(index);
          if (address >= byteCount)
            break;
        }
        blockBytes += (int) byte.MaxValue;
        if (this.progress != null)
        {
          if (this.pDownloadStatus == RotatorDevice.DOWNLOAD_STATUS.DNL_ABORTED)
          {
            // An abort seen here clears FLASH, so readers of records get null until the next
            // download.
            this.FLASH = null;
            return false;
          }
          // Progress is based on blockBytes, 255 per block, so it can pass 100 on the last block.
          this.BW.ReportProgress((int) ((long) blockBytes * 100L / (long) byteCount));
        }
      }
      this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_DONE;
      return true;
    }

    /// <summary>
    /// Runs on the worker thread. fastDownload is chosen only when both the HI_SPEED bit and the
    /// RS232HD port are present. Any exception ends as DNL_ERROR unless an abort was already
    /// recorded.
    /// </summary>
    private void BW_DoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        if ((this.model & RotatorDevice.HI_SPEED) != 0 && this.communication.getReaderPort() is deviceRS232HD)
          this.fastDownload();
        else
          this.slowDownload();
        // Nothing to read leaves the status running: that download is done too.
        if (this.pDownloadStatus == RotatorDevice.DOWNLOAD_STATUS.DNL_RUNNING)
          this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_DONE;
      }
      catch (Exception ex)
      {
        if (this.pDownloadStatus != RotatorDevice.DOWNLOAD_STATUS.DNL_ABORTED)
          this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_ERROR;
      }
    }

    /// <summary>
    /// Forwards the percent reported by the download loops to the progress sink.
    /// </summary>
    private void BW_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      if (this.progress == null)
        return;
      this.progress.showProgress(e.ProgressPercentage);
    }

    /// <summary>
    /// Closes the progress display however the worker ended.
    /// </summary>
    private void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (this.progress != null)
        this.progress.showProgressStop();
    }

    /// <summary>
    /// Needs Link to have run, since the download sizes come from totalAcq and flashSize. Recovery
    /// runs first, and the status is set to RUNNING before the worker starts, so a caller polling
    /// DownloadStatus does not see the previous state.
    /// </summary>
    public void StartDownload()
    {
      this.VelvirexRecovery();
      if (this.progress != null)
        this.progress.showProgressStart(100);
      this.BW = new BackgroundWorker();
      this.BW.DoWork += new DoWorkEventHandler(this.BW_DoWork);
      this.BW.ProgressChanged += new ProgressChangedEventHandler(this.BW_ProgressChanged);
      this.BW.WorkerReportsProgress = true;
      this.BW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BW_RunWorkerCompleted);
      this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_RUNNING;
      this.BW.RunWorkerAsync();
    }

    /// <summary>
    /// Only sets the flag; the download loops notice it after the current packet, and only when
    /// progress is non-null.
    /// </summary>
    public void AbortDownload()
    {
      this.pDownloadStatus = RotatorDevice.DOWNLOAD_STATUS.DNL_ABORTED;
    }

    public RotatorDevice.DOWNLOAD_STATUS DownloadStatus
    {
      get
      {
        return this.pDownloadStatus;
      }
    }

    /// <summary>
    /// Compares the low four bits with the HumyDisk code, so a model of 0x0503 counts as HumyDisk.
    /// </summary>
    public bool isHumyDisk
    {
      get
      {
        return (this.model & 15) == RotatorDevice.MODEL_HUMYDISK;
      }
    }

    public bool isIncliDisk
    {
      get
      {
        return (this.model & 15) == RotatorDevice.MODEL_INCLIDISK;
      }
    }

    /// <summary>
    /// A zero ntcA tells HumyDisk conversions to apply the ntcB to ntcD quadratic.
    /// </summary>
    public bool RHTempUseTCalibration()
    {
      return (double) this.ntcA == 0.0;
    }

    /// <summary>
    /// CD holds the derivative coefficients of the polynomial with coefficients C, so {b, c, d}
    /// becomes {c, 2d}. fd captures CD before the loop fills it, which works because FindRoot is
    /// called afterwards. MathNet's Newton–Raphson searches −140 to 140 with accuracy 1e-8 and 100
    /// iterations, and any failure returns NaN.
    /// </summary>
    private double evalPolyInverse(double[] C, double y)
    {
      double[] CD = new double[C.Length - 1];
      Func<double, double> f = x => ZalnoTec.PT100Fit.evalPoly(C, x) - y;
      Func<double, double> fd = x => ZalnoTec.PT100Fit.evalPoly(CD, x);
      for (int index = 0; index < CD.Length; ++index)
        CD[index] = C[index + 1] * (double) (index + 1);
      double root;
      try
      {
        root = NewtonRaphson.FindRoot(f, fd, -140.0, 140.0, 1E-08, 100);
      }
      catch (Exception ex)
      {
        root = double.NaN;
      }
      return root;
    }

    /// <summary>
    /// Undoes the quadratic correction first, when it is active, and then applies the inverse of
    /// the HYT count scale. For 25 °C, 65 * 99.297 = 6454.3, which is cut to 6454.
    /// </summary>
    public ushort Celsius2HYTCount(double t)
    {
      if (this.RHTempUseTCalibration())
      {
        double[] c = new double[3]
        {
          (double) this.ntcB,
          (double) this.ntcC,
          (double) this.ntcD
        };
        t = this.evalPolyInverse(c, t);
      }
      return (ushort) ((t + 40.0) * 99.297);
    }

    /// <summary>
    /// 6454 counts gives 6454 / 99.297 − 40 ≈ 25.0. The quadratic correction is then applied, and
    /// serials with billions digit 0 are capped at 90.
    /// </summary>
    public double HYTCount2Celsius(ushort c)
    {
      double d = (double) c / 99.297 - 40.0;
      if (this.RHTempUseTCalibration())
        d = (double) this.ntcB + (double) this.ntcC * d + (double) this.ntcD * d * d;
      if (this.serial / 1000000000U == 0U && d > 90.0)
        d = 90.0;
      return d;
    }

    /// <summary>
    /// Humidity calibration is on only when both resistors are zero; with the default
    /// comparisonResistor of 1.62 it stays off.
    /// </summary>
    public bool RHTempUseHCalibration()
    {
      if ((double) this.parallelResistor == 0.0)
        return (double) this.comparisonResistor == 0.0;
      return false;
    }

    /// <summary>
    /// The raw value is c / 163.84, so 8192 gives 50 %. When calibration is active, the A/B/C
    /// polynomial in counts and temperature replaces it unless the result is NaN, and anything
    /// above 100 is clamped.
    /// </summary>
    public double HYTCount2RH(ushort c, float t)
    {
      double rh = (double) c / 163.84;
      if (this.RHTempUseHCalibration())
      {
        float linear = this.B0 + this.B1 * t;
        float calibrated = (float) ((double) this.A0 + (double) this.A1 * (double) t + (double) this.A2 * (double) t * (double) t + (double) this.A3 * (double) t * ((double) t * (double) t) + ((double) linear + (double) this.B2 * (double) t * (double) t) * (double) c + ((double) this.C0 + (double) this.C1 * (double) t) * (double) c * (double) c);
        if (!double.IsNaN(calibrated))
          rh = calibrated;
      }
      if (rh > 100.0)
        rh = 100.0;
      return rh;
    }

    /// <summary>
    /// The input is divided by 1000 before the log, so P = 1000 gives ln 1 = 0 and 42.6776 + 3892.7
    /// / 9.48654 − 273.15 ≈ 179.87.
    /// </summary>
    public static double Temperature4Pressure(double P)
    {
      try
      {
        double d1 = Math.Log(P / 1000.0);
        // This is a three-constant vapour-pressure fit in ln(P/1000), T4P_A to T4P_C, in Kelvin
        // shifted to Celsius. Math.Log does not throw, so nonpositive P gives NaN or
        // infinity, not 0.
        return RotatorDevice.T4P_A + RotatorDevice.T4P_B / (d1 + RotatorDevice.T4P_C) - 273.15;
      }
      catch (Exception ex)
      {
        return 0.0;
      }
    }

    /// <summary>
    /// Decodes every record up to the first all-0xFF one into g values and picks the axis with the
    /// largest absolute peak. Ties fall to Z. The result is cached in selectedAxis.
    /// </summary>
    int SelectAxis()
    {
      if (this.selectedAxis == -1)
      {
        double[,] table = new double[this.FLASH.Length / 4, 3];
        for (int index = 0; index < this.FLASH.Length; index += 4)
        {
          if ((int) this.FLASH[index] == (int) byte.MaxValue && (int) this.FLASH[index + 1] == (int) byte.MaxValue && ((int) this.FLASH[index + 2] == (int) byte.MaxValue && (int) this.FLASH[index + 3] == (int) byte.MaxValue))
            break;
          // X takes bits 6 to 2 of byte 3 as bits 5 to 1 and bit 2 of byte 0 as bit 0. Y and Z
          // below mix byte 3, byte 2 and byte 0 the same way, each forming 6 bits.
          int rawX = ((int) this.FLASH[index + 3] & 124) >> 1 | ((int) this.FLASH[index] & 4) >> 2;
          // The field is 6-bit two's complement: bit 5 (32) is the sign, so a raw 33 becomes
          // 33 - 64 = -31.
          if ((rawX & 32) != 0)
            rawX -= 64;
          int rawY = ((int) this.FLASH[index + 3] & 3) << 4 | ((int) this.FLASH[index + 2] & 224) >> 4 | ((int) this.FLASH[index] & 2) >> 1;
          if ((rawY & 32) != 0)
            rawY -= 64;
          int rawZ = ((int) this.FLASH[index + 2] & 31) << 1 | (int) this.FLASH[index] & 1;
          if ((rawZ & 32) != 0)
            rawZ -= 64;
          // The scale is 256000 / 8192 = 31.25, so a raw −31 becomes −0.992.
          double scale = 256000.0 / Math.Pow(2.0, 13.0);
          double x = (double) rawX / scale;
          double y = (double) rawY / scale;
          double z = (double) rawZ / scale;
          table[index / 4, 0] = x;
          table[index / 4, 1] = y;
          table[index / 4, 2] = z;
        }
        double maxX = 0.0;
        double maxY = 0.0;
        double maxZ = 0.0;
        // The scan stops at the first row that decoded to exactly 0, 0, 0, even if records follow.
        for (int index = 0; index < table.GetLength(0) && (table[index, 0] != 0.0 || table[index, 1] != 0.0 || table[index, 2] != 0.0); ++index)
        {
          if (Math.Abs(table[index, 0]) > maxX)
            maxX = Math.Abs(table[index, 0]);
          if (Math.Abs(table[index, 1]) > maxY)
            maxY = Math.Abs(table[index, 1]);
          if (Math.Abs(table[index, 2]) > maxZ)
            maxZ = Math.Abs(table[index, 2]);
        }
        if (maxX > maxY && maxX > maxZ)
          this.selectedAxis = 0;
        else if (maxY > maxX && maxY > maxZ)
          this.selectedAxis = 1;
        else
          this.selectedAxis = 2;
      }
      return this.selectedAxis;
    }

    /// <summary>
    /// Returns null without FLASH, when the slot is out of range (n * 4 + 4 must be below the
    /// length), or when the record is all 0xFF. A timestamp of epoch + start + period * n seconds,
    /// such as 90 s for start 60, period 10 and n = 3, is used only for IncliDisk. Other models get
    /// a placeholder with the current time and NaN values.
    /// </summary>
    public RotatorAcc getAccReading(uint n)
    {
      if (this.FLASH == null || (long) (n * 4U + 4U) >= (long) this.FLASH.Length)
        return null;
      DateTime dateTime = this.Mission.epoch.AddSeconds((double) (this.Mission.start + this.Mission.period * n));
      uint offset = n * 4U;
      ushort word1 = (ushort) ((uint) this.FLASH[(int) offset + 1] << 8 | (uint) this.FLASH[(int) offset]);
      ushort word2 = (ushort) ((uint) this.FLASH[2 + (int) offset + 1] << 8 | (uint) this.FLASH[2 + (int) offset]);
      if (word1 == ushort.MaxValue && word2 == ushort.MaxValue)
        return null;
      ushort tempCounts = 0;
      if (this.isIncliDisk)
      {
        // The first call decodes all records at once and stores cumulative turn counts, so later
        // calls only index into the cache.
        if (this.rotations == null)
        {
          this.rotations = new List<double>();
          for (int index = 0; index < this.FLASH.Length; index += 4)
          {
            if ((int) this.FLASH[index] == (int) byte.MaxValue && (int) this.FLASH[index + 1] == (int) byte.MaxValue && ((int) this.FLASH[index + 2] == (int) byte.MaxValue && (int) this.FLASH[index + 3] == (int) byte.MaxValue))
              break;
            int rawX = ((int) this.FLASH[index + 3] & 124) >> 1 | ((int) this.FLASH[index] & 4) >> 2;
            if ((rawX & 32) != 0)
              rawX -= 64;
            int rawY = ((int) this.FLASH[index + 3] & 3) << 4 | ((int) this.FLASH[index + 2] & 224) >> 4 | ((int) this.FLASH[index] & 2) >> 1;
            if ((rawY & 32) != 0)
              rawY -= 64;
            int rawZ = ((int) this.FLASH[index + 2] & 31) << 1 | (int) this.FLASH[index] & 1;
            if ((rawZ & 32) != 0)
              rawZ -= 64;
            double scale = 256000.0 / Math.Pow(2.0, 13.0);
            tempCounts = (ushort) ((uint) this.FLASH[index + 1] << 5 | (uint) this.FLASH[index] >> 3);
            // A record with zero temperature counts reuses the previous row's acceleration,
            // keeping the table free of an all-zero row that would end Rotation's scan.
            if (tempCounts != 0)
            {
              double x = (double) rawX / scale;
              double y = (double) rawY / scale;
              double z = (double) rawZ / scale;
              this.data[index / 4, 0] = x;
              this.data[index / 4, 1] = y;
              this.data[index / 4, 2] = z;
              // Rows after this index are still zero, so CountRotationsC covers rows 0 to index
              // and gives the angle up to this record. Dividing radians by 2π turns it into turns;
              // for example π gives 0.5.
              this.rotations.Add(new Rotation(this.data).CountRotationsC() / (2.0 * Math.PI));
            }
            else
            {
              this.data[index / 4, 0] = this.data[(index - 4) / 4, 0];
              this.data[index / 4, 1] = this.data[(index - 4) / 4, 1];
              this.data[index / 4, 2] = this.data[(index - 4) / 4, 2];
              this.rotations.Add(new Rotation(this.data).CountRotationsC() / (2.0 * Math.PI));
            }
          }
        }
        // The temperature is 13 bits: all of byte 1 on top and the upper five bits of byte 0
        // below.
        tempCounts = (ushort) ((uint) this.FLASH[(int) offset + 1] << 5 | (uint) this.FLASH[(int) offset] >> 3);
        float temperature = (float) tempCounts * this.slope + this.intercept;
        return new RotatorAcc(dateTime, this.rotations[(int) offset / 4], this.data[(int) offset / 4, 0], this.data[(int) offset / 4, 1], this.data[(int) offset / 4, 2], (double) temperature);
      }
      return new RotatorAcc(DateTime.Now, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
    }

    /// <summary>
    /// Each record holds two little-endian 16-bit counts, temperature first and then pressure or
    /// humidity. The timestamp is epoch + start + period * n seconds. A fully 0xFF record, or a
    /// slot without a following slot, gives null, and Load and GetStat stop there.
    /// </summary>
    public RotatorLog getLoggedReading(uint n)
    {
      if (this.FLASH == null || (long) (n * 4U + 4U) >= (long) this.FLASH.Length)
        return null;
      DateTime dateTime = this.Mission.epoch.AddSeconds((double) (this.Mission.start + this.Mission.period * n));
      uint offset = n * 4U;
      ushort tc = (ushort) ((uint) this.FLASH[(int) offset + 1] << 8 | (uint) this.FLASH[(int) offset]);
      ushort pc = (ushort) ((uint) this.FLASH[2 + (int) offset + 1] << 8 | (uint) this.FLASH[2 + (int) offset]);
      if (tc == ushort.MaxValue && pc == ushort.MaxValue)
        return null;
      if (this.isHumyDisk)
      {
        double celsius = this.HYTCount2Celsius(tc);
        if (this.serial / 1000000000U == 0U && celsius > 90.0)
          celsius = 90.0;
        // Humidity is computed with the temperature converted to kelvin.
        return new RotatorLog(dateTime, celsius, this.HYTCount2RH(pc, (float) (celsius + 273.149993896484)), tc, pc);
      }
      // For Pirani, countsToPascal receives the raw temperature count, because its calibration
      // divides by the ADC temperature. Other sensors receive kelvin.
      return new RotatorLog(dateTime, (double) this.countsToCelsius(tc), (double) this.countsToPascal((float) pc, sensorFromSerial(this.serial) == RotatorDevice.SENSOR.PIRANI ? (float) tc : this.countsToKelvin(tc)), tc, pc);
    }

    /// <summary>
    /// Skips records timed at or before From, then accumulates records up to To, starting with the
    /// first record after From. It returns null when To is not after From or when no record follows
    /// From. Min and max start from whatever RotatorStat initialises them to.
    /// </summary>
    public RotatorStat GetStat(DateTime From, DateTime To)
    {
      if (To <= From)
        return null;
      RotatorStat rotatorStat = new RotatorStat();
      RotatorLog loggedReading = null;
      uint n1 = 0;
      while (true)
      {
        loggedReading = this.getLoggedReading(n1);
        if (loggedReading != null && !(loggedReading.When > From))
          ++n1;
        else
          break;
      }
      if (loggedReading == null)
        return null;
      rotatorStat.FirstOn = loggedReading.When;
      double sumTCount = 0.0;
      double sumPCount = 0.0;
      while (loggedReading.When < To)
      {
        rotatorStat.LastOn = loggedReading.When;
        rotatorStat.AvgT += loggedReading.T;
        rotatorStat.AvgP += loggedReading.P;
        if (rotatorStat.MinT > loggedReading.T)
          rotatorStat.MinT = loggedReading.T;
        if (rotatorStat.MaxT < loggedReading.T)
          rotatorStat.MaxT = loggedReading.T;
        if (rotatorStat.MinP > loggedReading.P)
          rotatorStat.MinP = loggedReading.P;
        if (rotatorStat.MaxP < loggedReading.P)
          rotatorStat.MaxP = loggedReading.P;
        // The pressure is divided by 1000 here, and Temperature4Pressure divides by 1000 again
        // inside.
        double tt = RotatorDevice.Temperature4Pressure(loggedReading.P / 1000.0);
        rotatorStat.AvgTT += tt;
        if (rotatorStat.MinTT > tt)
          rotatorStat.MinTT = tt;
        if (rotatorStat.MaxTT < tt)
          rotatorStat.MaxTT = tt;
        float tCount = loggedReading.TC;
        // Count statistics for float-count models use the decoded float, matching what the
        // temperature conversion saw.
        if ((this.model & RotatorDevice.FLOAT_COUNT) == RotatorDevice.FLOAT_COUNT)
          tCount = (float) new ZalnoTec.TinyPositiveFloat(loggedReading.TC);
        sumTCount += (double) tCount;
        sumPCount += (double) loggedReading.PC;
        if ((double) rotatorStat.MinTCount > (double) tCount)
          rotatorStat.MinTCount = tCount;
        if ((double) rotatorStat.MaxTCount < (double) tCount)
          rotatorStat.MaxTCount = tCount;
        if ((int) rotatorStat.MinPCount > (int) loggedReading.PC)
          rotatorStat.MinPCount = loggedReading.PC;
        if ((int) rotatorStat.MaxPCount < (int) loggedReading.PC)
          rotatorStat.MaxPCount = loggedReading.PC;
        ++rotatorStat.LogCount;
        ++n1;
        loggedReading = this.getLoggedReading(n1);
        if (loggedReading == null || loggedReading.When > To)
          break;
      }
      if (rotatorStat.LogCount > 0)
      {
        rotatorStat.AvgT /= (double) rotatorStat.LogCount;
        rotatorStat.AvgP /= (double) rotatorStat.LogCount;
        rotatorStat.AvgTT /= (double) rotatorStat.LogCount;
        rotatorStat.AvgTCount = (float) (sumTCount / (double) rotatorStat.LogCount);
        rotatorStat.AvgPCount = (ushort) (sumPCount / (double) rotatorStat.LogCount);
        // MidOn holds the span's length as a DateTime; a two-hour span gives 0001-01-01 02:00.
        rotatorStat.MidOn = new DateTime((rotatorStat.LastOn - rotatorStat.FirstOn).Ticks);
      }
      return rotatorStat;
    }

    /// <summary>
    /// Writes a binary file named serial-yyyyMMddHHmmss from the mission epoch, with .DAT or, for
    /// IncliDisk, .XYZ. It returns the path, or an empty string if any step fails.
    /// </summary>
    public string Save(string dir)
    {
      try
      {
        if (!Directory.Exists(dir))
          Directory.CreateDirectory(dir);
      }
      catch (Exception ex)
      {
        return "";
      }
      string path;
      Stream stream = null;
      try
      {
        if(!isIncliDisk)
            path = dir + Path.DirectorySeparatorChar + serial + "-" + Mission.epoch.ToString("yyyyMMddHHmmss") + ".DAT";
        else
            path = dir + Path.DirectorySeparatorChar + serial + "-" + Mission.epoch.ToString("yyyyMMddHHmmss") + ".XYZ";

        stream = System.IO.File.OpenWrite(path);
        // The first 28 bytes hold model, version, epoch ticks, time, the two sizes and serial.
        // Then come the mission fields, each sized by BitConverter.GetBytes on the same member, in
        // the exact order LoadHeader reads them.
        byte[] bytes1 = BitConverter.GetBytes(this.model);
        stream.Write(bytes1, 0, bytes1.Length);
        byte[] bytes2 = BitConverter.GetBytes(this.version);
        stream.Write(bytes2, 0, bytes2.Length);
        byte[] bytes3 = BitConverter.GetBytes(this.epoch.Ticks);
        stream.Write(bytes3, 0, bytes3.Length);
        byte[] bytes4 = BitConverter.GetBytes(this.time);
        stream.Write(bytes4, 0, bytes4.Length);
        byte[] bytes5 = BitConverter.GetBytes(this.flashSize);
        stream.Write(bytes5, 0, bytes5.Length);
        byte[] bytes6 = BitConverter.GetBytes(this.e2romSize);
        stream.Write(bytes6, 0, bytes6.Length);
        byte[] bytes7 = BitConverter.GetBytes(this.serial);
        stream.Write(bytes7, 0, bytes7.Length);
        byte[] bytes8 = BitConverter.GetBytes(this.Mission.start);
        stream.Write(bytes8, 0, bytes8.Length);
        byte[] bytes9 = BitConverter.GetBytes(this.Mission.period);
        stream.Write(bytes9, 0, bytes9.Length);
        byte[] bytes10 = BitConverter.GetBytes(this.Mission.flags);
        stream.Write(bytes10, 0, bytes10.Length);
        byte[] bytes11 = BitConverter.GetBytes(this.Mission.epoch.Ticks);
        stream.Write(bytes11, 0, bytes11.Length);
        byte[] bytes12 = BitConverter.GetBytes(this.Mission.time);
        stream.Write(bytes12, 0, bytes12.Length);
        byte[] bytes13 = BitConverter.GetBytes(this.Mission.next);
        stream.Write(bytes13, 0, bytes13.Length);
        byte[] bytes14 = BitConverter.GetBytes(this.Mission.averages);
        stream.Write(bytes14, 0, bytes14.Length);
        byte[] bytes15 = BitConverter.GetBytes(this.Mission.averages2);
        stream.Write(bytes15, 0, bytes15.Length);
        byte[] bytes16 = BitConverter.GetBytes(this.Mission.stop);
        stream.Write(bytes16, 0, bytes16.Length);
        stream.Write(this.E2ROM, 0, this.E2ROM.Length);
        // A missing FLASH is written as flashSize zero bytes, so the file always holds header,
        // E2ROM and FLASH sizes, and Load's length check passes.
        if (this.FLASH == null)
          this.FLASH = new byte[(int) this.flashSize];
        stream.Write(this.FLASH, 0, this.FLASH.Length);
        stream.Close();
        return path;
      }
      catch (Exception ex)
      {
        if (stream != null)
          stream.Close();
        return "";
      }
    }

    /// <summary>
    /// Reads fields in Save's order, sizing each buffer from the current field so both sides agree.
    /// The epochs are reset first so AddTicks rebuilds exactly the stored ticks. It returns false
    /// on any exception.
    /// </summary>
    public bool LoadHeader(Stream ins)
    {
      this.epoch = new DateTime();
      this.Mission.epoch = new DateTime();
      try
      {
        byte[] buffer1 = BitConverter.GetBytes(this.model);
        ins.Read(buffer1, 0, buffer1.Length);
        this.model = BitConverter.ToUInt16(buffer1, 0);
        byte[] buffer2 = BitConverter.GetBytes(this.version);
        ins.Read(buffer2, 0, buffer2.Length);
        this.version = BitConverter.ToUInt16(buffer2, 0);
        byte[] buffer3 = BitConverter.GetBytes(this.epoch.Ticks);
        ins.Read(buffer3, 0, buffer3.Length);
        this.epoch = this.epoch.AddTicks(BitConverter.ToInt64(buffer3, 0));
        byte[] buffer4 = BitConverter.GetBytes(this.time);
        ins.Read(buffer4, 0, buffer4.Length);
        this.time = BitConverter.ToUInt32(buffer4, 0);
        byte[] buffer5 = BitConverter.GetBytes(this.flashSize);
        ins.Read(buffer5, 0, buffer5.Length);
        this.flashSize = BitConverter.ToUInt32(buffer5, 0);
        byte[] buffer6 = BitConverter.GetBytes(this.e2romSize);
        ins.Read(buffer6, 0, buffer6.Length);
        this.e2romSize = BitConverter.ToUInt32(buffer6, 0);
        byte[] buffer7 = BitConverter.GetBytes(this.serial);
        ins.Read(buffer7, 0, buffer7.Length);
        this.serial = BitConverter.ToUInt32(buffer7, 0);
        byte[] buffer8 = BitConverter.GetBytes(this.Mission.start);
        ins.Read(buffer8, 0, buffer8.Length);
        this.Mission.start = BitConverter.ToUInt32(buffer8, 0);
        byte[] buffer9 = BitConverter.GetBytes(this.Mission.period);
        ins.Read(buffer9, 0, buffer9.Length);
        this.Mission.period = BitConverter.ToUInt32(buffer9, 0);
        byte[] buffer10 = BitConverter.GetBytes(this.Mission.flags);
        ins.Read(buffer10, 0, buffer10.Length);
        this.Mission.flags = BitConverter.ToUInt16(buffer10, 0);
        byte[] buffer11 = BitConverter.GetBytes(this.Mission.epoch.Ticks);
        ins.Read(buffer11, 0, buffer11.Length);
        this.Mission.epoch = this.Mission.epoch.AddTicks(BitConverter.ToInt64(buffer11, 0));
        byte[] buffer12 = BitConverter.GetBytes(this.Mission.time);
        ins.Read(buffer12, 0, buffer12.Length);
        this.Mission.time = BitConverter.ToUInt32(buffer12, 0);
        byte[] buffer13 = BitConverter.GetBytes(this.Mission.next);
        ins.Read(buffer13, 0, buffer13.Length);
        this.Mission.next = BitConverter.ToUInt32(buffer13, 0);
        byte[] buffer14 = BitConverter.GetBytes(this.Mission.averages);
        ins.Read(buffer14, 0, buffer14.Length);
        this.Mission.averages = BitConverter.ToUInt16(buffer14, 0);
        byte[] buffer15 = BitConverter.GetBytes(this.Mission.averages2);
        ins.Read(buffer15, 0, buffer15.Length);
        this.Mission.averages2 = BitConverter.ToUInt16(buffer15, 0);
        byte[] buffer16 = BitConverter.GetBytes(this.Mission.stop);
        ins.Read(buffer16, 0, buffer16.Length);
        this.Mission.stop = BitConverter.ToUInt32(buffer16, 0);
      }
      catch (Exception ex)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// After the header, the remaining length must cover both images, or the stream is closed and
    /// false returned. Calibration and unitCount are then rebuilt from the loaded model and image.
    /// totalAcq is counted record by record, and a zero period gets defaults: epoch now, start 0,
    /// period 30.
    /// </summary>
    public bool Load(string fn)
    {
      Stream ins = System.IO.File.OpenRead(fn);
      if (!this.LoadHeader(ins))
        return false;
      if ((long) this.e2romSize + (long) this.flashSize > ins.Length - ins.Position)
      {
        ins.Close();
        return false;
      }
      this.E2ROM = new byte[(int) this.e2romSize];
      this.FLASH = new byte[(int) this.flashSize];
      ins.Read(this.E2ROM, 0, this.E2ROM.Length);
      ins.Read(this.FLASH, 0, this.FLASH.Length);
      ins.Close();
      this.coeffsFromE2ROM();
      if ((this.model & RotatorDevice.FLOAT_COUNT) == RotatorDevice.FLOAT_COUNT)
        this.unitCount = 1f;
      else
        this.unitCount = 32768f;
      this.totalAcq = 0U;
      // The flashSize / 2 bound is wider than the number of records, so the count in practice
      // stops at the first null from getLoggedReading.
      while (this.totalAcq < this.flashSize / 2U && this.getLoggedReading(this.totalAcq) != null)
        ++this.totalAcq;
      if ((int) this.Mission.period == 0)
      {
        this.Mission.epoch = DateTime.Now;
        this.Mission.time = 0U;
        this.Mission.start = 0U;
        this.Mission.period = 30U;
      }
      return true;
    }

    /// <summary>
    /// Reads a spot reply as one packed accelerometer record: value1 supplies bytes 0 and 1 and
    /// error1 bytes 2 and 3, in the same layout as the FLASH records. The low byte of error2
    /// becomes done.
    /// </summary>
    public class packetNET_SPOT_READAcc : packetNET_SPOT_READ
    {
      public RotatorAccRead readMeasures(RotatorDevice d)
      {
        RotatorAccRead rotatorAccRead = new RotatorAccRead();
        byte b2 = (byte) this.error1;
        byte b3 = (byte) ((uint) this.error1 >> 8);
        uint word = (uint) this.value1;
        byte b0 = (byte) word;
        byte b1 = (byte) (word >> 8);
        ushort tempCounts = (ushort) ((uint) b1 << 5 | (uint) b0 >> 3);
        int rawX = ((int) b3 & 124) >> 1 | ((int) b0 & 4) >> 2;
        if ((rawX & 32) != 0)
          rawX -= 64;
        int rawY = ((int) b3 & 3) << 4 | ((int) b2 & 224) >> 4 | ((int) b0 & 2) >> 1;
        if ((rawY & 32) != 0)
          rawY -= 64;
        int rawZ = ((int) b2 & 31) << 1 | (int) b0 & 1;
        if ((rawZ & 32) != 0)
          rawZ -= 64;
        double scale = 256000.0 / Math.Pow(2.0, 13.0);
        rotatorAccRead.temp = (float) tempCounts * d.slope + d.intercept;
        rotatorAccRead.accX = (double) rawX / scale;
        rotatorAccRead.accY = (double) rawY / scale;
        rotatorAccRead.accZ = (double) rawZ / scale;
        rotatorAccRead.done = (byte) this.error2;
        return rotatorAccRead;
      }
    }

    /// <summary>
    /// Reads Pirani calibration floats straight from the E2ROM bytes. Some offsets reuse slots
    /// RotatorDevice gives other names, for example 16 is OFS_NTCB. Each getter returns NaN when
    /// the image is missing or too short, so the results become NaN instead of throwing.
    /// </summary>
    private class Calibration
    {
      private double a0
      {
        get
        {
          // Each length check is the field's offset plus 4; a0 at offset 16 needs 20 bytes.
          if (this.raw == null || this.raw.Length < 20)
            return double.NaN;
          return (double) BitConverter.ToSingle(this.raw, Calibration.OFS_A0);
        }
      }

      private double a1
      {
        get
        {
          if (this.raw == null || this.raw.Length < 24)
            return double.NaN;
          return (double) BitConverter.ToSingle(this.raw, Calibration.OFS_A1);
        }
      }

      private double a2
      {
        get
        {
          if (this.raw == null || this.raw.Length < 28)
            return double.NaN;
          return (double) BitConverter.ToSingle(this.raw, Calibration.OFS_A2);
        }
      }

      private double a3
      {
        get
        {
          if (this.raw == null || this.raw.Length < 32)
            return double.NaN;
          return (double) BitConverter.ToSingle(this.raw, Calibration.OFS_A3);
        }
      }

      private byte[] raw;

      private const int OFS_PIRANI_20DEG = 4;

      private const int OFS_REF_20DEG = 8;

      private const int OFS_CONT_PER_DEG = 12;

      private const int OFS_A0 = 16;

      private const int OFS_A1 = 20;

      private const int OFS_A2 = 24;

      private const int OFS_A3 = 28;

      private const int OFS_P0 = 32;

      private const int OFS_P1 = 36;

      private const int OFS_P2 = 40;

      private const int OFS_P3 = 44;

      private const int OFS_P4 = 48;

      private const int OFS_LPS0 = 52;

      private const int OFS_LPS1 = 56;

      private const int OFS_LPS2 = 60;

      private const int OFS_LPS3 = 64;

      public Calibration(byte[] raw)
      {
        this.raw = raw;
      }

      private double Pirani_20deg
      {
        get
        {
          if (this.raw == null || this.raw.Length < 8)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_PIRANI_20DEG);
        }
      }

      private double Ref_20deg
      {
        get
        {
          if (this.raw == null || this.raw.Length < 12)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_REF_20DEG);
        }
      }

      private double cont_per_deg
      {
        get
        {
          if (this.raw == null || this.raw.Length < 16)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_CONT_PER_DEG);
        }
      }


      private double p0
      {
        get
        {
          if (this.raw == null || this.raw.Length < 36)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_P0);
        }
      }

      private double p1
      {
        get
        {
          if (this.raw == null || this.raw.Length < 40)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_P1);
        }
      }

      private double p2
      {
        get
        {
          if (this.raw == null || this.raw.Length < 44)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_P2);
        }
      }

      private double p3
      {
        get
        {
          if (this.raw == null || this.raw.Length < 48)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_P3);
        }
      }

      private double p4
      {
        get
        {
          if (this.raw == null || this.raw.Length < 52)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_P4);
        }
      }

      private double lps0
      {
        get
        {
          if (this.raw == null || this.raw.Length < 56)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_LPS0);
        }
      }

      private double lps1
      {
        get
        {
          if (this.raw == null || this.raw.Length < 60)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_LPS1);
        }
      }

      private double lps2
      {
        get
        {
          if (this.raw == null || this.raw.Length < 64)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_LPS2);
        }
      }

      private double lps3
      {
        get
        {
          if (this.raw == null || this.raw.Length < 68)
            return double.NaN;
          return (double)BitConverter.ToSingle(this.raw, Calibration.OFS_LPS3);
        }
      }

      /// <summary>
      /// The count is scaled to [0, 1), so 32768 gives v = 0.5, and then fed to a cubic in a0 to
      /// a3.
      /// </summary>
      public double ComputeTemperature(ushort ADC_temp)
      {
        double result;
        double v1 = (double)ADC_temp / 65536.0;
        result = a0 + a1 * Math.Pow(v1, 1) + a2 * Math.Pow(v1, 2) + a3 * Math.Pow(v1, 3);
        return result;
      }

      /// <summary>
      /// Inverts the same cubic through ZalnoTec.PT100Fit.evalPolyInverse and cuts the result to a
      /// ushort count.
      /// </summary>
      public ushort ComputeTemperatureCounts(double t)
      {
        double[] c = { a0, a1, a2, a3 };
        return (ushort)ZalnoTec.PT100Fit.evalPolyInverse(c, t);
      }

      /// <summary>
      /// Scales the pressure count by Ref_20deg divided by the temperature count. A zero
      /// temperature count gives infinity, not an exception, because this is double division.
      /// </summary>
      private double CorrectPressure(ushort ADC_pres, ushort ADC_temp)
      {
        double result;
        result = (double)ADC_pres * Ref_20deg / (double)ADC_temp;
        return result;
      }

      /// <summary>
      /// The corrected count's offset from Pirani_20deg is divided by cont_per_deg, inverted, and
      /// fed to a quartic in p0 to p4.
      /// </summary>
      private double ComputePressure_Pirani(ushort ADC_pres, ushort ADC_temp)
      {
        double result;
        double v0 = CorrectPressure(ADC_pres, ADC_temp);
        double v1 = (v0 - Pirani_20deg);
        double v2 = v1 / cont_per_deg;
        double v3 = 1.0 / v2;
        result = p0 + p1 * Math.Pow(v3, 1) + p2 * Math.Pow(v3, 2) + p3 * Math.Pow(v3, 3) + p4 * Math.Pow(v3, 4);
        return result;
      }

      /// <summary>
      /// Centres the count, so 32768 gives 0 and 49152 gives 0.25, and applies a cubic in lps0 to
      /// lps3.
      /// </summary>
      private double ComputePressure_Lps(ushort ADC_pres)
      {
        double result;
        double v0 = ((double)ADC_pres - 32768.0) / 65536.0;
        result = lps0 + lps1 * Math.Pow(v0, 1) + lps2 * Math.Pow(v0, 2) + lps3 * Math.Pow(v0, 3);
        return result;
      }
      /// <summary>
      /// Bit 15 selects the LPS formula, which receives the full unmasked count; otherwise the
      /// Pirani formula uses both counts.
      /// </summary>
      public double ComputePressure(ushort p, ushort t)
      {
        if ((p & 0x8000) != 0)
            return ComputePressure_Lps(p);
        else
            return ComputePressure_Pirani(p, t);
      }

    }

    /// <summary>
    /// Analyses rows of x, y, z accelerations up to the first all-zero row. Its counters are
    /// instance fields, and getAccReading creates a fresh instance for each count.
    /// </summary>
    public class Rotation
    {
      public Rotation(double[,] table)
      {
        this.table = table;
      }

      private double[,] table;
      private enum States
      {
        high,
        zero,
        low
      }

      /// <summary>
      /// Steps wider than π/4, which is 45°, count as movement in CountRotationsC.
      /// </summary>
      private double ANGLE_THR = Math.PI / 4.0;

      private double[] startPoint;

      private States state = States.zero;

      double rotationAngle = 0;

      double partialAngle = 0;

      bool partial = true;

      int rotations = 0;

      bool start = false, stop = false;

      List<double> maximum = new List<double>();

      /// <summary>
      /// Returns the column with the largest absolute value in row k. Ties keep the earlier column,
      /// and an all-zero row gives 0.
      /// </summary>
      public int FindMaximum(int k)
      {
        int axis = 0;

        double max = 0;
        for (int i = 0; i < 3; i++)
        {
          if (Math.Abs(table[k, i]) > max)
          {
            max = Math.Abs(table[k, i]);
            axis = i;
          }
        }

        return axis;
      }

      /// <summary>
      /// Scales the vector to unit length; a zero vector would give NaN, which CountRotationsC
      /// avoids by stopping at zero rows.
      /// </summary>
      public static void NormalizeAcceleration(double[] values)
      {
        double norm = Math.Sqrt(values[0] * values[0] + values[1] * values[1] + values[2] * values[2]);
        values[0] /= norm;
        values[1] /= norm;
        values[2] /= norm;
      }

      /// <summary>
      /// Snaps components within ±0.13 to 0 and those beyond ±0.99 to ±1, in place.
      /// </summary>
      public static void CorrectAcceleration(double[] values)
      {
        double threshold = 1.3e-1;

        if (values[0] > -threshold && values[0] < threshold)
          values[0] = 0;
        if (values[1] > -threshold && values[1] < threshold)
          values[1] = 0;
        if (values[2] > -threshold && values[2] < threshold)
          values[2] = 0;

        if (values[0] > 9.9e-1) values[0] = 1;
        if (values[0] < -9.9e-1) values[0] = -1;
        if (values[1] > 9.9e-1) values[1] = 1;
        if (values[1] < -9.9e-1) values[1] = -1;
        if (values[2] > 9.9e-1) values[2] = 1;
        if (values[2] < -9.9e-1) values[2] = -1;
      }

      /// <summary>
      /// For unit vectors, a chord c on the unit sphere matches a central angle of 2·asin(c / 2).
      /// Orthogonal vectors have c = √2, so the angle is 2·(π/4) = π/2.
      /// </summary>
      public double ComputeCentralAngle(double[] point1, double[] point2)
      {
        double chord = Math.Sqrt(Math.Pow(point2[0] - point1[0], 2) + Math.Pow(point2[1] - point1[1], 2) + Math.Pow(point2[2] - point1[2], 2));
        double angle = Math.Asin(chord / 2);
        angle = 2 * angle;

        return angle;
      }

      /// <summary>
      /// Sums the angle travelled by the unit vector. Each row is compared with an anchor; a step
      /// above 45° is added and moves the anchor, while a smaller step is reported only as a
      /// partial total. For vectors at 0°, 30°, 60° and 90° in one plane: 30° is partial, 60° is
      /// added, and 90° ends partial at 60 + 30 = 90°. A table with zero or one row returns 0.
      /// </summary>
      public double CountRotationsC()
      {
        int k = 0;
        while (k < table.GetLength(0) && (table[k, 0] != 0 || table[k, 1] != 0 || table[k, 2] != 0))
        {
          double[] values = { table[k, 0], table[k, 1], table[k, 2] };
          NormalizeAcceleration(values);
          if(k == 0)
          {
			  startPoint = values;
          }
          else
          {
              double tmp = ComputeCentralAngle(startPoint, values);
              if(tmp > ANGLE_THR)
              {
				  rotationAngle += tmp;
                  startPoint = values;
                  partial = false;
              }
              else
              {
                  partial = true;
                  partialAngle = rotationAngle + tmp;
              }
          }
          k++;
        }
        if(partial)
            return partialAngle;
        else
            return rotationAngle;
      }

      /// <summary>
      /// Counts threshold crossings on axis j with hysteresis at ±0.1; each move from zero into
      /// high or into low adds one. For values 0.5, −0.5, 0.5 the count is 2. The count is kept in
      /// the rotations field.
      /// </summary>
      public int CountRotationsB(int j)
      {
        state = States.zero;
        for (int k = 0; k < table.GetLength(0); k++)
        {
          if (table[k, 0] == 0 && table[k, 1] == 0 && table[k, 2] == 0)
          {
            return rotations;
          }

          if (state == States.zero && table[k, j] > 0.1)
          {
            state = States.high;
            rotations++;
          }
          if (state == States.high && table[k, j] < -0.1)
          {
            state = States.zero;
          }

          if (state == States.zero && table[k, j] < -0.1)
          {
            state = States.low;
            rotations++;
          }
          if (state == States.low && table[k, j] > 0.1)
          {
            state = States.zero;
          }
        }
        return rotations;
      }

      /// <summary>
      /// Adds up the peak absolute value of each excursion on axis j, which starts beyond ±0.5 and
      /// ends inside ±0.4. For 0.6, 0.8, 0.3 the result is 0.8. An excursion still open at the
      /// table's last row is counted when that row index is above 10.
      /// </summary>
      public double CountRotationsA(int j)
      {

        state = States.zero;
        maximum.Clear();
        var temp = new List<double>();
        for (int k = 0; k < table.GetLength(0); k++)
        {
          if (table[k, 0] == 0 && table[k, 1] == 0 && table[k, 2] == 0)
          {
            if (maximum.Count != 0)
              return maximum.Sum();
            else
              return 0;
          }

          if (state == States.zero && table[k, j] > 0.5)
          {
            state = States.high;
            start = true;
          }
          if (state == States.high && table[k, j] < 0.4)
          {
            state = States.zero;
            stop = true;
          }

          if (state == States.zero && table[k, j] < -0.5)
          {
            state = States.low;
            start = true;
          }
          if (state == States.low && table[k, j] > -0.4)
          {
            state = States.zero;
            stop = true;
          }
          if (stop)
          {
            stop = false;
            start = false;
            maximum.Add(temp.Max());
            temp.Clear();
          }
          // The row that ends an excursion is not added, because start has just been cleared.
          if (start)
          {
            temp.Add(Math.Abs(table[k, j]));
            if (k == table.GetLength(0) - 1 && k > 10)
              maximum.Add(temp.Max());
          }
        }

        return maximum.Sum();
      }
    }

    /// <summary>
    /// NONE until StartDownload, then RUNNING until the worker sets DONE or ERROR, or the caller
    /// sets ABORTED.
    /// </summary>
    public enum DOWNLOAD_STATUS
    {
      DNL_NONE,
      DNL_RUNNING,
      DNL_DONE,
      DNL_ABORTED,
      DNL_ERROR,
    }

    /// <summary>
    /// Mission flags for a temperature start, in bits that RotatorMission.ACQ_FLAG_* leave free.
    /// </summary>
    [Flags]
    public enum MISSION_FLAGS : ushort
    {
      HUM = 0x0001,
      CELSIUS = 0x0002,
      THRES_TRIGGER = 0x0004,
    }

    /// <summary>
    /// The values match the billions digit used by sensorFromSerial, with NTC as the fallback for
    /// every other digit.
    /// </summary>
    public enum SENSOR
    {
      NTC = 1,
      PT = 3,
      TC = 4,
      PIRANI = 2,
    }

    /// <summary>
    /// Explicit values are returned by TypeFromSerial and named by Name; the numbers are not in
    /// declaration order.
    /// </summary>
    public enum VelvirexDeviceType
    {
      UNDEFINED = 0,
      TEMPSTICKRADIO = 3,
      S_MICRO = 4,
      Rotator = 5,
      IT = 6,
      PASTEURCYLJUMBO = 7,
      STERILCYLJUMBO = 8,
      STERILDISKJUMBO = 9,
      STERILDISK = 10,
      STERILCYL = 11,
      STERILCYLRADIO = 12,
      PASTEURDISKJUMBO = 13,
      S_MICRO_L = 14,
      P_MICRO = 15,
      P_MICRO_L = 16,
      PASTEURDISK = 20,
      PASTEURCYL = 21,
      PASTEURCYLRADIO = 22,
      S_MICRO_XL = 24,
      P_MICRO_XL = 26,
      LDISK = 29,
      LDISKHT = 30,
      PT10000CYL = 31,
      S_RADIO = 32,
      P_RADIO = 33,
      PTMICRO = 340,
      PTMICRO_L = 341,
      PTMICRO_XL = 342,
      TCLOG = 40,
      STERILDISKJUMBOFLOAT = 49,
      Rotator05 = 50,
      RotatorV = 53,
      RotatorV05 = 63,
      RHTEMP80 = 70,
      RHTEMP125 = 71,
      RHTEMP80XL = 72,
      RHTEMP125XL = 73,
      PIRANI = 80,
    }
  }
}
