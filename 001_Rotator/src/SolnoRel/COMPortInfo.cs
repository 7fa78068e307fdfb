using System;
using System.Collections.Generic;
using System.Management;

namespace SolnoRel
{
    /// <summary>
    /// A serial port present on the system: its name ("COM3") and its friendly name
    /// ("USB Serial Port (COM3)"), which deviceRS232HD.listDevices searches for the interface.
    /// </summary>
    public class COMPortInfo
    {
        public string Name;
        public string Description;

        /// <summary>
        /// Lists the working Plug and Play devices whose friendly name ends in "(COMn)", as WMI
        /// reports them.
        /// </summary>
        public static List<COMPortInfo> GetCOMPortsInfo()
        {
            List<COMPortInfo> list = new List<COMPortInfo>();
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE ConfigManagerErrorCode = 0"))
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    object caption = obj["Caption"];
                    if (caption == null)
                        continue;

                    string description = caption.ToString();
                    int start = description.LastIndexOf("(COM");
                    if (start < 0)
                        continue;

                    COMPortInfo info = new COMPortInfo();
                    info.Name = description.Substring(start + 1).TrimEnd(')');
                    info.Description = description;
                    list.Add(info);
                }
            }
            return list;
        }
    }
}
