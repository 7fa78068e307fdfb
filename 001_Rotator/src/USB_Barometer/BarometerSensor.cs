using System;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.IO;

using FileIO = FILEIO.FileIO;

using System.Runtime.InteropServices;



namespace USB_Barometer {
	/// <summary>
	/// Raw report layout is: byte 0 report ID, byte 1 message type, then the payload. Unknown types
	/// give null, and raw must hold at least 2 bytes.
	/// </summary>
	public class BAROMETER_MESSAGE {
		public static BAROMETER_MESSAGE fromRaw(byte[] raw) {
			BAROMETER_MESSAGE message;
			switch (raw[1]) {
				case 0x00: // ID
					message = new BAROMETER_MESSAGE_ID();
					break;

				case 0x01: // VALUES
					message = new BAROMETER_MESSAGE_VALUES();
					break;

				default:
					return null;
			}
			message.data = new byte[raw.Length - 1];
			for (int i = 2; i < raw.Length; i++)
				message.data[i - 2] = raw[i];

			return message;
		}

		public byte type;
		/// <summary>
		/// 63-byte payload. usbSend frames it into 67 bytes, and serve writes at most
		/// OutputReportByteLength of those.
		/// </summary>
		public byte[] data = new byte[63];
	}

	public class BAROMETER_MESSAGE_ID : BAROMETER_MESSAGE {
		public BAROMETER_MESSAGE_ID() {
			type = 0x00;
		}

		/// <summary>
		/// Returns null unless the type is 0x00. Reads bytes as characters up to the first zero or
		/// 63 bytes, so an empty string means the device gave no name.
		/// </summary>
		public string getName() {
			if (type != 0x00)
				return null;


			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < 63; i++) {
				if (data[i] == 0)
					break;

				sb.Append((char)data[i]);
			}

