/*
 * Gathers the twenty command sections from two pages into one list, hands that list to
 * BrandingParent, and initializes or uninitializes every section in list order. Apply is enabled
 * only while a device is assigned. The Apply and Reset buttons pass their clicks to the
 * Programming parent. Page pip selections play a storyboard that shows page one or page two.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Saitek.ProfileControl;
using Saitek.Dispatcher;
using Mainstream = Saitek.Branding.Mainstream.Mainstream;
using LogType = Saitek.Branding.Mainstream.ApplicationLogType;
using Saitek.Telemetry;
using Pr0fileEditorForms;

using Saitek;
using Saitek.Device.Input;
using Saitek.Device.Input.Action;
using Saitek.Device.Input.Section;
using Saitek.Device.Input.Section.Command;

namespace MMOTE.Pages
{
    /// <summary>
    /// Interaction logic for MMOTE_Programming.xaml
    /// </summary>
    public partial class MMOTE_Programming : UserControl
    {
        /// <summary>
        /// Write-only. Each assignment stores the device and at once refreshes whether Apply is
        /// enabled.
        /// </summary>
        public Saitek.Devices.DpiDevice Device
        {
            set
            {
                m_device = value;
                
                // Assigning null here disables Apply again.
                UpdateApplyStatus();
            }
        }

        /// <summary>
        /// Write-only. While this is unset, Apply and Reset clicks do nothing.
        /// </summary>
        public Saitek.Branding.Mainstream.Programming ProgrammingParent
        {
            set
            {
                m_programmingParent = value;
            }
        }

        /// <summary>
        /// Must be set before Initialize, which calls SetupCommandSection on it.
        /// </summary>
        public Saitek.Branding.Mainstream.Mainstream BrandingParent
        {
            get;
            set;
        }

        public MMOTE_Programming()
        {
            this.InitializeComponent();
        }

        #region Public Methods

        //-----------------------------------------------
        public void Initialize()
        {
            // Index order follows the button numbers: indexes 0–7 are buttons 1–8 on page one, and
            // indexes 8–19 are buttons 9–20 on page two.
            m_sectionList = new CommandSection[]
            {
                this.w_page1.w_button1,
                this.w_page1.w_button2,
                this.w_page1.w_button3,
                this.w_page1.w_button4,
                this.w_page1.w_button5,
                this.w_page1.w_button6,
                this.w_page1.w_button7,
                this.w_page1.w_button8,
                this.w_page2.w_button9,
                this.w_page2.w_button10,
                this.w_page2.w_button11,
                this.w_page2.w_button12,
                this.w_page2.w_button13,
                this.w_page2.w_button14,
                this.w_page2.w_button15,
                this.w_page2.w_button16,
                this.w_page2.w_button17,
                this.w_page2.w_button18,
                this.w_page2.w_button19,
                this.w_page2.w_button20
            };

            ApplyLocalizationStrings();

            //---------------////---------------////---------------
            UpdateApplyStatus();

            //---------------////---------------////---------------
            BrandingParent.SetupCommandSection(m_sectionList);
            // Sections are initialized only after the full list has been passed to BrandingParent.
            foreach (CommandSection section in m_sectionList)
            {
                section.Initialize();
            }
        }


        //-----------------------------------------------
        public void Uninitialize()
        {
            // If Initialize has not run yet, the list is still the empty array, so this loop does
            // nothing.
            foreach (CommandSection section in m_sectionList)
            {
                section.Uninitialize();
            }
        }


        //-----------------------------------------------
        public void ApplyLocalizationStrings()
        {
            // The captions are shown in upper case, using the current culture's casing.
            w_apply.Content = Localize.Apply.ToUpper();
            w_reset.Content = Localize.Reset.ToUpper();
        }


        #endregion

        #region Private methods

        //-----------------------------------------------
        private void UpdateApplyStatus()
        {
            // The button state depends only on whether a device has been assigned.
            if (m_device == null)
            {
                w_apply.IsEnabled = false;
            }
            else
            {
                w_apply.IsEnabled = true;
            }
        }


        //-----------------------------------------------
        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            // A click that arrives before ProgrammingParent is set is ignored rather than
            // throwing.
            if (m_programmingParent == null)
            {
                return;
            }

            m_programmingParent.Apply();
        }


        //-----------------------------------------------
        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            if (m_programmingParent == null)
            {
                return;
            }

            m_programmingParent.Reset();
        }


        //-----------------------------------------------
        private void Event_PagePips_SelectedChanged(object sender, Saitek.Branding.Mainstream.PagePipSelectedEventArgs e)
        {
            // Selection changes raised before the control has finished initializing are dropped.
            if (!this.IsInitialized)
            {
                return;
            }

            // Only values 1 and 2 are handled. Any other selection leaves the current page as it
            // is.
            switch (e.Selected)
            {
                case 1:
                    {
                        // Page One
                        this.ShowPage1_BeginStoryboard.Storyboard.Begin();
                        break;
                    }

                case 2:
                    {
                        // Page Two
                        this.ShowPage2_BeginStoryboard.Storyboard.Begin();
                        break;
                    }
            }
        }

        #endregion

        #region Members

        private Saitek.Devices.DpiDevice m_device;
        private Saitek.Branding.Mainstream.Programming m_programmingParent;
        
        /// <summary>
        /// Starts as an empty array, not null, so Uninitialize is safe to call before Initialize.
        /// </summary>
        private CommandSection[] m_sectionList = new CommandSection[0];

        #endregion
    };
}
