// Stand-in for the host's update page. There is no host update server, so the check is done
// here: it downloads the package list at the address given, one package a line,
// "<vendor id> <product id> <SOFTWARE|DRIVER> <version>" (ids in hex, e.g. 0x0738), and reports
// an update when a line for the device and package type has a newer version. The page lists
// each newer package found under its caption.
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Controls;
using Saitek.CustomArgs;

namespace Saitek.WPF_Standard
{
    public class PackageUpdate : UserControl
    {
        public enum PackageType
        {
            SOFTWARE,
            DRIVER
        }

        private readonly TextBlock m_caption = new TextBlock();
        private readonly TextBlock m_packages = new TextBlock();
        private readonly Dictionary<PackageType, List<Version>> m_newerPackages = new Dictionary<PackageType, List<Version>>();

        public event EventHandler<UpdateInformationEventArgs> UpdateInformation;

        public PackageUpdate()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(m_caption);
            panel.Children.Add(m_packages);
            Content = panel;
            ApplyLocalizationStrings();
        }

        /// <summary>
        /// Returns at once; the report is raised on this thread when the download completes. A
        /// failed download reports no update.
        /// </summary>
        public void CheckForUpdatedPackage(string url, uint vid, uint pid, Version version, PackageType packageType)
        {
            WebClient client = new WebClient();
            client.DownloadStringCompleted += delegate(object sender, DownloadStringCompletedEventArgs e)
            {
                client.Dispose();
                List<Version> newer = new List<Version>();
                if (e.Error == null && !e.Cancelled)
                {
                    newer = NewerPackages(e.Result, vid, pid, version, packageType);
                }
                ShowNewerPackages(packageType, newer);

                if (UpdateInformation != null)
                {
                    UpdateInformation(this, new UpdateInformationEventArgs { PackageType = packageType, UpdateAvaiable = newer.Count > 0 });
                }
            };
            client.DownloadStringAsync(new Uri(url));
        }

        private static List<Version> NewerPackages(string list, uint vid, uint pid, Version version, PackageType packageType)
        {
            List<Version> newer = new List<Version>();
            foreach (string line in list.Split('\n'))
            {
                string[] fields = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                Version packageVersion;
                if (fields.Length == 4
                    && string.Equals(fields[0], "0x" + vid.ToString("X4"), StringComparison.OrdinalIgnoreCase)
                    && string.Equals(fields[1], "0x" + pid.ToString("X4"), StringComparison.OrdinalIgnoreCase)
                    && fields[2] == packageType.ToString()
                    && Version.TryParse(fields[3], out packageVersion)
                    && packageVersion > version)
                {
                    newer.Add(packageVersion);
                }
            }
            return newer;
        }

        /// <summary>
        /// The latest check of each package type replaces that type's lines.
        /// </summary>
        private void ShowNewerPackages(PackageType packageType, List<Version> newer)
        {
            m_newerPackages[packageType] = newer;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<PackageType, List<Version>> packages in m_newerPackages)
            {
                foreach (Version packageVersion in packages.Value)
                {
                    lines.Add(packages.Key + " " + packageVersion);
                }
            }
            m_packages.Text = string.Join(Environment.NewLine, lines);
        }

        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }

        public void ApplyLocalizationStrings()
        {
            m_caption.Text = Pr0fileEditorForms.Localize.Update;
        }
    }
}
