/*
 * A loading window that sizes and centres itself once it is initialised, and can show a
 * screen-sync preparing message instead of its default text.
 */
using System;
using System.Windows;
using eBag.Extensions;
namespace eBag.LineStreaming
{
    /// <summary>
    /// LiveLoading.xaml 的交互逻辑
    /// </summary>
    public partial class LiveLoading : Window
    {
        public LiveLoading()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so loadingInfo exists before its text is
        /// replaced; passing false keeps the text set in XAML.
        /// </summary>
        public LiveLoading(bool isSyncScreen):this()
        {
            if (isSyncScreen)
            {
                loadingInfo.Text = "同屏正在准备...";
            }
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.AutoResizeAndCenter();
        }
    }
}
