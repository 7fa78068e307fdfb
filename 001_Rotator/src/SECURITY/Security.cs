/*
 * Checks that a hardware key is attached and answers correctly, with one subclass for a dongle
 * reached through a native library and one for a USB HID barometer. Callers go through Check,
 * which rate-limits the abstract Test and reports success without testing while the current delay
 * has not run out. The dongle test passes one of ten fixed strings through the device transform
 * and compares the result with a row of the Scrambled table. The barometer test looks the device
 * up by its HID attributes and then expects it to answer ID or value requests.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Management;


using System.Runtime.InteropServices;


namespace SECURITY
{
	abstract class Security
	{
		/// <summary>
		/// For SecureMetric, Label must hold a decimal integer, which is passed to the dongle as
		/// its user id. If int.Parse fails, the exception is caught and the test fails.
		/// </summary>
		protected string Label;

		DateTime LastCheck;
		double Delay;

		bool Checking;
		int seed;

		protected string[] Original;
		/// <summary>
		/// Row idx holds the expected 8-byte transform of Original[idx]. A missing row or column
		/// throws, which the catch in Test turns into false.
		/// </summary>
		protected byte[,] Scrambled;

		protected abstract bool Test();
		public abstract byte[] Read(int Size);

		public Security(string Label, byte[,] Scrambled)
		{
			this.Label = Label;
			this.Scrambled = Scrambled;

			LastCheck = DateTime.MinValue;
			Delay = 3.0;
			Checking = false;
			seed = 0;

			Original = new string[10];

			Original[0] = "VENDORCO";
			Original[1] = "ALPHANAM";
			Original[2] = "BETANAME";
			Original[3] = "GAMASFT";
			Original[4] = "DELTANAM";
			Original[5] = "FRIDGELO";
			Original[6] = "TEMPSTIC";
			Original[7] = "FLI";
			Original[8] = "ISO9000";
			Original[9] = "VISION20";
		}

		/// <summary>
		/// The seed advances on every call, so successive tests cycle through the strings in
		/// Original. Index 0 is kept only when the current hour is a multiple of 4; otherwise it
		/// becomes 1. For example, seed 10 gives index 0, which stays 0 at 12:00 but becomes 1 at
		/// 13:00.
		/// </summary>
		protected int GetScrabledDataIndex()
		{
			int idx = seed++ % Original.Length;
			if (DateTime.Now.Hour % 4 == 0) return idx;
			return (idx == 0) ? 1 : idx;
		}

		/// <summary>
		/// A call within Delay seconds of the last test, or made while a test is running, returns
		/// true without testing. Because LastCheck starts at MinValue, the first call always tests.
		/// Delay grows by 3 after each test (3, 6, … up to 60) and then stays at 60.
		/// </summary>
		public bool Check()
		{
			if ((DateTime.Now - LastCheck).TotalSeconds < Delay) return true;
			if (Checking) return true;
			Checking = true;

			bool Valid = Test();

			LastCheck = DateTime.Now;
			if (Delay < 60.0) Delay += 3.0;

			Checking = false;
			return Valid;
		}
	}

	class SecureMetric : Security
	{
		[DllImport("SDX.dll")]
		private static extern int SDX_Find();

		[DllImport("SDX.dll")]
		private static extern int SDX_Open(int mode, int uid, ref int hid);

		[DllImport("SDX.dll")]
		private static extern void SDX_Close(int handle);

		[DllImport("SDX.dll")]
		private static extern int SDX_Read(int handle, int block_index, byte[] buffer512);

		[DllImport("SDX.dll")]
		private static extern int SDX_Transform(int handle, int len, byte[] bufferData);

		public SecureMetric(string Label, byte[,] Scrambled)
			: base(Label, Scrambled)
		{ }

		protected override bool Test()
		{
			try
			{
				if (SDX_Find() <= 0) return false;

				int handle = 0;
				int UUID = int.Parse(Label);

				int res = SDX_Open(1, UUID, ref handle);
				if (res < 0) return false;

				int idx = GetScrabledDataIndex();
				byte[] data = new byte[8];

				// The dongle input is the chosen string's character codes, cut to 8 bytes and
				// padded with zeros. The dongle transforms it in place, and every byte must match
				// row idx of Scrambled.
				int i = 0;
				for (; i < Math.Min(Original[idx].Length, 8); i++) data[i] = (byte)Original[idx][i];
				for (; i < 8; i++) data[i] = 0;

				if (SDX_Transform(res, 8, data) < 0) return false;
				for (i = 0; i < 8; i++) if (data[i] != Scrambled[idx, i]) return false;
				SDX_Close(res);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		public override byte[] Read(int Size)
		{
			if (!Test()) return null;

			try
			{
				// At most five 512-byte blocks are read, so a Size above 2560 returns null.
				if (Size > 512 * 5) return null;
				if (SDX_Find() <= 0) return null;

				int handle = 0;
				int UUID = int.Parse(Label);

				int res = SDX_Open(1, UUID, ref handle);
				if (res < 0) return null;

				byte[] Data = new byte[Size];
				byte[] Raw = new byte[512];

				int Index = 0;

				// Blocks are copied in order until Size bytes are filled. For example, Size 700
				// takes all 512 bytes of block 0 and 188 bytes of block 1, then stops.
				for (int i = 0; i < 5; i++)
				{
					if (SDX_Read(res, i, Raw) < 0)
					{
						SDX_Close(res);
						return null;
					}

					int j = 0;
					while (Index < Size && j < Raw.Length) Data[Index++] = Raw[j++];

					if (Index >= Size)
					{
						break;
					}
				}

				SDX_Close(res);
				return Data;
			}
			catch (Exception)
			{ }
			return null;
		}
	}

	class Barometer : Security
	{
		USB_Barometer.Barometer barometer;

		bool Testing;
		DateTime LastPressureTime;
		float LastPressureValue;

		public Barometer(string Label, byte[,] Scrambled)
			: base(Label, Scrambled)
		{
			barometer = new USB_Barometer.Barometer();
			Testing = false;
			LastPressureTime = DateTime.MinValue;
			LastPressureValue = float.NaN;
		}

		public void Quit()
		{
			if (barometer != null) barometer.disconnect();
		}

		protected override bool Test()
		{
			// The Testing flag makes a call that arrives while a test is in progress return true
			// immediately.
			if (Testing) return true;
			Testing = true;

			// When nothing is connected, each HID device is opened only to read its attributes and
			// is then closed. The first device that matches is reopened, connected, and must
			// answer an ID request with a non-empty name.
			if (!barometer.isConnected)
			{
				string[] Devices = USBHID.USB_HID.getHidDevices();

				for (int i = 0; i < Devices.Length; i++)
				{
					USBHID.USB_HID Device = null;
					try
					{
						Device = USBHID.USB_HID.getDeviceFile(Devices[i]);
					}
					catch (Exception)
					{ }
					if (Device == null) continue;

					USBHID.HIDD_ATTRIBUTES Attributes = null;
					try
					{
						Attributes = Device.getHidAttributes();
					}
					catch (Exception)
					{ }
					if (Attributes == null) continue;

					Device.close();
					Device = null;

					if (Attributes.VendorID == 1240 && Attributes.ProductID == 63)
					{
						barometer.connect(USBHID.USB_HID.getDeviceFile(Devices[i]));

						USB_Barometer.BAROMETER_MESSAGE Answer = barometer.usbSendAndWait(new USB_Barometer.BAROMETER_MESSAGE_ID());
						USB_Barometer.BAROMETER_MESSAGE_ID Id = Answer as USB_Barometer.BAROMETER_MESSAGE_ID;

						Testing = false;
						return Id != null && Id.getName().Length != 0;
					}
				}

				Testing = false;
				return false;
			}

			// Once connected, a pressure reading is requested when the last one is over 60 seconds
			// old, with up to five attempts. The test returns true whether or not a reading
			// arrives.
			if ((DateTime.Now - LastPressureTime).TotalSeconds > 60.0)
			{
				for (int i = 0; i < 5; i++)
				{
					USB_Barometer.BAROMETER_MESSAGE Answer = barometer.usbSendAndWait(new USB_Barometer.BAROMETER_MESSAGE_VALUES());
					USB_Barometer.BAROMETER_MESSAGE_VALUES Values = Answer as USB_Barometer.BAROMETER_MESSAGE_VALUES;

					if (Values != null)
					{
						Testing = false;
						LastPressureTime = DateTime.Now;
						LastPressureValue = Values.pressure;
						return true;
					}
				}

				Testing = false;
				return true;
			}

			// Otherwise, the device must return a non-empty name within five ID requests.
			for (int i = 0; i < 5; i++)
			{
				USB_Barometer.BAROMETER_MESSAGE Answer = barometer.usbSendAndWait(new USB_Barometer.BAROMETER_MESSAGE_ID());
				USB_Barometer.BAROMETER_MESSAGE_ID Id = Answer as USB_Barometer.BAROMETER_MESSAGE_ID;

				if (Id != null && Id.getName().Length != 0)
				{
					Testing = false;
					return true;
				}
			}

			Testing = false;
			return false;
		}

		/// <summary>
		/// This returns Size bytes that are all set to 255; nothing is read from the device.
		/// </summary>
		public override byte[] Read(int Size)
		{
			byte[] Data = new byte[Size];
			for (int i = 0; i < Data.Length; i++) Data[i] = 255;
			return Data;
		}

		/// <summary>
		/// The value is NaN until Test stores a VALUES reply. After that, it is the last stored
		/// pressure.
		/// </summary>
		public float Pressure()
		{
			return LastPressureValue;
		}
	}
}