			return sb.ToString();
		}
	}

	public class BAROMETER_MESSAGE_VALUES : BAROMETER_MESSAGE {
		public BAROMETER_MESSAGE_VALUES() {
			type = 0x01;
		}

		/// <summary>
		/// A zero data[0] means there is no reading. The value is a signed little-endian 16-bit
		/// count of tenths, so bytes F6 FF give -10, which is -1.0.
		/// </summary>
		public float temperature {
			get {
				if (data[0] == 0)
					return Single.NaN;

				short t = data[2];
				t <<= 8;
				t |= data[1];
				return t / 10.0f;
			}
		}

		/// <summary>
		/// For example, data[3]=0x8C and data[4]=0x27 give 10124, which is 1012.4.
		/// </summary>
		public float pressure {
			get {
				if (data[0] == 0)
					return Single.NaN;

				short t = data[4];
				t <<= 8;
				t |= data[3];
				return t / 10.0f;
			}
		}
	}

	/// <summary>
	/// Holds one message slot each way. serve writes messageOut on the caller's thread and fills
	/// messageIn from a background reader.
	/// </summary>
	public class Barometer {
		USBHID.USB_HID usbhid = null;

		private bool terminating = false;
		private Thread asynchInThread;
		byte[] inputReportBuffer = null;

		IntPtr unManagedBuffer = IntPtr.Zero;
		IntPtr unManagedOverlapped = IntPtr.Zero;
		IntPtr ptrToEvent = IntPtr.Zero;

		byte[] messageOut;
		byte[] messageIn;

		USBHID.HIDP_CAPS caps;


		public bool isConnected {
			get { return usbhid != null; }
		}

		/// <summary>
		/// Sets terminating, then calls serve for 2 s so the reader loop can see it before the
		/// handle closes.
		/// </summary>
		public void disconnect() {
			if (usbhid != null) {
				terminating = true;

				int tx = Environment.TickCount;
				while (Environment.TickCount - tx < 2000)
					serve();


				usbhid.close();
				usbhid = null;
			}
		}


		public void connect(USBHID.USB_HID usbhid) {
			terminating = false;
			this.usbhid = usbhid;
		}


		/// <summary>
		/// Reports typed 0xFF are skipped. Any other full-length report ends the thread with its
		/// data left in inputReportBuffer. A failed or short read nulls the buffer, which serve
		/// treats as no message. However the thread ends, it frees the unmanaged memory and closes
		/// the event that serve made for it.
		/// </summary>
		private void asynchReader() {
			while (!terminating)
				try {
					//read data from device
					int BytesRead = 0;
					if (FileIO.ReadFile(usbhid.IN, unManagedBuffer,
						inputReportBuffer.Length,
						ref BytesRead,
						unManagedOverlapped) && BytesRead == inputReportBuffer.Length) {
						Marshal.Copy(unManagedBuffer, inputReportBuffer, 0, BytesRead);
						if (BytesRead > 0 && inputReportBuffer[1] == 0xFF) {
							continue;
						}
						Marshal.FreeHGlobal(unManagedOverlapped);
						Marshal.FreeHGlobal(unManagedBuffer);
						FileIO.CloseHandle(ptrToEvent);
					} else {
						Marshal.FreeHGlobal(unManagedOverlapped);
						Marshal.FreeHGlobal(unManagedBuffer);
						FileIO.CloseHandle(ptrToEvent);
						inputReportBuffer = null;
					}

					return;
				}
				catch (Exception) {
					Marshal.FreeHGlobal(unManagedOverlapped);
					Marshal.FreeHGlobal(unManagedBuffer);
					FileIO.CloseHandle(ptrToEvent);
					inputReportBuffer = null;
					return;
				}

			// Ended by disconnect.
			Marshal.FreeHGlobal(unManagedOverlapped);
			Marshal.FreeHGlobal(unManagedBuffer);
			FileIO.CloseHandle(ptrToEvent);
		}




		/// <summary>
		/// Must be polled. Each call collects a finished read into messageIn, starts the next read
		/// thread, and writes any pending messageOut.
		/// </summary>
		public void serve() {
			if (usbhid == null)
				return;




			if (caps == null)
				caps = usbhid.getHidCapabilities();

			if (caps == null) {
				usbhid.reopen();
				return;
			}





			//################################ ASYNCH MODE !!!!

			//reader
			if (caps.InputReportByteLength != 0 && !usbhid.IN.IsInvalid) {
				if (asynchInThread != null && !asynchInThread.IsAlive) {
					asynchInThread = null;

					if (inputReportBuffer != null) {
						// Copied so the next read cannot overwrite the reply.
						messageIn = new byte[inputReportBuffer.Length];
						for (int i = 0; i < messageIn.Length; i++) messageIn[i] = inputReportBuffer[i];
					} else
						return;
				}


				if (asynchInThread == null) {
					Array.Resize(ref inputReportBuffer, caps.InputReportByteLength);


					//  Creates a NativeOverlapped structure for read operations.

					//  Sets the Offset and OffsetHigh members to the desired file position. 
					//  For hard drive files, if null is passed to WriteFile, Read File, or DeviceIOControl,
					//  Offset and OffsetHigh specify the file location at which to start reading or writing.
					//  You must use this for HID API if no Read or Write requests are pending. 
					//  For communications resources, GetOverlappedResult ignores the Offset and OffsetHigh members.

					//  Creates an event object for the overlapped structure's hEvent member.

					ptrToEvent = FileIO.CreateEvent(IntPtr.Zero, false, false, string.Empty);
					// Auto-reset event, created unsignalled.
					System.Threading.NativeOverlapped HIDOverlapped = new System.Threading.NativeOverlapped();
					HIDOverlapped.OffsetLow = 0;
					HIDOverlapped.OffsetHigh = 0;
					HIDOverlapped.EventHandle = ptrToEvent;


					//  Allocates memory for the NativeOverlapped structure and copies 
					//  its members from a Managed NativeOverlapped. 
					unManagedBuffer = Marshal.AllocHGlobal(inputReportBuffer.Length);
					unManagedOverlapped = Marshal.AllocHGlobal(Marshal.SizeOf(HIDOverlapped));
					Marshal.StructureToPtr(HIDOverlapped, unManagedOverlapped, false);



					asynchInThread = new Thread(new ThreadStart(asynchReader));
					asynchInThread.Priority = ThreadPriority.BelowNormal;
					asynchInThread.Start();
				}
			}

			//writer
			if (caps.OutputReportByteLength != 0 && !usbhid.OUT.IsInvalid) {
				int BytesWritten = 0;
				if (messageOut != null) {
					Byte[] OutputReportBuffer = new Byte[caps.OutputReportByteLength];

					int count = OutputReportBuffer.Length;
					if (count > messageOut.Length) count = messageOut.Length;

					for (int i = 0; i < count; i++) OutputReportBuffer[i] = messageOut[i];

					if (FileIO.WriteFile(usbhid.OUT, OutputReportBuffer,
						OutputReportBuffer.Length, ref BytesWritten,
						0) != 0 && BytesWritten == OutputReportBuffer.Length) {
					} else {
						//error
					}

					messageOut = null;
				}
			}
			//############################# END OF ASYNCH MODE
		}

		/// <summary>
		/// Only queues the report for serve to write. It waits up to about 1 s for the previous one
		/// to go out, and on timeout it reopens the device and returns false.
		/// </summary>
		public bool usbSend(BAROMETER_MESSAGE message) {
			Byte[] OutputReportBuffer = new Byte[message.data.Length + 4];
			OutputReportBuffer[0] = 0;
			OutputReportBuffer[1] = message.type;
			for (int i = 0; i < message.data.Length; i++) OutputReportBuffer[i + 2] = message.data[i];

			int tx = Environment.TickCount;
			while (messageOut != null) {
				if (Environment.TickCount - tx >= 1000) {
					usbhid.reopen();
					return false;
				}

				Thread.Sleep(100);
				serve();
			}

			messageOut = OutputReportBuffer;

			return true;
		}

		public BAROMETER_MESSAGE usbSendAndWait(BAROMETER_MESSAGE message) {
			// Stale replies are discarded first so the reply matched belongs to this request.
			while (messageIn != null) {
				messageIn = null;
				serve();
			}

			if (!usbSend(message))
				return null;

			while (true) {
				int tx = Environment.TickCount;

				while (messageIn == null)
					if (Environment.TickCount - tx >= 2000) {
						usbhid.reopen();
						return null;
					} else {
						Thread.Sleep(100);
						serve();
					}

				// A reply of another type is dropped, and waiting restarts with a fresh 2 s
				// window.
				if (messageIn[1] != message.type)
					messageIn = null;
				else
					break;
			}

			message = BAROMETER_MESSAGE.fromRaw(messageIn);
			messageIn = null;

			if (message == null)
				return null;

			return message;
		}
	}
}
