/*
 * Finds and opens a reader device at 9600 baud. get retries the type and list index that last
 * opened, then each RS232HD port on channel 0, then each USB entry whose name starts with SDI or
 * RCI, returning the first that opens or null. A successful scan stores its type and index; a
 * failed retry, or any exception during it, clears them so the next call scans again.
 */
using System;

namespace SolnoRel
{
    public class deviceAutodetect
    {
        private enum deviceType { NONE, USB, RS232HD };
        private deviceType lastDeviceType;
        private int lastIndex;

        public deviceAutodetect()
        {
            lastDeviceType = deviceType.NONE;
            lastIndex = -1;
        }

        private device tryLast()
        {
            device l = null;
            if (lastDeviceType == deviceType.NONE)
                return l;
            try
            {
                switch (lastDeviceType)
                {
                    case deviceType.RS232HD:
                        l = new deviceRS232HD();
                        l.listDevices();
                        break;
                    case deviceType.USB:
                        l = new deviceUSB();
                        break;
                    default:
                        break;
                }
                // An RS232HD open by index relies on the port list that listDevices filled above.
                if (!l.open(lastIndex, 9600))
                {
                    lastDeviceType = deviceType.NONE;
                    l = null;
                    lastIndex = -1;
                }
            }
            catch (Exception)
            {
                lastDeviceType = deviceType.NONE;
                l = null;
                lastIndex = -1;
            }
            return l;
        }

        private device tryRS232HD()
        {
            device l = new deviceRS232HD();
            string[] list = l.listDevices();
            int i;
            // Channel 0 is set before each attempt because open folds the channel into the 9600
            // baud value.
            for (i = 0; i < list.Length; i++)
            {
                ((deviceRS232HD)l).setChannel(0x00);
                if (l.open(i, 9600))
                    break;
            }
            // i reaches the list length only when nothing opened, which includes an empty list.
            if (i == list.Length)
                l = null;
            if (l != null)
            {
                lastDeviceType = deviceType.RS232HD;
                lastIndex = i;
            }
            return l;
        }

        private device tryUSB()
        {
            device l = new deviceUSB();
            string[] list = l.listDevices();
            int i;
            for (i = 0; i < list.Length; i++)            
                if ((list[i].StartsWith("SDI") || list[i].StartsWith("RCI")) && l.open(i, 9600))
                    break;            
            if (i == list.Length)
                l = null;
            if (l != null)
            {
                lastDeviceType = deviceType.USB;
                lastIndex = i;
            }
            return l;
        }

        public device get()
        {
            device l;
            l = tryLast();
            if (l != null)
                return l;
            l = tryRS232HD();
            if (l != null)
                return l;
            l = tryUSB();
            if (l != null)
                return l;
            return null;
        }
    }
}
