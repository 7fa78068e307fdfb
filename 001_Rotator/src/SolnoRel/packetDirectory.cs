/*
 * Defines the packet type codes and a packet subclass per request or reply. Constructors set type
 * and mostly a content size; properties map fields onto fixed content offsets, each built from the
 * previous offset plus its field's width. Getters throw errorBADTYPE on a wrong type and, in some
 * classes, errorFORMAT when size is shorter than the layout, so they suit replies filled by
 * getPacket. Setters reassert type but leave size alone, except NET_CONNECT's command.
 */
using System;
using System.Text;

namespace SolnoRel
{
    public class packetDirectory
    {
        public const byte NET_CONNECT = 0x01;
        public const byte NET_READ_E2ROM = 0x10;
        public const byte NET_WRITE_E2ROM = 0x11;
        public const byte NET_WRITE_CALIBRATION = 0x12;
        public const byte NET_READ_FLASH = 0x20;
        public const byte NET_READ_FLASH_BIG = 0x21;
        public const byte NET_START_MISSION = 0x30;
        public const byte NET_STOP_MISSION = 0x31;
        public const byte NET_SPOT_READ = 0x40;
        public const byte NET_GET_BATTERY_LEVEL = 0xBA;
        public const uint MAX_CONTENT_SIZE = 2048;
    }

    public class packetNET_CONNECT : packet
    {
        public packetNET_CONNECT()
            : base()
        {
            type = packetDirectory.NET_CONNECT;
        }

        /// <summary>
        /// The command setter tests only for the connect value; any other value is sent as a bare
        /// command.
        /// </summary>
        public const UInt16 NET_CONNECT_DISCONNECT = 0x0000;
        public const UInt16 NET_CONNECT_CONNECT = 0xffff;

        /// <summary>
        /// Layout: command 0, model 2, version 4, epoch 6, time 10, flash size 14, E2ROM size 18,
        /// total 22, serial 26, description 30 to 45, 46 bytes in all.
        /// </summary>
        const int OFS_COMMAND = 0;
        const int OFS_MODEL = OFS_COMMAND + 2;
        const int OFS_VERSION = OFS_MODEL + 2;
        const int OFS_EPOCH = OFS_VERSION + 2;
        const int OFS_TIME = OFS_EPOCH + 4;
        const int OFS_FLASHSIZE = OFS_TIME + 4;
        const int OFS_E2ROMSIZE = OFS_FLASHSIZE + 4;
        const int OFS_TOTALACQ = OFS_E2ROMSIZE + 4;
        const int OFS_SERIAL = OFS_TOTALACQ + 4;
        const int OFS_DESCRIPTION = OFS_SERIAL + 4;
        const int SIZE = OFS_DESCRIPTION + 16;

        /// <summary>
        /// Any reply shorter than 46 content bytes throws errorFORMAT, so every getter needs the
        /// full layout.
        /// </summary>
        void checkGet()
        {
            if (type != packetDirectory.NET_CONNECT)
                throw new errorBADTYPE();
            if (size < SIZE) 
                throw new errorFORMAT();
        }

        void checkSet()
        {
            type = packetDirectory.NET_CONNECT;
        }

        public UInt16 command
        {
            get
            {
                checkGet(); 
                return contentReadUInt16(OFS_COMMAND);
            }
            set
            {
                checkSet();
                // A connect request sends command, model and version, size 6; any other command
                // sends only its own 2 bytes.
                if (value == NET_CONNECT_CONNECT)
                    size = OFS_EPOCH;
                else
                    size = OFS_MODEL;
                contentWriteUInt16(value, OFS_COMMAND);
            }
        }

        public UInt16 model
        {
            get 
            { 
                checkGet();
                return  contentReadUInt16(OFS_MODEL);
             }
            set 
            {
                checkSet();
                contentWriteUInt16(value, OFS_MODEL);
            }
        }

        public UInt16 version
        {
            get 
            { 
                checkGet();
                return contentReadUInt16(OFS_VERSION); 
            }
            set 
            {
                checkSet();
                contentWriteUInt16(value, OFS_VERSION);
            }
        }

