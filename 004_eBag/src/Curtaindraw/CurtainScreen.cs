/*
 * Borderless, topmost form that the mouse can move or resize, drawn with a green frame and four
 * grip images centred on its edges. A left press inside a 20 px edge zone or the 40 px
 * bottom-right corner picks a resize direction; a press anywhere else sets blnState to start a
 * move. MouseMove then either shifts Location or calls ResizeWindow. MouseUp clears isMouseDown,
 * blnState and direction, so each new press starts fresh.
 */
namespace eBag.Curtaindraw
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CurtainScreen : System.Windows.Forms.Form
    {
        public CurtainScreen()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.MouseMove += MoveFrom_MouseMove;
            this.MouseDown += MoveFrom_MouseDown;
            this.MouseUp += MoveFrom_MouseUp;
            this.Paint += CurtainScreen_Paint;
            // Makes every resize repaint the whole form, so the grips stay centred.
            this.ResizeRedraw = true;
        }

        void CurtainScreen_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Each grip is centred on its edge, 6 px in; on a 500 by 500 form the bottom grip sits
            // at (200, 464).
            Rectangle drageRect = new Rectangle(this.Width / 2 - 50, this.Height - 36, 100, 30);
            Rectangle drageRect1 = new Rectangle(this.Width / 2 - 50, 6, 100, 30);
            Rectangle drageRect2 = new Rectangle(6, this.Height / 2 - 50, 30, 100);
            Rectangle drageRect3 = new Rectangle(this.Width - 36, this.Height / 2 - 50, 30, 100);
            using (var img = eBag.Properties.Resources.拖拽上下) g.DrawImage(img, drageRect);
            using (var img = eBag.Properties.Resources.拖拽上下) g.DrawImage(img, drageRect1);
            using (var img = eBag.Properties.Resources.拖拽左右) g.DrawImage(img, drageRect2);
            using (var img = eBag.Properties.Resources.拖拽左右) g.DrawImage(img, drageRect3);
            // The 12 px pen is centred on the form's outer edge, so only the inner part of the
            // stroke shows.
            g.DrawRectangle(_pen, 0, 0, this.Width, this.Height);
        }
        private Pen _pen = new Pen(ColorTranslator.FromHtml("#65AD57"), 12);

        private MouseDirection direction = new MouseDirection();
        /// <summary>
        /// Cursor position inside the form at press time, used as the anchor while moving.
        /// </summary>
        int ox, oy;
        /// <summary>
        /// True only while a press that began outside every edge zone is held, which means move
        /// rather than resize.
        /// </summary>
        bool blnState = false;  
        private void MoveFrom_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                ox = e.X;
                oy = e.Y;
                // Zones are tested in this order, so the bottom-right square wins where it
                // overlaps the strips; with Width 500, a press at (470, 470) picks Declining and
                // one at (485, 100) picks Herizontal.
                if (e.Location.X >= this.Width - 40 && e.Location.Y >= this.Height - 40)
                {
                    this.Cursor = Cursors.SizeNWSE;
                    direction = MouseDirection.Declining;
                }
                else if (e.Location.X >= this.Width - 20)
                {
                    this.Cursor = Cursors.SizeWE;
                    direction = MouseDirection.Herizontal;
                }
                else if (e.Location.Y >= this.Height - 20)
                {
                    this.Cursor = Cursors.SizeNS;
                    direction = MouseDirection.Vertical;
                }
                else if (e.Location.Y <= 20)
                {
                    direction = MouseDirection.Top;
                    this.Cursor = Cursors.SizeNS;
                }
                else if (e.Location.X <= 20)
                {
                    this.Cursor = Cursors.SizeWE;
                    direction = MouseDirection.Left;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                    blnState = true;
                }
            }
           
           
        }

       

        private void MoveFrom_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
            blnState = false;
            direction = MouseDirection.None;
        }

        public enum MouseDirection
        {
            None,
            Herizontal,//水平
            Vertical,//垂直
            Declining,//斜
            Top,
            Left
        };



        /// <summary>
        /// The cursor shape follows hover on every move, pressed or not; whether to move or resize
        /// still depends on the state set at press time.
        /// </summary>
        private void MoveFrom_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Location.X >= this.Width - 40 && e.Location.Y > this.Height - 40)
            {
                this.Cursor = Cursors.SizeNWSE;
            }
            else if (e.Location.X >= this.Width - 20)
            {
                this.Cursor = Cursors.SizeWE;
            }
            else if (e.Location.Y >= this.Height - 20)
            {
                this.Cursor = Cursors.SizeNS;
            }
            else if (e.Location.Y <= 20)
            {
                this.Cursor = Cursors.SizeNS;
            }
            else if (e.Location.X <= 20)
            {
                this.Cursor = Cursors.SizeWE;
            }
            else
            {
                this.Cursor = Cursors.Arrow;
            }
            if (blnState)
            {
                 direction = MouseDirection.None;
                // Keeps the press point under the cursor: with ox 100 and e.X 110, the form moves
                // 10 px right.
                Location = new Point(Location.X - (ox - e.X), Location.Y - (oy - e.Y));
            }
            else
            {
                ResizeWindow();
            }
           
        }
         /// <summary>
         /// New sizes are the screen cursor position minus Left or Top, and any step that would
         /// leave the size at 200 px or less is ignored; with Left 300 and the cursor at X 650,
         /// Herizontal sets Width to 350.
         /// </summary>
         private void ResizeWindow()
        {
            if (!isMouseDown) return;
            blnState = false;
            //右下角
            if (direction == MouseDirection.Declining)
            {
                Cursor = Cursors.SizeNWSE;
                if (Control.MousePosition.X - Left <=200 || Control.MousePosition.Y - Top <= 200) return;
                this.Width = System.Windows.Forms.Control.MousePosition.X - Left;
                this.Height = System.Windows.Forms.Control.MousePosition.Y - Top;
                return;
            }
            //横向
            if (direction == MouseDirection.Herizontal)
            {
                Cursor = Cursors.SizeWE;
                if (Control.MousePosition.X - Left <= 200) return;
                this.Width = System.Windows.Forms.Control.MousePosition.X - Left;
                return;
            }
            //纵向下
            if (direction == MouseDirection.Vertical)
            {
                Cursor = Cursors.SizeNS;
                if (Control.MousePosition.Y - Top <= 200) return;
                this.Height = System.Windows.Forms.Control.MousePosition.Y - Top;
                return;
            }
            //左侧
            if (direction == MouseDirection.Left)
            {
                Cursor = Cursors.SizeWE;
                // Moving Location by wd while shrinking Width by wd keeps the right edge fixed;
                // with Left 300, Width 500 and the cursor at 280, the result is X 280 and Width
                // 520.
                int wd = Control.MousePosition.X - Left;
                if (Width - wd <= 200) return;
                this.Location=new Point(Location.X+wd,Location.Y);
                this.Width -= wd;
                return;
            }
            //上侧
            if (direction == MouseDirection.Top)
            {
                Cursor = Cursors.SizeNS;
                int wd = Control.MousePosition.Y - Top;
                if (Height - wd <= 200) return;
                this.Location = new Point(Location.X, Location.Y + wd);
                this.Height -= wd;
                return;
            }
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Set on a left press and cleared on any release; ResizeWindow does nothing without it.
        /// </summary>
        private bool isMouseDown = false;

        private void close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
