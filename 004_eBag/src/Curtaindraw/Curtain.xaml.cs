/*
 * WPF window that the user can drag around by holding the left mouse button anywhere on it.
 */
namespace eBag.Curtaindraw
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class Curtain : Window
    {
        public Curtain()
        {
            this.InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.MouseMove += Curtain_MouseMove;
        }

        /// <summary>
        /// DragMove is only called while the left button is held, because WPF throws if it is
        /// called without it.
        /// </summary>
        void Curtain_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