        public DateTime epoch
        {
            get
            {
                checkGet(); 
                // Seconds from 2000-01-01 00:00, with DateTimeKind left unspecified.
                DateTime e = new DateTime(2000, 1, 1, 0, 0, 0);
                e = e.AddSeconds(contentReadUInt32(OFS_EPOCH));
                return e;
            }
        }

        public UInt32 time
        {
            get
            {
                checkGet(); 
                return contentReadUInt32(OFS_TIME);
            }
        }

        public UInt32 flashSize
        {
            get 
            {
                checkGet(); 
                return contentReadUInt32(OFS_FLASHSIZE);
            }
        }

        public UInt32 e2romSize
        {
            get 
            {
                checkGet(); 
                return contentReadUInt32(OFS_E2ROMSIZE);
            }
        }

        public UInt32 totalAcq 
        {
            get 
            {
                checkGet(); 
                return contentReadUInt32(OFS_TOTALACQ);
            }
        }

        public UInt32 serial
        {
            get
            {
                checkGet(); 
                return contentReadUInt32(OFS_SERIAL);
            }
        }

        public string description
        {
            get
            {
                checkGet(); 
                // Each of the 16 bytes becomes one char, zeros included, so padding is not
                // trimmed.
                StringBuilder sb = new StringBuilder(16);
                for (int i = 0; i < 16; i++)
                    sb.Append((char)contentReadByte(OFS_DESCRIPTION + i));
                return sb.ToString();
            }
        }
    }

    public class packetNET_READ_E2ROM : packet
    {
        public packetNET_READ_E2ROM()
            : base()
        {
            // Sent empty; exchangePacket then requires a reply with this same type code, which
            // this class can also hold.
            type = packetDirectory.NET_READ_E2ROM;
            size = 0;
        }
    }

    public class packetNET_WRITE_E2ROM : packet
    {
        public packetNET_WRITE_E2ROM()
            : base()
        {
            type = packetDirectory.NET_WRITE_E2ROM;
            // Content starts as zeros, so all 64 bytes are sent whether written or not.
            size = 64;
        }
    }

    public class packetNET_WRITE_CALIBRATION : packet
    {
        public packetNET_WRITE_CALIBRATION()
            : base()
        {
            type = packetDirectory.NET_WRITE_CALIBRATION;
            size = 64;
        }
    }

    public class packetNET_READ_FLASH : packet
    {
        public packetNET_READ_FLASH()
            : base()
        {
            type = packetDirectory.NET_READ_FLASH;
            size = 0;
        }
    }

    public class packetNET_READ_FLASH_BIG : packet
    {
        public packetNET_READ_FLASH_BIG()
            : base()
        {
            type = packetDirectory.NET_READ_FLASH_BIG;
            size = 0;
        }
    }
    
    public class packetNET_START_MISSION_BASE : packet
    {
        public packetNET_START_MISSION_BASE()
            : base()
        {
            type = packetDirectory.NET_START_MISSION;
            // No setter here changes size, so fields are sent only once size is set; checkGet in
            // this class does not test size.
            size = 0;
        }
        
        /// <summary>
        /// Layout: start 0, period 4, flags 8, epoch 10, time 14, next 18, 22 bytes for the base.
        /// </summary>
        const int OFS_START = 0;
        const int OFS_PERIOD = OFS_START + 4;
        const int OFS_FLAGS = OFS_PERIOD + 4;
        const int OFS_EPOCH = OFS_FLAGS + 2;
        const int OFS_TIME = OFS_EPOCH + 4;
        protected const int OFS_NEXT = OFS_TIME + 4;     
    
        protected void checkGet()
        {
            if (type != packetDirectory.NET_START_MISSION)
                throw new errorBADTYPE(); 
        }

        protected void checkSet()
        {
            type = packetDirectory.NET_START_MISSION;
        }

        public UInt32 start
        {
            get 
            { 
                checkGet(); 
                return contentReadUInt32(OFS_START); 
            }
            set 
            { 
                checkSet(); 
                contentWriteUInt32(value, OFS_START); 
            }
        }

