// Stand-in for the third-party JCS.OSVersionInfo class, which no package registry serves.
// Only the members 004_ALRARO calls, computed from the running system.
using System;

namespace JCS
{
    public static class OSVersionInfo
    {
        public enum SoftwareArchitecture
        {
            Unknown = 0,
            Bit32 = 1,
            Bit64 = 2
        }

        public static SoftwareArchitecture OSBits
        {
            get { return Environment.Is64BitOperatingSystem ? SoftwareArchitecture.Bit64 : SoftwareArchitecture.Bit32; }
        }

        public static int MajorVersion
        {
            get { return Environment.OSVersion.Version.Major; }
        }

        public static int MinorVersion
        {
            get { return Environment.OSVersion.Version.Minor; }
        }
    }
}
