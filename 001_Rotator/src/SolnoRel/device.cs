/*
 * Declares a disposable device contract: list devices, open by index or serial string at a baud
 * rate, exchange single bytes, and drive or read a line.
 */
using System;

using System.Management;

using USBHID;

namespace SolnoRel
{
    public interface device : IDisposable
    {
        string[] listDevices();
        bool open(int device, uint baud);
        bool open(String Serial, uint baud);

        bool close();

        bool putByte(byte b);
        /// <summary>
        /// The byte read comes back through b.
        /// </summary>
        bool getByte(ref byte b);
        bool flush();
        bool synchronize();

        bool signal(bool on);

        bool getLine();
        bool setLine(bool status);

        string getSerialNumber();
    }
}
