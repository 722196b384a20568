// Stand-in for the host's DPI types and byte helpers: the DPI levels of the mouse and their
// feature report 14, one report per mode: { 14, mode, X high, X low, Y high, Y low }.
using Saitek.Devices;
using Saitek.Utility;

namespace Saitek.Devices.Sensors
{
    public struct DpiValue
    {
        public ushort XAxis;
        public ushort YAxis;
        public bool Linked;

        public DpiValue(ushort x, ushort y, bool linked)
        {
            XAxis = x;
            YAxis = y;
            Linked = linked;
        }
    }

    public class DpiRecord
    {
        public ushort XAxis;
        public ushort YAxis;
        public bool Linked;
    }

    /// <summary>
    /// Record i holds mode i + 1.
    /// </summary>
    public class DpiRecords
    {
        private const byte FEATURE_ID_DPI = 14;
        private readonly DpiRecord[] m_records;

        public DpiRecords(int count)
        {
            m_records = new DpiRecord[count];
            for (int i = 0; i < count; ++i)
            {
                m_records[i] = new DpiRecord();
            }
        }

        public DpiRecord this[uint index]
        {
            get { return m_records[index]; }
        }

        /// <summary>
        /// Returns false, leaving the records that were not read unchanged, at the first report
        /// that cannot be read.
        /// </summary>
        public bool Read(HidDevice device)
        {
            for (int i = 0; i < m_records.Length; ++i)
            {
                byte[] buffer = new byte[device.Capabilities.FeatureReportByteLength];
                buffer[0] = FEATURE_ID_DPI;
                buffer[1] = (byte)(i + 1);
                if (device.GetFeature(ref buffer) != 0)
                {
                    return false;
                }

                m_records[i].XAxis = GeneralHelpers.ToUShort(buffer, 2, false);
                m_records[i].YAxis = GeneralHelpers.ToUShort(buffer, 4, false);
                m_records[i].Linked = m_records[i].XAxis == m_records[i].YAxis;
            }
            return true;
        }

        public void Write(HidDevice device)
        {
            for (int i = 0; i < m_records.Length; ++i)
            {
                byte[] x = GeneralHelpers.ToBigEndianByteArray(m_records[i].XAxis);
                byte[] y = GeneralHelpers.ToBigEndianByteArray(m_records[i].YAxis);
                device.SetFeature(new byte[] { FEATURE_ID_DPI, (byte)(i + 1), x[0], x[1], y[0], y[1] });
            }
        }
    }
}

namespace Saitek.Utility
{
    public static class GeneralHelpers
    {
        public static ushort ToUShort(byte[] data, int offset, bool littleEndian)
        {
            if (littleEndian)
            {
                return (ushort)(data[offset] | (data[offset + 1] << 8));
            }
            return (ushort)((data[offset] << 8) | data[offset + 1]);
        }

        public static byte[] ToBigEndianByteArray(ushort value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }
    }
}
