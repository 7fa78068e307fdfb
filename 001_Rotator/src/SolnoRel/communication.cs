/*
 * Sends and receives framed packets over a device. putPacket resets the sender's running sums,
 * writes a raw 0xFF start byte, then dest, source, type, little-endian size and sequence, size
 * content bytes and two check bytes, all through putBytes, which sums each byte and escapes 0xFE
 * and 0xFF. getPacket reverses this with a state machine whose fields persist between calls, so a
 * frame may arrive over several calls, and hands over a frame only when its sums check.
 * exchangePacket and exchangePacketB pair one send with polling for the reply until a millisecond
 * timeout.
 */
using System;
using System.Runtime.InteropServices;

namespace SolnoRel
{
    [Serializable]
  public class communication
  {
    /// <summary>
    /// Read as uint, so the unsigned differences taken in the exchange loops stay correct across a
    /// wrap of the tick count.
    /// </summary>
    [DllImport("Kernel32.dll")]
    static extern uint GetTickCount();

    private device io;

    /// <summary>
    /// Running modulo-255 sums of the unescaped bytes sent so far in the current frame; putPacket
    /// derives the two check bytes from them.
    /// </summary>
    private uint sndChecksum1 = 0;
    private uint sndChecksum2 = 0;
    /// <summary>
    /// Pending 2-bit escape codes, oldest in the highest occupied bits; zero means none pending,
    /// since every code is 1 or 2.
    /// </summary>
    private byte sndEscape = 0;

    /// <summary>
    /// Bit 0x40 is OR-ed in after a raw 0xFE to mark that the next device byte is an escape byte.
    /// </summary>
    private uint rcvState = stWaitStart;
    private uint rcvSubState = 0;
    private packet rcvPacket;
    private uint rcvChecksum1 = 0;
    private uint rcvChecksum2 = 0;
    /// <summary>
    /// Escape byte being expanded two bits at a time from the top; while nonzero, data bytes come
    /// from it instead of the device.
    /// </summary>
    private byte rcvEscape = 0;

    private const uint stWaitStart = 0;
    private const uint stWaitDest = 1;
    private const uint stWaitSource  = 2;
    private const uint stWaitType  = 3;
    private const uint stWaitSize1  = 4;
    private const uint stWaitSize2  = 5;
    private const uint stWaitSeq1 = 6;
    private const uint stWaitSeq2 = 7;
    private const uint stWaitData = 8;
    private const uint stWaitSum1 = 9;
    private const uint stWaitSum2 = 10;

    public communication()
    {
      rcvState = stWaitStart;
      rcvSubState = 0;
      rcvPacket = new packet();
      io = null;
    }

    ~communication()
    {
      freeReaderPort();
    }

    /// <summary>
    /// Only drops the reference; nothing here closes the device.
    /// </summary>
    public void freeReaderPort()
    {
      if (io != null)
        io = null;
    }

    bool putRawByte(byte b)
    {      
      return io.putByte(b);
    }

    /// <summary>
    /// Sends count bytes from index 0, summing each before escaping so the checksum covers
    /// unescaped values. A 0xFE or 0xFF becomes a 2-bit code, (b &amp; 3) - 1, giving 1 for 0xFE
    /// and 2 for 0xFF, packed into sndEscape; the first code of a run is preceded by a raw 0xFE
    /// marker. The packed byte goes out once four codes fill it or before the next ordinary byte.
    /// Example: FF, FE, 41 is sent as FE, 09, 41.
    /// </summary>
    bool putBytes(ref byte [] bytes, uint count)
    {
      byte b;           
      uint ind = 0;
      while (count-- != 0) 
      {
        b = bytes[ind++];
        
	      // One subtraction suffices: the sum is at most 254 and b at most 255, so the total stays
	      // below 510 and lands in 0..254.
	      sndChecksum1 += b;
	      if (sndChecksum1 >= 0xff) sndChecksum1 -= 0xff;
	      sndChecksum2 += sndChecksum1;
	      if (sndChecksum2 >= 0xff) sndChecksum2 -= 0xff;
        
        if (b >= 0xfe) 
        {
          if (sndEscape == 0)
            {
              if (!putRawByte(0xfe))
                return false;
            }
          sndEscape <<= 2;
          sndEscape |= (byte) ((b & 3) - 1);                        
          // The first code reaches the top bits after three more shifts, so a full byte holds four
          // codes and, starting with 01 or 10, is never 0xFE or 0xFF.
          if ((sndEscape & 0xc0) != 0)
            {
              if (!putRawByte(sndEscape))
                return false;
              sndEscape = 0;
            }
        }
        else 
          {
            // An ordinary byte ends the run, so pending codes go out first and keep their place
            // ahead of it.
            if (sndEscape != 0)
              {
                if (!putRawByte(sndEscape))
                  return false;
                sndEscape = 0;
              }
            if (!putRawByte(b))
              return false;
          }      
      }
      return true;
    }

