/*
 * Implements device on a serial port used as a line that loops back what it sends. Every byte
 * written is queued in ECHO, and checkEcho, run before each read and write, strips the looped-back
 * copies so getByte, reading through a 64-byte local buffer without waiting, returns only incoming
 * bytes. Opening by index needs listDevices first, since it indexes the portNames array that call
 * fills. At 9600 baud the channel number is OR-ed into the baud value given to the port, and
 * isMultiBay decides through a WMI lookup whether getSerialNumber shows that channel.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace SolnoRel
{
  public class deviceRS232HD : device, IDisposable
  {
        public SerialPort port;
        private byte channel;
        private bool MultiBay;
        /// <summary>
        /// Rate as requested, without channel bits; synchronize divides this value.
        /// </summary>
        private uint baudRate;

        public bool isMultiBay()
        {
            return MultiBay;
        }

        /// <summary>
        /// Answers from the cache while portName equals the last name asked about; the name is
        /// recorded first, so a failed lookup is cached as false. PnpDeviceID is split as
        /// USB\VID_xxxx&amp;PID_yyyy\... and the two ids matched against fixed values;
        /// USB\VID_1234&amp;PID_5678\1 yields 1234 and 5678. Errors on one port, such as a missing
        /// property, are swallowed and the next port is tried.
        /// </summary>
        public bool isMultiBay(string portName)
        {
            if (portName.Equals(LastDetectedTypePort)) return MultiBay;

            LastDetectedTypePort = portName;
            
            MultiBay = false;
            ManagementObjectCollection ports;
            using (var searcher = new ManagementObjectSearcher("Select * From WIN32_SerialPort"))
            {
                ports = searcher.Get();
            }
            using (ports)
            foreach (var port in ports)
            {
                try
                {
                    if (port.Properties["DeviceID"].Value.Equals(portName))
                    {
                        string pnpDeviceId = port.Properties["PnpDeviceID"].Value.ToString();
                        string[] tokens1 = pnpDeviceId.Split('\\');
                        if (tokens1.Length > 1)
                        {
                            if (tokens1[0].Equals("USB"))
                            {
                                string[] tokens2 = tokens1[1].Split('&');
                                if (tokens2.Length > 1 && tokens2[0].StartsWith("VID") && tokens2[1].StartsWith("PID"))
                                {
                                    string[] tokens3 = tokens2[0].Split('_');
                                    if (tokens3.Length > 1 && tokens3[1].Equals("04D8"))
                                    {
                                        string[] tokens4 = tokens2[1].Split('_');
                                        if (tokens4.Length > 1 && tokens4[1].Equals("000A"))
                                        {
                                            MultiBay = true;
                                            return MultiBay;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
            return MultiBay;
        }

        public deviceRS232HD()
        {
            channel = 0x00;
            MultiBay = false;
        }

      private string[] portNames = new string[] { };
      private string LastDetectedTypePort = "";
               
      /// <summary>
      /// Unless all is true, only ports whose description contains the fixed marker are kept; an
      /// error keeps whatever was added before it.
      /// </summary>
      public string[] listDevices(bool all)
      {
        List<string> L = new List<string>();
        try
        {
          List<COMPortInfo> LC = COMPortInfo.GetCOMPortsInfo();
          if (LC != null)
            foreach (COMPortInfo c in LC)
              if (all || c.Description.ToUpper().Contains("DISKINTERFACEHS"))
                L.Add(c.Name);
        }
        catch (Exception) { }      
        portNames = L.ToArray();
        return portNames;
      }

    public string[] listDevices()
    {
        return listDevices(false);
    }

        public System.Collections.Queue ECHO = new System.Collections.Queue();
        private byte[] oneByteArray = new byte[1];

        /// <summary>
        /// An index outside the last listDevices result throws before the try; any failure while
        /// opening returns false. Busy-waits 100 ms before and after opening. With channel 2, a
        /// request for 9600 opens at 9602; other rates are used as given.
        /// </summary>
        public bool open(int device, uint baud)
    {
          isMultiBay(portNames[device]);
          close();
     
          int PreviousOpenTime = Environment.TickCount;
          while (Environment.TickCount - PreviousOpenTime < 100)
          {}

          try
          {
            baudRate = baud;
          if (baud == 9600u) baud |= channel;

          port = new SerialPort(portNames[device], (int)baud);           
             
          port.DtrEnable = true;
          port.Open();
          // Reads are issued only after BytesToRead shows data, so the zero timeout never makes
          // them wait.
          port.ReadTimeout = 0;
       
            PreviousOpenTime = Environment.TickCount;
            while (Environment.TickCount - PreviousOpenTime < 100)
            { }

          return true;
        }
        catch (Exception) { }
        return false;
      }
    
    /// <summary>
    /// Takes the port name directly, so listDevices is not needed first.
    /// </summary>
    public bool open(string Serial, uint baud)
    {
        isMultiBay(Serial);
        close();

        int PreviousOpenTime = Environment.TickCount;
        while (Environment.TickCount - PreviousOpenTime < 100)
        { }

        try
        {
            baudRate = baud;
            if (baud == 9600u) baud |= channel;

            port = new SerialPort(Serial, (int)baud);

            port.DtrEnable = true;
            port.Open();
            port.ReadTimeout = 0;

            PreviousOpenTime = Environment.TickCount;
            while (Environment.TickCount - PreviousOpenTime < 100)
            { }

            return true;
        }
        catch (Exception) { }
        return false;
    }

        /// <summary>
        /// Unlike open, the channel is OR-ed in at every rate and the driver receive buffer is
        /// enlarged; with no port set it throws errorNOPORT.
        /// </summary>
        public bool reopen(uint baud)
    {
      if(port==null)
        throw new errorNOPORT();
  
      string name = port.PortName;
    
      close();
        
        int PreviousOpenTime = Environment.TickCount;
        while (Environment.TickCount - PreviousOpenTime < 100)
        {}
 
      try
      {
        baudRate = baud;
        port = new SerialPort(name, (int)baud| channel );
        port.ReadBufferSize = 6000;
        port.DtrEnable = true;
        port.Open();
        port.ReadTimeout = 0;

      PreviousOpenTime = Environment.TickCount;
      while (Environment.TickCount - PreviousOpenTime < 100)
      {}

        return true;
      }
      catch(Exception) {}
      return false;  
    }

        /// <summary>
        /// Close errors are ignored and the reference dropped, so this always returns true.
        /// </summary>
        public bool close()
    {    
        if (ECHO != null)    
          ECHO.Clear();
        // Unread bytes in the local buffer belong to the old session as well.
        inBufferNext = inBufferLength = 0;
 
      if (port == null) 
          return true; 

      try 
      {
        if (port.IsOpen) 
        { 
            port.RtsEnable = false;
            port.DtrEnable = false;    
            port.Close() ;
        }
      }      
      catch( Exception ) {}
      
      port = null;
      return true;
    }

        public void Dispose()
        {
            close();
        }

        /// <summary>
        /// Drops every received byte waiting in the port that equals the oldest pending echo. A byte
        /// that does not match is kept in the local input buffer for getByte, and no more echoes
        /// are awaited, since the line is not looping them back.
        /// </summary>
        public void checkEcho()
    {
      if (ECHO == null || ECHO.Count == 0)
        return;

        try
        {
          // One byte at a time, only while echoes are pending, so bytes after the last echo stay
          // in the port for fillInBuffer.
          while (ECHO.Count != 0 && port.BytesToRead > 0)
          {
            if (port.Read(oneByteArray, 0, 1) == 1)
            {          
                    if (oneByteArray[0] == (byte)ECHO.Peek())
                     ECHO.Dequeue();
                    else
                    {
                      ECHO.Clear();
                      // A fully consumed buffer is reset before appending; when the buffer is full
                      // the byte is dropped.
                      if (inBufferNext >= inBufferLength)
                        inBufferNext = inBufferLength = 0;
                      if (inBufferLength < inBufferSize)
                        inBuffer[inBufferLength++] = oneByteArray[0];
                    }
                  }
          }
        }
        catch (TimeoutException) { }
        catch (System.IO.IOException) {}      
    }

        public bool putByte(byte b)
    {
        if (port == null || !port.IsOpen)
            return false;

      checkEcho();       
   
      oneByteArray[0] = b;
        port.Write(oneByteArray, 0, 1);
        // Every byte written is queued as an expected echo; ECHO drains as the line loops the
        // bytes back, or at the first received byte that is not one.
        ECHO.Enqueue(b);
      return true;
    }
        private byte[] inBuffer = new byte[inBufferSize];
        private uint inBufferNext = 0; 
    private uint inBufferLength = 0;
    private const uint inBufferSize = 64;

    /// <summary>
    /// Called only after every buffered byte was consumed; an empty port or a failed read leaves
    /// the buffer empty.
    /// </summary>
    private void fillInBuffer()
    {    
      inBufferNext = 0;
        try
      {
        if (port.BytesToRead <= 0)
        {
          inBufferLength = 0;
          return;     
        }
        inBufferLength = (uint) port.Read(inBuffer, 0, (int) inBufferSize);
      }    
        catch (TimeoutException) { inBufferLength = 0; }
        catch (System.IO.IOException) { inBufferLength = 0; }            
    }

        public bool getByte(ref byte b)
    {
        if (port == null)
            return false;

      // Echo matching strips every echo still in the port before buffered reading; bytes already
      // copied into inBuffer are never compared against ECHO.
      checkEcho();       
      
      if (inBufferNext >= inBufferLength)
      {
        fillInBuffer();
        if (inBufferNext >= inBufferLength)
          return false;
      }
      b = inBuffer[inBufferNext++];      
      return true;
    }

        /// <summary>
        /// Pending echoes and both buffers go, so no earlier traffic is read after the next send.
        /// </summary>
        public bool flush()
    {
      if (port == null)
	      return false;
      
      try
      {
	      port.DiscardOutBuffer(); 
	      port.DiscardInBuffer(); 
      }
      catch (Exception) {}      
      inBufferNext = inBufferLength = 0;
      ECHO.Clear();
      return true;
    }

        /// <summary>
        /// Sends a zero byte at a quarter of the requested rate, 2400 for a port opened at 9600,
        /// and restores the rate whether or not the write succeeded.
        /// </summary>
        public bool synchronize()
    {            
	    if (port == null)
	      return false;
	    flush();
	    // The rate the port was opened at, channel bits included, is restored afterwards.
	    int baud = port.BaudRate;
	    //see port documentation - it seems that a common
	    //solution to a timeout is to wiggle the baud rate
	    port.BaudRate = (int)(baudRate/4);
    
      if (!putByte(0)) //+ questo byte envoca il boot
	    {
		    port.BaudRate = baud;
		    return false;
	    }
	    port.BaudRate = baud;
	    return true;
    }

        /// <summary>
        /// Drives RTS; getLine and setLine below work on DTR.
        /// </summary>
        public bool signal(bool on)
    {
      if (port == null)
        return false;
      
      port.RtsEnable = on;
      return true;
    }

    public bool getLine()
    {
      if (port == null)
        return false;
      return port.DtrEnable;
    }

    public bool setLine(bool status)
    {
      if (port == null)
        return false;
      port.DtrEnable = status;
      return true;
    }    
    
    /// <summary>
    /// Takes effect only at the next open or reopen.
    /// </summary>
    public void setChannel(byte c)
    {
      channel = c;
    }

    public byte getChannel()
    {
      return channel;
    }

    /// <summary>
    /// Reports the port name; s stays empty and the result is false when no port is set.
    /// </summary>
    public bool GetSerialNumber(out string s)
    {
          s = "";
          if (port == null)
              return false;

          try
          {
                  s = port.PortName;
          }
          catch (Exception)
          {
              return false;
          }

          return true;
    }

        /// <summary>
        /// A multi-bay port gets its channel appended, as in COM3 [2]; WMI is queried only when the
        /// name differs from the last one checked.
        /// </summary>
        public string getSerialNumber()
    {
          if (port == null)
              return string.Empty;
          if (isMultiBay(port.PortName))
              return port.PortName + " [" + channel.ToString() + "]";
          return port.PortName;
    }
  }
}