        public UInt32 period
        {
            get 
            { 
                checkGet(); 
                return contentReadUInt32(OFS_PERIOD); 
            }
            set 
            { 
                checkSet(); 
                contentWriteUInt32(value, OFS_PERIOD); 
            }
        }

        public UInt16 flags
        {
            get 
            { 
                checkGet(); 
                return contentReadUInt16(OFS_FLAGS); 
            }
            set 
            { 
                checkSet(); 
                contentWriteUInt16(value, OFS_FLAGS); 
            }
        }

        public DateTime epoch
        {
            get
            {
                checkGet();
                DateTime d = new DateTime(2000, 1, 1, 0, 0, 0);
                return d.AddSeconds(contentReadUInt32(OFS_EPOCH));
            }
            set 
            {
                checkSet();
                DateTime min = new DateTime(2000, 1, 1, 0, 0, 0);
                // Whole seconds from 2000-01-01, truncated: 00:01:30.7 on that day stores 90.
                UInt32 s = (UInt32)( ( value.Ticks - min.Ticks ) / 10000000);
                contentWriteUInt32(s,OFS_EPOCH);
            }
       }

        public UInt32 time
        {
            get 
            { 
                checkGet(); 
                return contentReadUInt32(OFS_TIME); 
            }
            set 
            { 
                checkSet(); 
                contentWriteUInt32(value, OFS_TIME); 
            }
        }

        public UInt32 next
        {
            get 
            { 
                checkGet(); 
                return contentReadUInt32(OFS_NEXT); 
            }
            set 
            { 
                checkSet(); 
                contentWriteUInt32(value, OFS_NEXT); 
            }
        }

        /// <summary>
        /// Virtual so the checkPeriod and checkTrigger getters in subclasses compare size with the
        /// full derived length.
        /// </summary>
        public virtual int SIZE
        {
            get { return OFS_NEXT + 4; }
        }
    }

    public class packetNET_START_MISSION : packetNET_START_MISSION_BASE 
    {
        public packetNET_START_MISSION()
            : base()
        {
            // Content is zeroed at creation, so stop is preset to all ones while every other field
            // starts at 0.
            stop = 0xffffffff;
        }
        
        /// <summary>
        /// Extends the base layout: stop 22, averages 26, check period 28, check trigger 30, 32
        /// bytes in all.
        /// </summary>
        public const int OFS_STOP = packetNET_START_MISSION_BASE.OFS_NEXT + 4;
        public const int OFS_AVERAGES = OFS_STOP + 4;
        public const int OFS_CHECKPERIOD = OFS_AVERAGES + 2;
        public const int OFS_CHECKTRIGGER = OFS_CHECKPERIOD + 2;

        public UInt32 stop
        {
            get 
            { 
                checkGet(); 
                return contentReadUInt32(OFS_STOP); 
            }
            set 
            { 
                checkSet(); 
                contentWriteUInt32(value, OFS_STOP); 
            }
        }

        public UInt16 averages
        {
            get 
            { 
                checkGet(); 
                return contentReadUInt16(OFS_AVERAGES); 
            }
            set 
            { 
                checkSet(); contentWriteUInt16(value, OFS_AVERAGES); 
            }
        }

        public UInt16 checkPeriod
        {
            get
            {
                checkGet();
                // Only a reply of exactly 32 bytes carries this field; any other size reads as 0.
                if (size==SIZE)
                    return contentReadUInt16(OFS_CHECKPERIOD);
                return 0;
            }
            set
            {
                checkSet();
                contentWriteUInt16(value, OFS_CHECKPERIOD);
            }
        }
        public UInt16 checkTrigger
        {
            get
            {
                checkGet();
                if(size==SIZE)
                    return contentReadUInt16(OFS_CHECKTRIGGER);
                return 0;
            }
            set
            {
                checkSet();
                contentWriteUInt16(value, OFS_CHECKTRIGGER);
            }
        }

        public override int SIZE
        {
            get
            {
                return OFS_CHECKTRIGGER + 2;
            }
        }
    }

