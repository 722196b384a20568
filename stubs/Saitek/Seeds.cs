// Stand-in for the host's device seeds: a seed is the text that names a device's vendor and
// product ids ("VendorId=0x...", "ProductId=0x..." lines), and the host recognises plugged
// devices by them.
using System;
using System.Collections.Generic;
using Saitek.Devices;

namespace Saitek.DeviceSeeds
{
    public class Seeds
    {
        private static readonly Seeds s_instance = new Seeds();
        private readonly List<uint[]> m_seeds = new List<uint[]>();

        public static Seeds Instance
        {
            get { return s_instance; }
        }

        public void AddSeed(string seed)
        {
            Dictionary<string, uint> ids = new Dictionary<string, uint>();
            foreach (string line in seed.Split('\n'))
            {
                string[] pair = line.Split('=');
                if (pair.Length == 2)
                {
                    ids[pair[0].Trim()] = Convert.ToUInt32(pair[1].Trim(), 16);
                }
            }
            m_seeds.Add(new uint[] { ids["VendorId"], ids["ProductId"] });
        }

        public bool CurSeedPluggedIn
        {
            get { return PluggedInSeed != null; }
        }

        /// <summary>
        /// The first plugged device that matches a seed, or null.
        /// </summary>
        public Devices.Device PluggedInSeed
        {
            get
            {
                DeviceList list = new DeviceList(HidDevice.InterfaceGuid);
                list.EnumerateExistingDevices();
                foreach (Devices.Device device in list.Devices)
                {
                    foreach (uint[] ids in m_seeds)
                    {
                        if (device.Vid == ids[0] && device.Pid == ids[1])
                        {
                            return device;
                        }
                    }
                }
                return null;
            }
        }
    }
}