    bool putByte(byte b)
    {
      byte[] bytes = new byte[1];
      bytes[0] = b;
      return putBytes(ref bytes, 1);
    }
    
    /// <summary>
    /// Low byte first, the order in which getPacket rebuilds size and sequence.
    /// </summary>
    bool putUint16(UInt16 u)
    {
      byte [] bytes = new byte[2];
      bytes[0] = (byte) u;
      bytes[1] = (byte) (u >> 8);
      return putBytes(ref bytes, 2);
    }

    /// <summary>
    /// The old port is released before the null check, so a null argument throws errorNOPORT with
    /// no port set; the parser restarts so no half-read frame carries over.
    /// </summary>
    public void setReaderPort(device io)
    {
      freeReaderPort();      
      if (io != null) 
      {        
        this.io = io;          
        rcvState = stWaitStart;
      }
      else          
        throw new errorNOPORT();
    }

    public device getReaderPort ()
    {
      return io;
    }

    /// <summary>
    /// Returns false once the device has no byte left, keeping all parse state for the next call. A
    /// raw 0xFF restarts the frame at any point; a raw 0xFE flags the next byte as an escape byte,
    /// whose codes are expanded one per loop pass before the device is read again. Frames for any
    /// dest but MASTER_ID, or with size above MAX_CONTENT_SIZE, are dropped and bytes are ignored
    /// until the next 0xFF.
    /// </summary>
    public bool getPacket(packet pkt)
    {      
      byte b = 0x00;
      if (io == null)
        throw new errorNOPORT();

      while (true)
      {
        if (rcvEscape == 0)
        {
          if( ! io.getByte(ref b))
            return false;

          if (b == 0xff) 
          {
            rcvState = stWaitDest;
            rcvSubState = 0;
            rcvChecksum1 = rcvChecksum2 = 0;
            continue;
          }
          
          if (b == 0xfe)
          {
            // A 0xFF arriving next clears this flag too, because it sets the state outright.
            rcvState |= 0x40;
            continue;
          }

          if ((rcvState & 0x40) != 0)
          {            
            rcvState &= ~ (uint) 0x40;
            rcvEscape = b;
            continue;
          }
        }
        else 
          { 
            // Top two bits 01 give 0xFE and 10 give 0xFF; 00 is an unused slot of a partly filled
            // byte and is skipped. Example: 0x09 skips twice, yields 0xFF, then 0xFE, and the
            // shift that empties it sends reading back to the device.
            if ((rcvEscape & 0xc0) == 0x40)
              b = 0xfe;
            else if ((rcvEscape & 0xc0) == 0x80)
              b = 0xff;
            else 
              {
                rcvEscape <<= 2;
                continue;
              }            
            rcvEscape <<= 2;
          }

        rcvChecksum1 += b;
        if (rcvChecksum1 >= 0xff) rcvChecksum1 -= 0xff;
        rcvChecksum2 += rcvChecksum1;
        if (rcvChecksum2 >= 0xff) rcvChecksum2 -= 0xff;

        switch (rcvState)
        {
          case stWaitDest:
            if (b == packet.MASTER_ID)
            {
              rcvPacket.dest = b;          
              rcvState = stWaitSource;
            }
            else
            {                
              rcvState = stWaitStart;
            }
            break;

          case stWaitSource:
            rcvPacket.source = b;          
            rcvState = stWaitType;
            break;

          case stWaitType:
            rcvPacket.type = b;          
            rcvState = stWaitSize1;
            break;

          case stWaitSize1:
            rcvPacket.size = b;          
            rcvState = stWaitSize2;
            break;

          case stWaitSize2:
            rcvPacket.size += (ushort) (b << 8);            
            // Rejecting larger sizes here keeps stWaitData inside the 2048-byte content buffer.
            if (rcvPacket.size <= packet.MAX_CONTENT_SIZE)
              rcvState = stWaitSeq1;
            else
              rcvState = stWaitStart;
            break;

          case stWaitSeq1:
            rcvPacket.sequence = b;
            rcvState = stWaitSeq2;
            break;

          case stWaitSeq2:
            rcvPacket.sequence += (ushort) (b << 8);            
            if (rcvPacket.size != 0)
            {
              rcvState = stWaitData;
              rcvSubState = 0;
            }
            else
            {
              rcvState = stWaitSum1;            
            }
            break;

          case stWaitData:
            rcvPacket.content[rcvSubState++] = b;            
            if (rcvSubState == rcvPacket.size)
              rcvState = stWaitSum1;            
            break;
            
          case stWaitSum1:            
            rcvState = stWaitSum2;
            break;

          case stWaitSum2:
            rcvState = stWaitStart;
            // The sender's check bytes make both sums multiples of 255, so a valid frame leaves
            // each at 0.
            if ((rcvChecksum1 == 0xff || rcvChecksum1 == 0) &&
                (rcvChecksum2 == 0xff || rcvChecksum2 == 0)) 
            {
              rcvPacket.copyTo(pkt);
              return true;
            }
            rcvState = stWaitStart;
            break;

          default:
            rcvState = stWaitStart;
            break;
        }
      }    
    }

