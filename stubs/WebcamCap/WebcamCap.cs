// Stand-in for the WebcamCap webcam library (a device library, not served by any registry): the members
// the client uses. No camera is present here, so the device list is empty, a device offers no
// resolutions and the player shows nothing and never reports a frame rate. The licence code is kept
// and checks nothing.
using System;
using System.Windows;

namespace WebcamCap
{
    public class CapDevice : IDisposable
    {
        public CapDevice(string moniker)
        {
            MonikerString = moniker;
        }

        public static string[] DeviceMonikers
        {
            get { return new string[0]; }
        }

        public string MonikerString { get; set; }

        public Point[] DeviceResolutions()
        {
            return new Point[0];
        }

        public void SetResolution(int width, int height)
        {
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
        }
    }

    public class CapPlayer : FrameworkElement
    {
        public CapDevice Device { get; set; }
        public double Framerate { get; set; }
        public string LicenseCode { get; set; }
    }
}
