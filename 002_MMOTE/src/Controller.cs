/*
 * Builds the device's application window from a branded shell with programming, settings, support
 * and update tabs, and keeps those pages tied to the plugged-in device. ApplicationView must run
 * first: it creates every page and hooks the shell's initialize and uninitialize events. Those
 * handlers register for language and device-change notifications and start or stop the pages.
 * Device changes flow through UpdateDevice, which holds one open device in m_device, hands it to
 * the pages and reruns the update check. Update results arrive through an event and decide whether
 * the update tab is shown.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Saitek.Branding.Mainstream;
using Saitek.CustomArgs;
using Saitek.DeviceSeeds;
using Saitek.Devices;
using Saitek.Interfaces;
using Saitek.WPF_Standard;

namespace MMOTE
{
    /// <summary>
    /// InstallSeed registers the embedded seed resource with the shared Seeds registry, which
    /// UpdateDevice later queries for the plugged-in device.
    /// </summary>
    public class Controller : IProfileDevice, IControllerDllContainsSeed
    {
        /// <summary>
        /// Root folder for profiles, created on demand by ApplicationView before the programming
        /// page is pointed at it.
        /// </summary>
        private readonly static string ControllerProfileDirectory = Saitek.Folders.MadCatzRoot + "\\M.M.O.TE" ;
        /// <summary>
        /// Stored inside the profile folder and handed to the programming page.
        /// </summary>
        private readonly static string ProfileLinksFilename = ControllerProfileDirectory + "\\ProgramLinks.xml";
        private static readonly string PackageUpdateUrl = "http://updates.example/downloads/updates/Packages.txt ";
        /// <summary>
        /// The vendor and product IDs are sent with both the software check and the driver check.
        /// </summary>
        private const uint vendorId = 0x0738;
        private const uint productId = 0x1714;

        /// <summary>
        /// The one open device handle: it is closed before being replaced or dropped, and it is
        /// null while no device is plugged in or after opening failed.
        /// </summary>
        private DpiDevice m_device = null;
        private TabItem m_programmingTab = null;
        private TabItem m_settingsTab = null;
        private TabItem m_supportTab = null;
        private TabItem m_updateTab = null;
        private Saitek.Branding.Mainstream.Programming m_programming = null;
        private Pages.MMOTE_Programming m_ratProgramming = null;
        private Pages.Settings m_settings = null;
        private Pages.Support m_support = null;
        private PackageUpdate m_update = null;
        /// <summary>
        /// Both flags are set from update results, and the update tab is visible while either is
        /// true.
        /// </summary>
        private bool m_driverUpdateFound = false;
        private bool m_softwareUpdateFound = false;

        public Controller()
        {
        }

        public void InstallSeed()
        {
            Seeds.Instance.AddSeed(Properties.Resources.MMOTE_seed);
        }

        public ReadOnlyCollection<IProfileView> Views()
        {
            return null;
        }

        public ReadOnlyCollection<IProfileView> Views(string skinId)
        {
            return null;
        }

        public IApplicationView ApplicationView(string skinId)
        {
            // The folder must exist before it is set as the profile root below.
            CheckAndCreateControlerProfileDirectory();

            Mainstream mainstream = new Mainstream();
            // The pages are initialized and updates checked in these handlers, so nothing starts
            // until the shell reports its view ready.
            mainstream.ViewInitialized += Event_ViewInitialized;
            mainstream.ViewUninitialized += Event_ViewUninitialized;

            m_programmingTab = mainstream.AddPage(Mainstream.PageTabs.Programming);

            m_programming = new Programming();
            m_programming.SetTheProfileRootDirectory(ControllerProfileDirectory);
            m_programming.CommandEditor.EnableAdvancedEditor = true;

            m_ratProgramming = new Pages.MMOTE_Programming();
            m_ratProgramming.ProgrammingParent = m_programming;
            m_ratProgramming.BrandingParent = mainstream;

            // The device-specific page is linked in only after both pages exist and point at each
            // other.
            m_programming.DeviceProgrammingSection = m_ratProgramming;
            m_programming.DefaultProfile = Properties.Resources.Default;
            m_programming.ProfileLinksFilename = ProfileLinksFilename;

            m_programmingTab.Content = m_programming;

            m_settingsTab = mainstream.AddPage(Mainstream.PageTabs.Settings);
            m_settings = new Pages.Settings();

            m_settingsTab.Content = m_settings;

            m_supportTab = mainstream.AddPage(Mainstream.PageTabs.Support);
            m_support = new Pages.Support();

            m_supportTab.Content = m_support;

            m_updateTab = mainstream.AddPage(Mainstream.PageTabs.Updates);
            m_update = new PackageUpdate();

            m_updateTab.Content = m_update;
            // The tab stays hidden until an update result reports something available.
            m_updateTab.Visibility = Visibility.Collapsed;

            // Subscribed before any check runs, because CheckForUpdates is first called from the
            // view-initialized handler.
            m_update.UpdateInformation += Event_UpdateInformation;

            ApplyLocalizationStrings();

            return mainstream;
        }

        /// <summary>
        /// Rerun on every language change, so the tab headers follow the current language.
        /// </summary>
        private void ApplyLocalizationStrings()
        {
            m_programmingTab.Header = Pr0fileEditorForms.Localize.Programming.ToUpper();
            m_settingsTab.Header = Pr0fileEditorForms.Localize.Settings.ToUpper();
            m_supportTab.Header = Pr0fileEditorForms.Localize.Support.ToUpper();
            m_updateTab.Header = Pr0fileEditorForms.Localize.Update.ToUpper();
        }

        private void CheckAndCreateControlerProfileDirectory()
        {
            if (!Directory.Exists(ControllerProfileDirectory))
            {
                Directory.CreateDirectory(ControllerProfileDirectory);
            }
        }

        private void CheckForUpdates()
        {
            // The software check uses the version of the assembly whose method called
            // CheckForUpdates.
            Version version = Assembly.GetCallingAssembly().GetName().Version;
            m_update.CheckForUpdatedPackage(PackageUpdateUrl, vendorId, productId, version,
                PackageUpdate.PackageType.SOFTWARE);

            if (m_device != null)
            {
                VersionInfo versionInfo = TorontoDevice.GetDriverVersion(m_device.LinkName);
                version = new Version(versionInfo.ToString());
            }
            else
            {
                version = new Version(0, 0, 0, 0);
            }

            m_update.CheckForUpdatedPackage(PackageUpdateUrl, vendorId, productId,
                version, PackageUpdate.PackageType.DRIVER);
        }

        private void Event_ViewInitialized(object sender, EventArgs e)
        {
            // Both registrations on the shared events instance are undone in
            // Event_ViewUninitialized; otherwise the shared instance would keep calling into this
            // controller after the view is gone.
            Saitek.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguagedChanged);
            Saitek.ProfileEvents.EventsInstance.Events.DeviceChanged.Register(Event_DeviceChanged);
            m_programming.Initialize();
            m_ratProgramming.Initialize();
            m_settings.Initialize();
            m_support.Initialize();
            m_update.Initialize();
            // If no device has been picked up yet, this first driver check is made with 0.0.0.0.
            CheckForUpdates();
        }

        private void Event_ViewUninitialized(object sender, EventArgs e)
        {
            Saitek.ProfileEvents.EventsInstance.Events.LanguageChanged.Unregister(Event_LanguagedChanged);
            Saitek.ProfileEvents.EventsInstance.Events.DeviceChanged.Unregister(Event_DeviceChanged);
            m_programming.Uninitialize();
            m_ratProgramming.Uninitialize();
            m_settings.Uninitialize();
            m_support.Uninitialize();
            m_update.Uninitialize();
        }

        /// <summary>
        /// Pages are told and updates rechecked only when the held device changes. For example, the
        /// same link name in different case keeps the old handle and sends nothing. A new link name
        /// closes the old handle before the swap, and unplugging or a failed open sets null.
        /// </summary>
        private void UpdateDevice()
        {
            bool applyDevice = false;

            if (Seeds.Instance.CurSeedPluggedIn)
            {
                try
                {
                    // A fresh handle is opened on every call, even when the same device is still
                    // held.
                    DpiDevice dpiDevice = new DpiDevice(Seeds.Instance.PluggedInSeed.LinkName);

                    if (m_device == null)
                    {
                        m_device = dpiDevice;
                        applyDevice = true;
                    }
                    else if (string.Compare(m_device.LinkName,
                        Seeds.Instance.PluggedInSeed.LinkName, true, CultureInfo.InvariantCulture) != 0)
                    {
                        // Link names are compared ignoring case with invariant rules, so a
                        // different name means another device and the old handle is released
                        // first.
                        m_device.Close();
                        m_device = dpiDevice;
                        applyDevice = true;
                    }
                    else
                    {
                        // The same device is still plugged in, so the one just opened is closed.
                        dpiDevice.Close();
                    }
                }
                catch
                {
                    // Any failure while opening closes and drops the held device, and the pages
                    // are told null.
                    if (m_device != null)
                    {
                        m_device.Close();
                    }

                    m_device = null;
                    applyDevice = true;
                }
            }
            else
            {
                if (m_device != null)
                {
                    m_device.Close();
                }

                m_device = null;
                applyDevice = true;
            }

            if (applyDevice)
            {
                // The settings page and the device-specific page share one handle, while the
                // programming page gets its own device object opened on the same link name.
                m_settings.Device = m_device;
                m_ratProgramming.Device = m_device;

                try
                {
                    if (m_device == null)
                    {
                        m_programming.Device = null;
                    }
                    else
                    {
                        m_programming.Device = new TorontoDevice(m_device.LinkName);
                    }
                }
                catch
                {
                    // If that object can't be opened, only the programming page loses its device,
                    // and the other pages keep m_device.
                    m_programming.Device = null;
                }

                // Rechecked so the driver check uses the new device's version.
                CheckForUpdates();
            }
        }

        private void Event_LanguagedChanged(NoArgs args)
        {
            ApplyLocalizationStrings();
            m_settings.ApplyLocalizationStrings();
            m_ratProgramming.ApplyLocalizationStrings();
            m_support.ApplyLocalizationStrings();
            m_update.ApplyLocalizationStrings();
        }

        private void Event_DeviceChanged(DeviceChangedArgs args)
        {
            UpdateDevice();
        }

        private void Event_UpdateInformation(object sender, UpdateInformationEventArgs e)
        {
            // Each result updates one flag according to its package type, and other types leave
            // both flags unchanged.
            switch (e.PackageType)
            {
                case PackageUpdate.PackageType.DRIVER:
                {
                    m_softwareUpdateFound = e.UpdateAvaiable;
                    break;
                }
                case PackageUpdate.PackageType.SOFTWARE:
                {
                    m_driverUpdateFound = e.UpdateAvaiable;
                    break;
                }
            }

            // The tab stays visible while either flag is set, so a later negative result for one
            // type doesn't hide an update found for the other.
            if (m_driverUpdateFound || m_softwareUpdateFound)
            {
                m_updateTab.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                m_updateTab.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
