// Stand-in for the host's device library and for the mouse itself: mice are plugged into an
// in-memory list by link name, and each keeps the feature reports sent to it (report 14, the DPI
// levels, once per mode) and its precision aim values.
using System;
using System.Collections.Generic;

namespace Saitek.Devices
{
    public class Device
    {
        public string LinkName { get; private set; }
        public uint Vid { get; private set; }
        public uint Pid { get; private set; }

        internal Device(string linkName, uint vid, uint pid)
        {
            LinkName = linkName;
            Vid = vid;
            Pid = pid;
        }
    }

    /// <summary>
    /// A plugged mouse. It keeps the last report sent under each report id, and under each mode
    /// (byte 1) for report 14, the DPI levels.
    /// </summary>
    public class Mouse : Device
    {
        private const byte FEATURE_ID_DPI = 14;
        internal readonly Dictionary<int, byte[]> m_reports = new Dictionary<int, byte[]>();
        internal int m_precisionX;
        internal int m_precisionY;

        internal Mouse(string linkName, uint vid, uint pid) : base(linkName, vid, pid)
        {
        }

        internal static int ReportKey(byte[] report)
        {
            return report[0] == FEATURE_ID_DPI ? (report[1] << 8) | report[0] : report[0];
        }
    }

    public class DeviceList
    {
        private static readonly Dictionary<string, Mouse> s_plugged =
            new Dictionary<string, Mouse>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Device> m_devices = new List<Device>();

        /// <summary>
        /// Every plugged mouse is a HID device, so the list holds all of them.
        /// </summary>
        public DeviceList(Guid interfaceGuid)
        {
        }

        public IEnumerable<Device> Devices
        {
            get { return m_devices; }
        }

        /// <summary>
        /// Plugs a mouse in, as the system does when one is connected.
        /// </summary>
        public static void Plug(string linkName, uint vid, uint pid)
        {
            s_plugged[linkName] = new Mouse(linkName, vid, pid);
        }

        internal static Mouse Open(string linkName)
        {
            Mouse mouse;
            if (linkName == null || !s_plugged.TryGetValue(linkName, out mouse))
            {
                throw new InvalidOperationException("No device is plugged in at " + linkName);
            }
            return mouse;
        }

        public void EnumerateExistingDevices()
        {
            m_devices.Clear();
            m_devices.AddRange(s_plugged.Values);
        }
    }

    public class HidCapabilities
    {
        public int FeatureReportByteLength { get; internal set; }
    }

    public class HidDevice
    {
        public static readonly Guid InterfaceGuid = new Guid("4d1e55b2-f16f-11cf-88cb-001111000030");

        protected readonly Mouse m_mouse;

        /// <summary>
        /// Throws when no mouse is plugged in at the link name.
        /// </summary>
        public HidDevice(string linkName)
        {
            m_mouse = DeviceList.Open(linkName);
            Capabilities = new HidCapabilities { FeatureReportByteLength = 64 };
        }

        public HidCapabilities Capabilities { get; private set; }

        /// <summary>
        /// Fills the buffer with the report last sent under the id in buffer[0] (and, for report
        /// 14, the mode in buffer[1]). Returns 0 on success and 1 when no such report was sent.
        /// </summary>
        public int GetFeature(ref byte[] buffer)
        {
            byte[] report;
            if (!m_mouse.m_reports.TryGetValue(Mouse.ReportKey(buffer), out report))
            {
                return 1;
            }

            byte id = buffer[0];
            Array.Clear(buffer, 0, buffer.Length);
            Array.Copy(report, buffer, Math.Min(report.Length, buffer.Length));
            buffer[0] = id;
            return 0;
        }

        public int SetFeature(byte[] data)
        {
            m_mouse.m_reports[Mouse.ReportKey(data)] = (byte[])data.Clone();
            return 0;
        }
    }

    public class TorontoDevice : HidDevice
    {
        public TorontoDevice(string linkName) : base(linkName)
        {
        }

        /// <summary>
        /// The stand-in driver has the version of this library.
        /// </summary>
        public static VersionInfo GetDriverVersion(string linkName)
        {
            DeviceList.Open(linkName);
            return new VersionInfo(typeof(TorontoDevice).Assembly.GetName().Version);
        }
    }

    public class DpiDevice : TorontoDevice
    {
        public DpiDevice(string linkName) : base(linkName)
        {
        }

        public string LinkName
        {
            get { return m_mouse.LinkName; }
        }

        public uint Vid
        {
            get { return m_mouse.Vid; }
        }

        public uint Pid
        {
            get { return m_mouse.Pid; }
        }

        /// <summary>
        /// Kept on the mouse, so every DpiDevice opened on it sees the values last written.
        /// </summary>
        public int PrecisionX
        {
            get { return m_mouse.m_precisionX; }
            set { m_mouse.m_precisionX = value; }
        }

        public int PrecisionY
        {
            get { return m_mouse.m_precisionY; }
            set { m_mouse.m_precisionY = value; }
        }

        /// <summary>
        /// The stand-in holds no system handle, so there is nothing to release.
        /// </summary>
        public void Close()
        {
        }
    }

    public class VersionInfo
    {
        private readonly Version m_version;

        internal VersionInfo(Version version)
        {
            m_version = version;
        }

        public override string ToString()
        {
            return m_version.ToString();
        }
    }
}
