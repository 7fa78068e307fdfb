using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

using USBHID;
using FileIO = FILEIO.FileIO;

namespace SolnoRel
{
    /// <summary>
    /// Logger interface on a USB HID. Every report, both ways, holds the report ID 0, a byte count
    /// (0..63) and then that many bytes of the packet stream. The interface sends a report with
    /// count 0 when it has nothing, so the reader thread wakes up regularly even when idle.
    /// </summary>
    public class deviceUSB : device, IDisposable
    {
        private USB_HID usbhid = null;
        private string name = string.Empty;

        private Thread reader = null;
        private volatile bool closing = false;
        private int inputLength = 0;
        private Queue<byte> inQueue = new Queue<byte>();

        private byte[] outReport = null;
        private int outCount = 0;

        private bool line = false;
        private bool signalOn = false;

        /// <summary>
        /// One product string per HID device, in the order of USB_HID.getHidDevices, so an index
        /// into the result can be passed to open.
        /// </summary>
        public string[] listDevices()
        {
            string[] paths = USB_HID.getHidDevices();
            string[] names = new string[paths.Length];
            for (int i = 0; i < paths.Length; i++)
            {
                USB_HID hid = USB_HID.getDeviceFile(paths[i]);
                names[i] = hid.getProductString();
                hid.close();
            }
            return names;
        }

        /// <summary>
        /// The index counts the HID devices present now, as listDevices does; an index out of range
        /// throws. The baud rate has no meaning on USB and is ignored.
        /// </summary>
        public bool open(int device, uint baud)
        {
            string path = USB_HID.getHidDevices()[device];
            close();

            USB_HID hid = USB_HID.getDeviceFile(path);
            HIDP_CAPS caps = hid.getHidCapabilities();
            if (caps == null || hid.IN.IsInvalid || hid.OUT.IsInvalid)
            {
                hid.close();
                return false;
            }

            usbhid = hid;
            name = hid.getProductString();
            inputLength = caps.InputReportByteLength;
            outReport = new byte[caps.OutputReportByteLength];
            outCount = 0;
            lock (inQueue)
                inQueue.Clear();

            closing = false;
            reader = new Thread(new ThreadStart(readReports));
            reader.IsBackground = true;
            reader.Start();
            return true;
        }

        /// <summary>
        /// Opens the first device whose product string equals Serial, the name listDevices and
        /// getSerialNumber give.
        /// </summary>
        public bool open(String Serial, uint baud)
        {
            int device = Array.IndexOf(listDevices(), Serial);
            if (device < 0)
                return false;
            return open(device, baud);
        }

        public bool close()
        {
            if (usbhid == null)
                return true;

            sendReport();

            // The reader ends after its current read, which the idle report keeps short.
            closing = true;
            reader.Join();
            reader = null;

            usbhid.close();
            usbhid = null;
            name = string.Empty;
            return true;
        }

        public void Dispose()
        {
            close();
        }

        private void readReports()
        {
            byte[] report = new byte[inputLength];
            IntPtr buffer = Marshal.AllocHGlobal(inputLength);
            try
            {
                while (!closing)
                {
                    int read = 0;
                    if (!FileIO.ReadFile(usbhid.IN, buffer, report.Length, ref read, IntPtr.Zero) || read != report.Length)
                        return;

                    Marshal.Copy(buffer, report, 0, read);
                    lock (inQueue)
                        for (int i = 0; i < report[1] && i + 2 < read; i++)
                            inQueue.Enqueue(report[i + 2]);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Writes the bytes collected by putByte as one output report.
        /// </summary>
        private bool sendReport()
        {
            if (outCount == 0)
                return true;

            outReport[0] = 0;
            outReport[1] = (byte)outCount;
            int written = 0;
            bool sent = FileIO.WriteFile(usbhid.OUT, outReport, outReport.Length, ref written, 0) != 0 && written == outReport.Length;

            Array.Clear(outReport, 0, outReport.Length);
            outCount = 0;
            return sent;
        }

        /// <summary>
        /// Bytes are collected into a report, which goes out when full or when the reply is first
        /// looked for by getByte.
        /// </summary>
        public bool putByte(byte b)
        {
            if (usbhid == null)
                return false;

            outReport[2 + outCount++] = b;
            if (2 + outCount == outReport.Length)
                return sendReport();
            return true;
        }

        /// <summary>
        /// Never waits: false when no received byte is queued.
        /// </summary>
        public bool getByte(ref byte b)
        {
            if (usbhid == null)
                return false;

            if (!sendReport())
                return false;

            lock (inQueue)
            {
                if (inQueue.Count == 0)
                    return false;
                b = inQueue.Dequeue();
            }
            return true;
        }

        /// <summary>
        /// Drops the bytes received and not yet read, and those collected and not yet sent.
        /// </summary>
        public bool flush()
        {
            if (usbhid == null)
                return false;

            lock (inQueue)
                inQueue.Clear();
            Array.Clear(outReport, 0, outReport.Length);
            outCount = 0;
            return true;
        }

        /// <summary>
        /// Sends a single zero byte on an emptied line, as the serial device does to wake the boot
        /// loader.
        /// </summary>
        public bool synchronize()
        {
            if (usbhid == null)
                return false;

            flush();
            return putByte(0) && sendReport();
        }

        /// <summary>
        /// The interface has no control lines: signal and the line state are kept as flags.
        /// </summary>
        public bool signal(bool on)
        {
            if (usbhid == null)
                return false;

            signalOn = on;
            return true;
        }

        public bool getLine()
        {
            if (usbhid == null)
                return false;
            return line;
        }

        public bool setLine(bool status)
        {
            if (usbhid == null)
                return false;
            line = status;
            return true;
        }

        public string getSerialNumber()
        {
            return name;
        }
    }
}
