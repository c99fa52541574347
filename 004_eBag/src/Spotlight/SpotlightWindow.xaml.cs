using System;
using System.Windows;
using eBag.Magnifier;

namespace eBag.Spotlight
{
    /// <summary>
    /// 聚光灯: shows the magnifier form in its spotlight mode (a lit rectangle over the dimmed
    /// desktop) and closes with it; closing this window closes the form too.
    /// </summary>
    public partial class SpotlightWindow : Window
    {
        private MagnifierForm _magnifierForm;

        public SpotlightWindow()
        {
            InitializeComponent();
            Loaded += SpotlightWindow_Loaded;
            Closed += SpotlightWindow_Closed;
        }

        private void SpotlightWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _magnifierForm = new MagnifierForm(1);
            _magnifierForm.FormClosed += (o, args) =>
            {
                // closed by its own exit button; when this window closes it, it is closing already
                if (_magnifierForm != null)
                {
                    _magnifierForm = null;
                    Close();
                }
            };
            _magnifierForm.Show();
        }

        private void SpotlightWindow_Closed(object sender, EventArgs e)
        {
            MagnifierForm form = _magnifierForm;
            _magnifierForm = null;
            form?.Close();
        }
    }
}