    /// <summary>
    /// Same layout and type code as packetNET_START_MISSION, field for field.
    /// </summary>
    public class packetNET_START_MISSION_RHTEMP_V2 : packetNET_START_MISSION_BASE
    {
        public packetNET_START_MISSION_RHTEMP_V2()
            : base()
        {
            stop = 0xffffffff;
        }

        public const int OFS_STOP = packetNET_START_MISSION_BASE.OFS_NEXT + 4;
        public const int OFS_AVERAGES = OFS_STOP + 4;
        public const int OFS_CHECKPERIOD = OFS_AVERAGES + 2;
        public const int OFS_CHECKTRIGGER = OFS_CHECKPERIOD + 2;

        public UInt32 stop
        {
            get
            {
                checkGet();
                return contentReadUInt32(OFS_STOP);
            }
            set
            {
                checkSet();
                contentWriteUInt32(value, OFS_STOP);
            }
        }

        public UInt16 averages
        {
            get
            {
                checkGet();
                return contentReadUInt16(OFS_AVERAGES);
            }
            set
            {
                checkSet(); contentWriteUInt16(value, OFS_AVERAGES);
            }
        }

        public UInt16 checkPeriod
        {
            get
            {
                checkGet();
                if (size == SIZE)
                    return contentReadUInt16(OFS_CHECKPERIOD);
                return 0;
            }
            set
            {
                checkSet();
                contentWriteUInt16(value, OFS_CHECKPERIOD);
            }
        }
        public UInt16 checkTrigger
        {
            get
            {
                checkGet();
                if (size == SIZE)
                    return contentReadUInt16(OFS_CHECKTRIGGER);
                return 0;
            }
            set
            {
                checkSet();
                contentWriteUInt16(value, OFS_CHECKTRIGGER);
            }
        }

        public override int SIZE
        {
            get
            {
                return OFS_CHECKTRIGGER + 2;
            }
        }
    }

    public class packetNET_STOP_MISSION : packet
    {
        public packetNET_STOP_MISSION() : base()
        {
            type = packetDirectory.NET_STOP_MISSION;
            size = 0;
        }

        const int OFS_FLAGS = 0;        
        /// <summary>
        /// The request goes out empty; reading flags needs a reply of at least 2 bytes.
        /// </summary>
        const int SIZE = OFS_FLAGS + 2;

        public UInt16 flags
        {
            get 
            { 
                if( type != packetDirectory.NET_STOP_MISSION )
                    throw new errorBADTYPE(); 
                if (size < SIZE)
                    throw new errorFORMAT();
                return contentReadUInt16(OFS_FLAGS); 
            }
        }
    }

    public class packetNET_SPOT_READ : packet
    {        
        public packetNET_SPOT_READ()
            : base()
        {
            type = packetDirectory.NET_SPOT_READ;
            size = 0;
        }

        /// <summary>
        /// Layout: error1 0, value1 2, error2 4, value2 6; replies shorter than 8 bytes throw
        /// errorFORMAT.
        /// </summary>
        const int OFS_ERROR1 = 0;
        const int OFS_VALUE1 = OFS_ERROR1 + 2;
        const int OFS_ERROR2 = OFS_VALUE1 + 2;
        const int OFS_VALUE2 = OFS_ERROR2 + 2;
        const int SIZE = OFS_VALUE2 + 2;

        void checkGet() 
        { 
            if (type != packetDirectory.NET_SPOT_READ ) 
                throw new errorBADTYPE();
            if (size < SIZE)
                throw new errorFORMAT();
        }

        public UInt16 error1 
        { 
            get 
            { 
                checkGet(); 
                return contentReadUInt16(OFS_ERROR1); 
            } 
        }
        public UInt16 value1 
        { 
            get 
            { 
                checkGet(); 
                return contentReadUInt16(OFS_VALUE1); 
            } 
        }
        public UInt16 error2 
        { 
            get 
            { 
                checkGet(); 
                return contentReadUInt16(OFS_ERROR2); 
            } 
        }
        public UInt16 value2 
        { 
            get 
            { 
                checkGet(); 
                return contentReadUInt16(OFS_VALUE2); 
            } 
        }        
    }
}
