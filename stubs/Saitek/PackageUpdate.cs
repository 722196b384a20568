// Stand-in for the host's update page. The host's update server is not rebuilt: every check
// reports that no update is available.
using System;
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

        public event EventHandler<UpdateInformationEventArgs> UpdateInformation;

        public PackageUpdate()
        {
            Content = new TextBlock();
        }

        public void CheckForUpdatedPackage(string url, uint vid, uint pid, Version version, PackageType packageType)
        {
            if (UpdateInformation != null)
            {
                UpdateInformation(this, new UpdateInformationEventArgs { PackageType = packageType, UpdateAvaiable = false });
            }
        }

        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }

        public void ApplyLocalizationStrings()
        {
            ((TextBlock)Content).Text = Pr0fileEditorForms.Localize.Update;
        }
    }
}
