/*
 * Support page whose buttons and labels open fixed support web pages in response to clicks. On
 * template application the button texts are set in upper case, while the three descriptive labels
 * keep their localized case. Each click handler passes one fixed address to Url.Launch with null
 * as the second argument. The page holds no state.
 */
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Saitek.Internet;

namespace MMOTE.Pages {
    public partial class Support : UserControl {
        public Support() {
            InitializeComponent();
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            ApplyLocalizationStrings();
        }

        /// <summary>
        /// Can be called again after the language changes, because it only reassigns the localized
        /// text.
        /// </summary>
        public void ApplyLocalizationStrings() {
            w_contactUsButton.Content = Localize.ContactUs.ToUpper();
            w_driversAndSoftwareButton.Content = Localize.DownloadDriversAndSoftware.ToUpper();
            w_downloadCommandPacksButton.Content = Localize.DownloadProfiles.ToUpper();
            w_knowledgeBaseButton.Content = Localize.Knowledgebase.ToUpper();
            w_submitTicketButton.Content = Localize.SubmitATicket.ToUpper();

            w_videoLabel.Content = Localize.TutorialVideo;
            w_manualLabel.Content = Localize.ReadProgrammingManual;
            w_qsgLabel.Content = Localize.QuickStartGuide;
        }

        /// <summary>
        /// Both lifecycle methods have empty bodies, so calling them in any order has no effect.
        /// </summary>
        public void Initialize() {
        }

        public void Uninitialize() {
        }

        #region Events
        /// <summary>
        /// Each handler below launches a single fixed address and does not check the result.
        /// </summary>
        private void Event_DownloadCommandPacksButton_Click(object sender, RoutedEventArgs e) {
            Url.Launch("http://www.mouse-vendor.example/downloads/full/mmo-te/profiles", null);
        }

        private void Event_KnowledgeBaseButton_Click(object sender, RoutedEventArgs e) {
            Url.Launch("http://www.mouse-vendor.example/downloads/full/mmo-te/knowledgebase", null);
        }

        private void Event_SubmitTicketButton_Click(object sender, RoutedEventArgs e) {
            Url.Launch("http://www.mouse-vendor.example/downloads/full/mmo-te/ticket", null);
        }

        private void Event_ContactUsButton_Click(object sender, RoutedEventArgs e) {
            Url.Launch("http://www.mouse-vendor.example/downloads/full/mmo-te/contact", null);
        }

        private void Event_DriversAndSoftwareButton_Click(object sender, RoutedEventArgs e) {
            Url.Launch("http://www.mouse-vendor.example/downloads/full/mmo-te/software", null);
        }

        /// <summary>
        /// The video, manual and quick start handlers serve the three entries whose labels are set
        /// above.
        /// </summary>
        private void Event_TutorialVideoButton_Click(object sender, RoutedEventArgs e) {
            Url.Launch("http://www.mouse-vendor.example/downloads/full/mmo-te/video", null);
        }

        private void Event_ProgrammingManualButton_Click(object sender, RoutedEventArgs e) {
            Url.Launch("http://www.mouse-vendor.example/downloads/full/mmo-te/progmanual", null);
        }

        private void Event_QuickStartGuideButton_Click(object sender, RoutedEventArgs e) {
            Url.Launch("http://www.mouse-vendor.example/downloads/full/mmo-te/qsg", null);
        }
        #endregion
    }
}
