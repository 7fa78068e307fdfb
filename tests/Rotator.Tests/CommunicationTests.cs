using System;
using System.Runtime.InteropServices;
using Xunit;
using static RotatorTests.FormDriver;

namespace RotatorTests
{
    public class CommunicationTests : IDisposable
    {
        public void Dispose() => CloseAll();

        [DllImport("kernel32.dll")]
        static extern IntPtr CreateEvent(IntPtr attributes, bool manualReset, bool initialState, string name);
        [DllImport("kernel32.dll")]
        static extern int CloseHandle(IntPtr handle);

        // The handle the next event gets: it moves up while earlier events are left open.
        static long NextEvent()
        {
            IntPtr h = CreateEvent(IntPtr.Zero, false, false, string.Empty);
            CloseHandle(h);
            return (long)h;
        }

        // Each barometer reading runs on a reader thread with its own event; a finished read closes it.
        [Fact]
        public void BarometerReadingsCloseTheirEvents()
        {
            var f = Open();
            long before = NextEvent();
            for (int i = 0; i < 5; i++)
            {
                Set(f, "LastBarometerRequestTime", DateTime.Now.AddDays(-1));
                Set(f, "LastPressureValue", float.NaN);
                Call(f, "UpdateBarometer");
                Assert.Equal(1013.2f, Get<float>(f, "LastPressureValue"));
            }
            Assert.InRange(NextEvent(), 0, before);
        }
    }
}
