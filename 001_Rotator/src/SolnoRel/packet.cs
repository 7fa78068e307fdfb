/*
 * Holds one frame's header and a fixed 2048-byte content buffer, with accessors that read and
 * write content at byte offsets. Multi-byte values go through BitConverter, so they use the
 * machine's byte order. No writer changes size; callers set it to the number of content bytes to
 * send.
 */
using System;
using System.Text;

namespace SolnoRel
{
  public class packet
  {
    public const uint MAX_CONTENT_SIZE = 2048;
    
    /// <summary>
    /// Static, so a change applies to every packet created afterwards.
    /// </summary>
    public static byte defaultDest=ALL_ID;
    public byte dest;
    public byte source;
    public byte type;
    public ushort size;
    public ushort sequence;
    
    public byte [] content = new byte [MAX_CONTENT_SIZE];
    
    /// <summary>
    /// getPacket keeps only frames whose dest equals MASTER_ID.
    /// </summary>
    public const byte MASTER_ID=0xff;
    public const byte ALL_ID=0x00;


    public packet()
    {
      dest = defaultDest;
      source = MASTER_ID;
    }

    /// <summary>
    /// Copies the whole buffer, not just size bytes.
    /// </summary>
    public void copyTo(packet pkt)
    {
      pkt.dest= dest;
      pkt.source=source;
      pkt.type=type;
      pkt.size=size;
      pkt.sequence = sequence;
      for (uint i=0; i < MAX_CONTENT_SIZE; i++)
        pkt.content[i] =  content [i];
    }

    public void contentWriteByte(byte b, int offset)
    {
      content[offset] = b;
    }

    /// <summary>
    /// Bytes past the end of the array are written as zeros: bytes {1, 2} with num 4 writes 1, 2,
    /// 0, 0.
    /// </summary>
    public void contentWriteBytes(byte [] bytes, uint num, int offset)
    {      
      for (uint i=0; i<num; i++)
        content[offset+i] = i < (uint) bytes.Length ? bytes[i] : (byte) 0;
    }

    public void contentWriteBytes(byte[] bytes, int offset)
    {
      for (uint i = 0; i < bytes.Length; i++) 
        content[offset + i] = bytes[i];      
    }
    
    public void contentWriteUInt16(ushort u16, int offset)
    {      
      byte [] bytes = BitConverter.GetBytes(u16);
      contentWriteBytes(bytes, offset);
    }

    public void contentWriteUInt32(uint u32, int offset)
    {
      byte[] bytes = BitConverter.GetBytes(u32);
      contentWriteBytes(bytes, offset);
    }

    public void contentWriteFloat(float f, int offset)
    {
      byte[] bytes = BitConverter.GetBytes(f);
      contentWriteBytes(bytes, offset);
    }
    
    public byte contentReadByte(int offset)
    {
      return content[offset];
    }

    public byte [] contentReadBytes(uint num, int offset)
    {
      byte[] bytes = new byte[num];
      for (uint i=0; i<num; i++)
        bytes[i] = content[offset+i];
      return bytes;

    }

    public ushort contentReadUInt16(int offset)
    {     
      return BitConverter.ToUInt16(content, offset);
    }

    public UInt32 contentReadUInt32(int offset)
    {
      return BitConverter.ToUInt32(content, offset);
    }

    public float contentReadFloat(int offset)
    {
      return BitConverter.ToSingle(content, offset);
    }
  }  
}
