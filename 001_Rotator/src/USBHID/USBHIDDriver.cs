/*
 * Declares two interop structures: a window message record in Win32 MSG field order, and a
 * SetupAPI device interface detail header.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace USBHID
{
    public struct PeekMsg
    {
      public IntPtr hWnd;
      public uint msg;
      public IntPtr wParam;
      public IntPtr lParam;
      public uint time;
      public System.Drawing.Point p;
    }

    /// <summary>
    /// Sequential layout keeps declaration order when marshalled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        public Int32 cbSize;
        public Int16 DevicePath;
    }
}