    /// <summary>
    /// Any failed write throws errorNOPORT. With s1 and s2 the sums so far, the first check byte is
    /// 255 - ((s1 + s2) mod 255) and the second is s2 taken before the first is added. Example: s1
    /// = 10, s2 = 20 sends 225 then 20; the receiver's sums go to 235 and 0, then to 0 and 0.
    /// </summary>
    public void putPacket(packet pkt)
    {      
      if (io == null)
        throw new errorNOPORT();
      sndEscape = 0;
      sndChecksum1 = sndChecksum2 = 0;
      if (!putRawByte(0xff))
        throw new errorNOPORT();
      if (!putByte(pkt.dest))
        throw new errorNOPORT();      
      if (!putByte(pkt.source))
        throw new errorNOPORT();      
      if (!putByte(pkt.type))
        throw new errorNOPORT();      
      if (!putUint16(pkt.size))
        throw new errorNOPORT();      
      if (!putUint16(pkt.sequence))
        throw new errorNOPORT();      
      if (!putBytes(ref pkt.content, pkt.size))
        throw new errorNOPORT();  

      uint rightSum2 = sndChecksum1 + sndChecksum2;
      if (rightSum2 >= 0xff)
        rightSum2 -= 0xff;
      byte leftSum = (byte) sndChecksum2;              

      if (!putByte((byte) (0xff - rightSum2)))
        throw new errorNOPORT();      
      if (!putByte(leftSum))
        throw new errorNOPORT();      

      // Codes still pending at frame end are flushed here, since putBytes flushes only before an
      // ordinary byte or when four are packed.
      if (sndEscape != 0) 
      {
        if ( !putRawByte(sndEscape))
          throw new errorNOPORT();      
      }

      // At 9600 baud it waits up to 10 s for checkEcho to match every looped-back byte; leftover
      // echoes are then discarded so they are not taken as reply data.
      if (io is deviceRS232HD)
      {
        if (((deviceRS232HD)io).port.BaudRate == 9600)
        {
            int t0 = System.Environment.TickCount;
            while (((deviceRS232HD)io).ECHO.Count != 0 && (System.Environment.TickCount - t0 < 10000))
            {
                ((deviceRS232HD)io).checkEcho();
            }
        }
        else
         // pausa di 10 ms
         {
             int t0 = System.Environment.TickCount;
             while ((System.Environment.TickCount - t0 < 10))
             { }
         }

        if (((deviceRS232HD)io).ECHO.Count != 0)
            ((deviceRS232HD)io).ECHO.Clear();
      }

    }

    /// <summary>
    /// The timeout counts from before the send, so it includes putPacket's echo wait; getPacket
    /// does not block, so the loop spins. A reply of another type throws errorBADTYPE, none throws
    /// errorTIMEOUT.
    /// </summary>
    public void exchangePacket(packet pktSnd, packet pktRcv, uint timeout)
    {
      if (io == null)
        throw new errorNOPORT();
      io.flush();
      uint t0 = GetTickCount();
      putPacket(pktSnd);
      do {
        if (getPacket(pktRcv)) {
          if (pktRcv.type != pktSnd.type)
            throw new errorBADTYPE();
          return;
        }
      } while (GetTickCount() - t0 <= timeout);
      throw new errorTIMEOUT();
    }

    /// <summary>
    /// After sending, one byte is read and discarded, then the device signal is held on for 500 ms;
    /// the timeout is counted from the start of that hold.
    /// </summary>
    public void exchangePacketB(packet pktSnd, packet pktRcv, uint timeout)
    {
      if (io == null)
        throw new errorNOPORT();
      io.flush();
      putPacket(pktSnd);
      byte dummy = 0x00;
      io.getByte(ref dummy);
      io.signal(true);
      uint t0 = GetTickCount();
      while (GetTickCount() - t0 <= 500) ;
      io.signal(false);
      do
      {
          if (getPacket(pktRcv))
          {
              if (pktRcv.type != pktSnd.type)
                  throw new errorBADTYPE();
              return;
          }
      } while (GetTickCount() - t0 <= timeout);
      throw new errorTIMEOUT();
    }
  }
}
