/*
 * Implements the capture toolbar: five mode buttons (Single, Mutiple, Decide, Chioce, Line) and
 * Exit and Accept buttons laid out in a 665×60 strip. A mode click first restores the previously
 * selected button's normal image through ResetItemState. It then records the new DrawStyle, swaps
 * in the highlighted image and raises ButtonDrawStyleClick, so the host can read DrawStyle. Exit
 * and Accept only swap to their clicked image and raise their own events. Handlers live in the
 * control's Events list under static keys, and InitDrawStyle selects a mode from code by running
 * the same click handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using eBag.CaptureScreen.Enum;
using eBag.Properties;

namespace eBag.CaptureScreen.Controls
{
    /// <summary>
    /// 截图工具
    /// </summary>
    public partial class ToolsControls : UserControl
    {
        #region 事件
        /// <summary>
        /// Static keys shared by all instances; each event's add, remove and On method must use the
        /// same key.
        /// </summary>
        private static readonly object EventButtonExitClick = new object();
        private static readonly object EventButtonAcceptClick = new object();
        private static readonly object EventButtonDrawStyleClick = new object();
        public event EventHandler ButtonExitClick
        {
            add { Events.AddHandler(EventButtonExitClick, value); }
            remove { Events.RemoveHandler(EventButtonExitClick, value); }
        }

        public event EventHandler ButtonAcceptClick
        {
            add { Events.AddHandler(EventButtonAcceptClick, value); }
            remove { Events.RemoveHandler(EventButtonAcceptClick, value); }
        }

        public event EventHandler ButtonDrawStyleClick
        {
            add { Events.AddHandler(EventButtonDrawStyleClick, value); }
            remove { Events.RemoveHandler(EventButtonDrawStyleClick, value); }
        }
        #endregion
        //设置圆角
        public void SetWindowRegion()
        {
            var graphicsPath = new GraphicsPath();
            var rect = new Rectangle(0, 0, this.Width, this.Height);
            // Radius 16 here, against 12 in the share control; the region is built from the
            // current Width and Height, so call this after sizing.
            graphicsPath = GetRoundedRectPath(rect, 16);
            this.Region = new Region(graphicsPath);
        }

        /// <summary>
        /// Current mode, starting as default(DrawStyle); it decides which button ResetItemState
        /// restores.
        /// </summary>
        private DrawStyle _drawStyle;
        private readonly Color _backColorNormal = Color.FromArgb(217, 217, 217);
        private Button _checkButton;
        private DrawToolsDockStyle _drawToolsDockStyle;
        #region 构造函数
        public ToolsControls()
        {
            InitializeComponent();
        }
        #endregion
        #region 重写方法
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        #endregion
        #region Private Methods
        private void toolStripButtonSingle_Click(object sender, EventArgs e)
        {
            // Runs before the style changes, because ResetItemState picks the button to restore
            // from the old _drawStyle.
            ResetItemState();
            // When Single is already selected, the reset above has just restored its normal image
            // and this branch is skipped, so the mode stays SingleTopic with an unhighlighted
            // button while the event still fires.
            if (_drawStyle != DrawStyle.SingleTopic)
            {
                _drawStyle = DrawStyle.SingleTopic;
                CheckButton = toolStripButtonSingle;
                toolStripButtonSingle.BackgroundImage = Resources.cature_buttonSingle_click;
            }

            // Raised on every click, whether or not the mode changed; a handler reads the
            // DrawStyle property for the result.
            OnButtonDrawStyleClick(e);
        }

        private void toolStripButtonMutiple_Click(object sender, EventArgs e)
        {
            ResetItemState();
            if (_drawStyle != DrawStyle.MutipleTopic)
            {
                _drawStyle = DrawStyle.MutipleTopic;
                CheckButton = toolStripButtonMutiple;
                toolStripButtonMutiple.BackgroundImage = Resources.cature_ButtonMutiple_click;
            }
            OnButtonDrawStyleClick(e);
        }

        private void toolStripButtonDecide_Click(object sender, EventArgs e)
        {
            ResetItemState();
            if (_drawStyle != DrawStyle.DecideTopic)
            {
                _drawStyle = DrawStyle.DecideTopic;
                CheckButton = toolStripButtonDecide;
                toolStripButtonDecide.BackgroundImage = Resources.cature_Buttondecide_click;
            }
            OnButtonDrawStyleClick(e);
        }

        private void toolStripButtonChioce_Click(object sender, EventArgs e)
        {
            ResetItemState();
            if (_drawStyle != DrawStyle.Question)
            {
                _drawStyle = DrawStyle.Question;
                CheckButton = toolStripButtonChioce;
                toolStripButtonChioce.BackgroundImage = Resources.cature_Buttonchioce_click;
            }
            OnButtonDrawStyleClick(e);
        }

        private void toolStripButtonLine_Click(object sender, EventArgs e)
        {
            ResetItemState();
            if (_drawStyle != DrawStyle.Line)
            {
                _drawStyle = DrawStyle.Line;
                CheckButton = toolStripButtonLine;
                toolStripButtonLine.BackgroundImage = Resources.capture_pen_click;
            }
            OnButtonDrawStyleClick(e);
        }

        private void toolStripButtonExit_Click(object sender, EventArgs e)
        {
            // This control never switches the image back after an exit or accept click.
            toolStripButtonExit.BackgroundImage = Resources.capture_close_click;
            OnButtonExitClick(e);
        }

        private void toolStripButtonAccept_Click(object sender, EventArgs e)
        {
            toolStripButtonAccept.BackgroundImage = Resources.capture_send_click;
            OnButtonAcceptClick(e);
        }
        #endregion
        #region 自定义事件
        protected virtual void OnButtonDrawStyleClick(EventArgs e)
        {
            // The Events indexer yields null when no handler is attached, so the as-cast and ?.
            // make raising without subscribers do nothing.
            var handler = Events[EventButtonDrawStyleClick] as EventHandler;
            handler?.Invoke(this, e);
        }

        protected virtual void OnButtonExitClick(EventArgs e)
        {
            var handler = Events[EventButtonExitClick] as EventHandler;
            handler?.Invoke(this, e);
        }

        protected virtual void OnButtonAcceptClick(EventArgs e)
        {
            var handler = Events[EventButtonAcceptClick] as EventHandler;
            handler?.Invoke(this, e);
        }
        #endregion
        /// <summary>
        /// Only stored and returned here; DefaultValue 0 tells the designer which value counts as
        /// unchanged, and Browsable(false) hides it from the property grid.
        /// </summary>
        [DefaultValue(typeof(DrawToolsDockStyle), "0")]
        [Browsable(false)]
        public DrawToolsDockStyle DrawToolsDockStyle
        {
            get { return _drawToolsDockStyle; }
            set { _drawToolsDockStyle = value; }
        }

        [Browsable(false)]
        public DrawStyle DrawStyle
        {
            get { return _drawStyle; }
        }

        /// <summary>
        /// 重置状态
        /// </summary>
        public void ResetDrawStyle()
        {
            // Images are left as they are; with None, the next ResetItemState falls to its default
            // branch and restores all five mode buttons.
            _drawStyle = DrawStyle.None;
        }

        /// <summary>
        /// 简化工具栏用户操作
        /// </summary>
        /// <param name="type"></param>
        public void InitDrawStyle(DrawStyle type)
        {
            // Calls the click handlers with a null sender and null args, so ButtonDrawStyleClick
            // subscribers receive a null EventArgs; Line and any other value do nothing.
            switch (type)
            {
                case DrawStyle.SingleTopic: toolStripButtonSingle_Click(null, null); break;
                case DrawStyle.MutipleTopic: toolStripButtonMutiple_Click(null, null); break;
                case DrawStyle.DecideTopic: toolStripButtonDecide_Click(null, null); break;
                case DrawStyle.Question: toolStripButtonChioce_Click(null, null); break;
                default: break;
            }
        }
        /// <summary>
        /// 当前选中的按钮
        /// </summary>    
        private Button CheckButton
        {
            get { return _checkButton; }
            set
            {
                _checkButton = value;
            }
        }

        public void ResetItemState()
        {
            // Restores only the current mode's button: for example, with Decide selected, a click
            // on Line resets just the Decide image before Line is highlighted.
            switch (_drawStyle)
            {
                case DrawStyle.SingleTopic: toolStripButtonSingle.BackgroundImage = Resources.cature_buttonSingle; break;
                case DrawStyle.MutipleTopic: toolStripButtonMutiple.BackgroundImage = Resources.cature_ButtonMutiple; break;
                case DrawStyle.DecideTopic: toolStripButtonDecide.BackgroundImage = Resources.cature_Buttondecide; break;
                case DrawStyle.Question: toolStripButtonChioce.BackgroundImage = Resources.cature_Buttonchioce; break;
                case DrawStyle.Line: toolStripButtonLine.BackgroundImage = Resources.capture_pen; break;
                // Reached for None or any other value, such as after ResetDrawStyle; all five mode
                // images go back to normal, while Exit and Accept are left alone.
                default:
                    toolStripButtonSingle.BackgroundImage = Resources.cature_buttonSingle;
                    toolStripButtonMutiple.BackgroundImage = Resources.cature_ButtonMutiple;
                    toolStripButtonDecide.BackgroundImage = Resources.cature_Buttondecide;
                    toolStripButtonChioce.BackgroundImage = Resources.cature_Buttonchioce;
                    toolStripButtonLine.BackgroundImage = Resources.capture_pen;
                    break;
            }
        }

        #region 设置圆角
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // Corner squares have a side equal to radius; for 665×60 and 16 they sit at (0,0),
            // (649,0), (649,44) and (0,44), traced clockwise from the top-left.
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();

            // 左上角
            path.AddArc(arcRect, 180, 90);

            // 右上角
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);

            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            // Closes the figure with the left edge, from the end of the bottom-left arc back to
            // the start of the top-left arc.
            path.CloseFigure();
            return path;
        }
        #endregion
    }
}
