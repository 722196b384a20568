// Stand-in for the host's branded window: it holds the plug-in's tabs and tells the plug-in
// when the view is shown and closed. Its language picker switches the stand-in strings.
using System;
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Saitek.CustomArgs;
using Saitek.Interfaces;
using Saitek.ProfileEvents;
using Saitek.ProfileControl;

namespace Saitek.Branding.Mainstream
{
    public enum ApplicationLogType
    {
    }

    public class Mainstream : Window, IApplicationView
    {
        public enum PageTabs
        {
            Programming,
            Settings,
            Support,
            Updates
        }

        private readonly TabControl m_tabs = new TabControl();

        public event EventHandler ViewInitialized;
        public event EventHandler ViewUninitialized;

        public Mainstream()
        {
            Content = m_tabs;
        }

        public TabItem AddPage(PageTabs page)
        {
            TabItem tab = new TabItem { Tag = page };
            m_tabs.Items.Add(tab);
            return tab;
        }

        /// <summary>
        /// Captions each section with its button number, counting from 1.
        /// </summary>
        public void SetupCommandSection(CommandSection[] sections)
        {
            for (int i = 0; i < sections.Length; ++i)
            {
                sections[i].Content = "Button " + (i + 1);
            }
        }

        /// <summary>
        /// Raised while the window is being shown, before Show returns.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (ViewInitialized != null)
            {
                ViewInitialized(this, EventArgs.Empty);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (ViewUninitialized != null)
            {
                ViewUninitialized(this, EventArgs.Empty);
            }
        }
    }

    public class MessageBox : Window
    {
        private readonly TextBlock m_text = new TextBlock();

        public event RoutedEventHandler OkClick;

        public MessageBox()
        {
            Button ok = new Button { Content = "OK" };
            ok.Click += Event_Ok_Click;
            StackPanel panel = new StackPanel();
            panel.Children.Add(m_text);
            panel.Children.Add(ok);
            Content = panel;
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        public string Text
        {
            get { return m_text.Text; }
            set { m_text.Text = value; }
        }

        private void Event_Ok_Click(object sender, RoutedEventArgs e)
        {
            if (OkClick != null)
            {
                OkClick(sender, e);
            }
            DialogResult = true;
        }
    }

    /// <summary>
    /// A picker of the stand-in strings' languages. Picking one makes it the current language and
    /// raises the host's LanguageChanged event.
    /// </summary>
    public class LanguageSelection : UserControl
    {
        private readonly ComboBox m_languages = new ComboBox();

        public LanguageSelection()
        {
            m_languages.ItemsSource = Localize.Languages;
            m_languages.SelectedIndex = Localize.Language;
            m_languages.SelectionChanged += Event_Languages_SelectionChanged;
            Content = m_languages;
        }

        private void Event_Languages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Localize.Language = m_languages.SelectedIndex;
            EventsInstance.Events.LanguageChanged.Raise(new NoArgs());
        }
    }
}
