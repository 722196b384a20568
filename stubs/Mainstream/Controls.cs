// Stand-in for the host's branded controls: the four DPI levels, the precision aim slider and
// the page pips. DpiModeChanged is raised only when the user picks a mode; the value events
// follow every change, set in code or by the user.
using System;
using System.Windows;
using System.Windows.Controls;
using Saitek.Devices.Sensors;

namespace Saitek.Branding.Mainstream
{
    public class DpiEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Modes count from 1. Each mode has a radio button that makes it the active mode, and its
    /// X and Y DPI in two boxes.
    /// </summary>
    public class DpiControl : UserControl
    {
        private readonly DpiValue[] m_values = new DpiValue[4];
        private readonly RadioButton[] m_modes = new RadioButton[4];
        private readonly TextBox[] m_xBoxes = new TextBox[4];
        private readonly TextBox[] m_yBoxes = new TextBox[4];

        public event EventHandler<DpiEventArgs> DpiChanged;
        public event EventHandler DpiModeChanged;

        public DpiControl()
        {
            StackPanel panel = new StackPanel();
            for (int i = 0; i < m_values.Length; ++i)
            {
                m_modes[i] = new RadioButton { Content = (i + 1).ToString(), GroupName = "DpiMode" };
                m_modes[i].Click += Event_Mode_Click;
                m_xBoxes[i] = new TextBox { Width = 60 };
                m_yBoxes[i] = new TextBox { Width = 60 };
                m_xBoxes[i].TextChanged += Event_Dpi_TextChanged;
                m_yBoxes[i].TextChanged += Event_Dpi_TextChanged;

                StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
                row.Children.Add(m_modes[i]);
                row.Children.Add(m_xBoxes[i]);
                row.Children.Add(m_yBoxes[i]);
                panel.Children.Add(row);
            }
            Content = panel;
        }

        public uint DpiModes
        {
            get { return (uint)m_values.Length; }
        }

        /// <summary>
        /// 0 while no mode is active. Setting it raises no event.
        /// </summary>
        public uint DpiMode
        {
            get
            {
                for (int i = 0; i < m_modes.Length; ++i)
                {
                    if (m_modes[i].IsChecked == true)
                    {
                        return (uint)i + 1;
                    }
                }
                return 0;
            }
            set
            {
                for (int i = 0; i < m_modes.Length; ++i)
                {
                    m_modes[i].IsChecked = (i + 1 == value);
                }
            }
        }

        /// <summary>
        /// The levels are numbers only; there is no text to translate.
        /// </summary>
        public void ApplyLocalizationStrings()
        {
        }

        public DpiValue GetDpiValue(uint mode)
        {
            return m_values[mode - 1];
        }

        public void SetDpiValue(DpiValue value, uint mode)
        {
            m_values[mode - 1] = value;
            m_xBoxes[mode - 1].Text = value.XAxis.ToString();
            m_yBoxes[mode - 1].Text = value.YAxis.ToString();
        }

        private void Event_Mode_Click(object sender, RoutedEventArgs e)
        {
            if (DpiModeChanged != null)
            {
                DpiModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A box that does not hold a number keeps the level's last value.
        /// </summary>
        private void Event_Dpi_TextChanged(object sender, TextChangedEventArgs e)
        {
            for (int i = 0; i < m_values.Length; ++i)
            {
                ushort value;
                if (ushort.TryParse(m_xBoxes[i].Text, out value))
                {
                    m_values[i].XAxis = value;
                }
                if (ushort.TryParse(m_yBoxes[i].Text, out value))
                {
                    m_values[i].YAxis = value;
                }
            }

            if (DpiChanged != null)
            {
                DpiChanged(this, new DpiEventArgs());
            }
        }
    }

    /// <summary>
    /// The pointer speed in percent while precision aim is held, from 0 to 100.
    /// </summary>
    public class PrecisionAim : UserControl
    {
        private readonly Slider m_slider = new Slider { Minimum = 0, Maximum = 100, IsSnapToTickEnabled = true, TickFrequency = 1 };

        public event EventHandler ValueChanged;

        public PrecisionAim()
        {
            m_slider.ValueChanged += Event_Slider_ValueChanged;
            Content = m_slider;
        }

        public uint Value
        {
            get { return (uint)m_slider.Value; }
            set { m_slider.Value = value; }
        }

        private void Event_Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
    }

    public class PagePipSelectedEventArgs : EventArgs
    {
        public PagePipSelectedEventArgs(int selected)
        {
            Selected = selected;
        }

        public int Selected { get; private set; }
    }

    /// <summary>
    /// Two arrows step through the pages, counted from 1, with the page number between them.
    /// </summary>
    public class PagePipsWithArrows : UserControl
    {
        private const int PageCount = 2;
        private readonly TextBlock m_page = new TextBlock { Text = "1" };
        private int m_selected = 1;

        public event EventHandler<PagePipSelectedEventArgs> SelectedChanged;

        public PagePipsWithArrows()
        {
            Button previous = new Button { Content = "<" };
            Button next = new Button { Content = ">" };
            previous.Click += delegate { Select(m_selected - 1); };
            next.Click += delegate { Select(m_selected + 1); };

            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(previous);
            panel.Children.Add(m_page);
            panel.Children.Add(next);
            Content = panel;
        }

        private void Select(int page)
        {
            if (page < 1 || page > PageCount)
            {
                return;
            }

            m_selected = page;
            m_page.Text = page.ToString();
            if (SelectedChanged != null)
            {
                SelectedChanged(this, new PagePipSelectedEventArgs(page));
            }
        }
    }
}
