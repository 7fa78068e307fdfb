/*
 * Collects the Win32 constants, struct layouts and kernel32 entry points needed to open a device
 * file, read and write its reports, and manage the event that an overlapped read waits on. Callers
 * pass ReadFile an unmanaged buffer and an unmanaged overlapped pointer. They write synchronously
 * by passing zero as the overlapped argument, and they close event handles themselves through
 * CloseHandle.
 */
using Microsoft.Win32.SafeHandles;

using System.IO;


namespace FILEIO
{
	class FileIO
	{
		/// <summary>
		/// These are bit flags for the dwFlagsAndAttributes and dwShareMode arguments of
		/// CreateFile, and they are combined with bitwise OR.
		/// </summary>
		public const int	FILE_FLAG_OVERLAPPED = 0x40000000,
							FILE_SHARE_READ = 0x00000001,
							FILE_SHARE_WRITE = 0x00000002;

		/// <summary>
		/// The access rights are uint because the read right sets the top bit, and 0x80000000 does
		/// not fit in an int.
		/// </summary>
		public const uint	GENERIC_READ = 0x80000000,
							GENERIC_WRITE = 0x40000000;

		public const int	INVALID_HANDLE_VALUE = -1;
		public const short	OPEN_EXISTING = 3;
		/// <summary>
		/// These are the codes to compare against the result of WaitForSingleObject to tell a
		/// timeout from a signalled handle.
		/// </summary>
		public const int	WAIT_TIMEOUT = 0x00000102;
		public const short	WAIT_OBJECT_0 = (0x00000000); 


		// --- structures

		public struct OVERLAPPED
		{
			public int Internal;
			public int InternalHigh;
			public int Offset;
			public int OffsetHigh;
			public int hEvent;
		}

		public struct SECURITY_ATTRIBUTES
		{
			public int nLength;
			public int lpSecurityDescriptor;
			public int bInheritHandle;
		}

		// ------------------- functions ------------------

		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern int WaitForSingleObject(System.IntPtr hHandle, int dwMilliseconds);

		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern int CancelIo(System.IntPtr hFile);

		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern System.IntPtr CreateEvent(System.IntPtr SecurityAttributes, bool bManualReset, bool bInitialState, string lpName);

		/// <summary>
		/// With SetLastError, the Win32 error of a failed open can be read afterwards through
		/// Marshal.GetLastWin32Error. The returned SafeFileHandle releases the handle when it is
		/// disposed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern SafeFileHandle CreateFile(string lpFileName, //File name
													   uint dwDesiredAccess, // Access mode
													   int dwShareMode, // Share mode
													   System.IntPtr lpSecurityAttributes, // SD
													   int dwCreationDisposition, // how to create
													   int dwFlagsAndAttributes, // file attributes
													   int hTemplateFile // handle to template file
			);


		/// <summary>
		/// This returns false on failure. When it is given an overlapped pointer on a handle opened
		/// for overlapped I/O, it can return before the read completes.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern bool ReadFile(SafeFileHandle hFile,				// handle to file
											System.IntPtr lpBuffer,		// data buffer
											int nNumberOfBytesToRead,		// number of bytes to read
											ref int lpNumberOfBytesRead,	// number of bytes read
											System.IntPtr lpOverlapped		// overlapped buffer
			);

		/// <summary>
		/// This returns nonzero on success. Callers compare lpNumberOfBytesWritten with the
		/// requested count to detect a short write.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern int WriteFile(SafeFileHandle hFile,				// handle to file
											byte[] lpBuffer,			// data buffer
											int nNumberOfBytesToWrite,		// number of bytes to write
											ref int lpNumberOfBytesWritten,// number of bytes written
											int lpOverlapped);			// overlapped buffer

		/// <summary>
		/// This closes raw handles such as the event from CreateEvent. Handles from CreateFile are
		/// SafeFileHandle and are released through that type instead.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern int CloseHandle(System.IntPtr hObject);
	}
}
