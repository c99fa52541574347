/*
 * Places pictures and preset tool shapes on the board's canvas, and drives the subject and
 * teaching-material panels around it. Pictures come either from a file dialog, which first copies
 * the file into a local cache, or from SelectedMaterialItem; both shrink large images, insert a
 * BoxWithoutOneAngle at getInsertImageIndex, select it and repaint pictureBox1. Tool buttons set
 * _imageType and the right-click panel type, then hand fixed points to addCenterShape. The subject
 * list is fetched by GetSubjectItemJson on a worker thread: HttpGet reads the reply and marshals
 * it with BeginInvoke to InitSubjectItem on the UI thread. Choosing an item there sets
 * subject_type, which otherMaterialClick later passes to subjectPage.InitData.
 */
#define Debug
#define TRACE

using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Drawing;
using System.Net;
using System.Drawing.Printing;
using eBag.GeometricDrawing.Shapes;
using eBag.Helper;
using eBag.UserControlHelper;
using CefSharp.WinForms;
using CefSharp;
using HZH_Controls.Forms;
using HZH_Controls;
using HZH_Controls.Controls;
using HZH_Controls.Robot;
using Newtonsoft.Json;
using eBag.Cloud;

namespace eBag.GeometricDrawing
{
    public partial class GeometricBoard : Form
    {
        /// <summary>
        /// 插入图片
        /// 添加时的位置无规律
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInsertImage_Click(object sender, EventArgs e)
        {
            // Reset the toolbar state before the dialog opens, so a cancelled dialog still leaves
            // the other tools cleared.
            buttonChangePrepare();
            try {
                if (openFileDialog.ShowDialog() == DialogResult.OK) {
                    Image mImage;
                    // The extension is the text after the last '.' in the chosen path.
                    string[] fmStr = openFileDialog.FileName.Split('.');
                    // The cached name is the first 16 characters of what GetHash returns for the
                    // chosen path, plus that extension. The same path therefore always maps to the
                    // same cache file.
                    string imagePath = GetHash(openFileDialog.FileName).Substring(0, 16) + "."  + fmStr[fmStr.Length - 1];
                    string mWebPath = string.Format("/{0}/{1}/{2}","material",localFileDir, imagePath);
                    // Local cache path: mCacheDir\localFileDir\name. mWebPath is the matching
                    // /material/localFileDir/name form stored with the shape.
                    string mUri = mCacheDir + "\\"+ localFileDir + "\\" + imagePath;
                    // The source is copied into the cache only the first time. Later inserts of
                    // the same file read the cached copy instead.
                    if(!File.Exists(mUri)) {
                        mImage = FileHelper.FromFileStream(openFileDialog.FileName);
                        mImage.Save(mUri);
                    } else {
                        mImage = FileHelper.FromFileStream(mUri); 
                    }
                    //当图片大于原大小四分之一时，进行缩小，保持宽高比
                    if (mImage.Width > (pictureBox1.Width / 4) && mImage.Height > pictureBox1.Height / 4) {
                        int width =  (pictureBox1.Width / 4);
                        // Multiplying by 1f makes the ratio floating-point; integer division would
                        // give 0 for any image wider than the target.
                        int height = (int)((width * 1f / mImage.Width) * mImage.Height);
                        mImage = ShapeTools.shrinkTo(mImage, new Size(width, height), false);
                    }
                    
                    // The shape is inserted at the index getInsertImageIndex returns, not
                    // appended. It is then read back from that same index to select it.
                    int index = getInsertImageIndex();
                    // getCenterRect places the image's own size at the board centre. The float
                    // rectangle is truncated to ints for the shape.
                    var rec = ShapeTools.getCenterRect(new RectangleF(0f,0f,mImage.Width,mImage.Height));
                    canvas.Shapes.Insert(index,
                        new eBag.GeometricDrawing.Shapes.BoxWithoutOneAngle()
                        {
                            Rectangle = new Rectangle((int)rec.X , (int)rec.Y, (int)rec.Width, (int)rec.Height),
                            UserData = new Tools() { insertImageFilePath = mUri , WebPath = mWebPath  },
                            imageType = DrawType.Image,
                            panelRightMouseClickType = 2
                        });
                    
                    // The new shape becomes the current mouse-down shape and is marked selected,
                    // so the next drag moves it straight away.
                    shapeOnMouseDown = canvas.Shapes[index];
                    if (shapeOnMouseDown != null) {
                        shapeOnMouseDown.Selected = true;
                        isChecked = true;
                    } else {
                        canvas.ClearSelection();
                        isChecked = false;
                    }
                    // After an insert the board is left in catch (selection) mode with no pending
                    // draw type.
                    enterCatchMode = true;
                    _imageType = DrawType.None;
                    // Keep everything up to and including the last backslash, so the next dialog
                    // opens in the folder just used.
                    int length = openFileDialog.FileName.LastIndexOf('\\') + 1;
                    openFileDialog.InitialDirectory = openFileDialog.FileName.Substring(0, length);
                }
            } catch (Exception e2) {
                // Any failure, whether reading, saving, shrinking or inserting, is reported to the
                // user as the image being too large and then logged.
                MessageBox.Show("图片太大，不能插入");
                AppEn.Log( "插入图片异常" + e2);
            }

            // These two steps run even when the dialog was cancelled or an exception was caught.
            pointInShapeOnMouseDown = pointInShapeOnMouseDownWhenInsertImage;
            this.pictureBox1.Invalidate();

        }

        #region 绘制图形 物理引擎 工具图标类

        /// <summary>
        /// Physics tools all use the same cp point and the right-click panel type 2. They differ
        /// only in the clickPos handed to addCenterShape, and each also passes 0.6f.
        /// </summary>
        private void btnToolTree_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.Tree;
            _panelRightMouseClickType = 2;
            // cp and clickPos are fixed points passed unchanged to addCenterShape.
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1122, 646); 
            addCenterShape(this._imageType, cp,clickPos,0.6f);
        }

        private void btnToolBall_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.Ball;
            _panelRightMouseClickType = 2;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1132, 632);
            addCenterShape(this._imageType, cp, clickPos,0.6f);
        }

        private void btnToolEgg_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.Egg;
            _panelRightMouseClickType = 2;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1181, 628);
            addCenterShape(this._imageType, cp, clickPos,0.6f);
        }

        private void btnToolCar_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.Car;
            _panelRightMouseClickType = 2;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1209, 594);
            addCenterShape(this._imageType, cp, clickPos,0.6f);
        }
        #endregion 

        #region 绘制图形 数学工具图标类

        /// <summary>
        /// Angle and arc tools use right-click panel type 1 and call addCenterShape without the
        /// extra float argument.
        /// </summary>
        private void btnMathToolAngle_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.GeoAngle;
            _panelRightMouseClickType = 1;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1209, 594);
            addCenterShape(this._imageType, cp,clickPos);
        }

        private void btnMathToolArc_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.GeoArc;
            _panelRightMouseClickType = 1;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1209, 709);
            addCenterShape(this._imageType, cp, clickPos);
        }

        /// <summary>
        /// Polygon tools use right-click panel type 0. They all pass cp (979, 479), and only
        /// clickPos varies between some of them.
        /// </summary>
        private void btnMathToolGeometryTriangle_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.GeoTriangle;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1209, 594);
            addCenterShape(this._imageType, cp, clickPos);
        }

        private void btnMathToolQuadrilateral_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.Quadrilateral;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1209, 594);
            addCenterShape(this._imageType, cp, clickPos);
        }

        private void btnMathToolParallelogram_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.Parallelogram;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1209, 594);
            addCenterShape(this._imageType, cp, clickPos);
        }

        private void btnMathToolDiamond_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.Diamond;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1209, 594);
            addCenterShape(this._imageType, cp, clickPos);
        }

        private void btnMathToolIsoscelesTrapezoid_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.IsoscelesTrapezoid;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1209, 594);
            addCenterShape(this._imageType, cp, clickPos);
        }

        private void btnMathToolPentagon_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.Pentagon;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1195, 713);
            addCenterShape(this._imageType, cp, clickPos);
        }

        private void btnMathToolRegularPentagon_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.RegularPentagon;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1179, 679);
            addCenterShape(this._imageType, cp, clickPos);
        }

        private void btnMathToolRegularHexagonal_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.RegularHexagonal;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1179, 679);
            addCenterShape(this._imageType, cp, clickPos);
        }

        private void btnMathToolRegularHeptagon_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.RegularHeptagon;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1179, 679);
            addCenterShape(this._imageType, cp, clickPos);
        }

        private void btnMathToolRegularOctagon_Click(object sender, System.EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.RegularOctagon;
            _panelRightMouseClickType = 0;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1179, 679);
            addCenterShape(this._imageType, cp, clickPos);
        }
        #endregion

        #region 右键菜单项样式指示 - 针对繁忙状态

        #region 删除、克隆、旋转

        /// <summary>
        /// Hovering either right-click button prepares the right-click buttons in the same way
        /// through RightClickButtonsPrepare.
        /// </summary>
        private void btnRightMouseClickDragClone_MouseEnter(object sender, EventArgs e)
        {
            RightClickButtonsPrepare();
        }

        private void btnRightMouseClickDelete_MouseEnter(object sender, EventArgs e)
        {
            RightClickButtonsPrepare();
        }

        #endregion

        #endregion

        #region 窗体样式
        /// <summary>
        /// 绘制widget边框线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphicsPanel_Paint(object sender, PaintEventArgs e)
        {
            // Shared by any panel wired to this handler; the sender is cast to Panel, so it must
            // only be attached to panels.
            Panel thispanel = (Panel)sender;
            // Draws a one-pixel solid light-grey border around the panel's client area on every
            // paint.
            ControlPaint.DrawBorder(e.Graphics, thispanel.ClientRectangle,
                Color.FromArgb(218, 218, 218), ButtonBorderStyle.Solid);
        }

        private void panelSubjectOption_VisibleChanged(object sender, EventArgs e)
        {
            // isClickBtnChangeSubject mirrors whether the subject option panel is currently shown.
            if ( this.panelSubjectOption.Visible ) {
                isClickBtnChangeSubject = true;
            } else {
                isClickBtnChangeSubject = false;
            }
        }
        /// <summary>
        /// The Chinese and English "none" buttons both clear the board background in the same way.
        /// </summary>
        private void btnChineseToolNone_Click(object sender, EventArgs e)
        {
            buttonChangePrepare();
            resetPictureBox1BackgroundColorAndImage();
        }

        private void btnEnglishToolNone_Click(object sender, EventArgs e)
        {
            buttonChangePrepare();
            resetPictureBox1BackgroundColorAndImage();
        }

        private void panelRightMouseClick_LocationChanged(object sender, EventArgs e)
        {
            // If the menu's right edge passes the form's width, it is moved to the left side of
            // RightMouseClickShape's rectangle, with a 50-pixel gap and the menu's own width
            // subtracted.
            if (this.panelRightMouseClick.Bounds.Right > this.Width) {
                this.panelRightMouseClick.Location = new Point(this.RightMouseClickShape.Rectangle.Left - 50 - this.panelRightMouseClick.Width, this.panelRightMouseClick.Location.Y);
            }
            // If the bottom runs past the form, the menu is lifted so its bottom lines up with the
            // form's height. The X position is kept.
            if (this.panelRightMouseClick.Bounds.Bottom > this.Height) {
                this.panelRightMouseClick.Location = new Point(this.panelRightMouseClick.Location.X, this.Height - this.panelRightMouseClick.Height);
            }
            this.panelRightMouseClick.Refresh();
        }

        /// <summary>
        /// 撤销按钮状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUndo_Paint(object sender, PaintEventArgs e)
        {
            // Undo shows as available only while the canvas holds at least one shape. The icon is
            // set only when that changes: each read of a resource is a new bitmap, and setting it
            // repaints the button, which would set it again without end.
            bool canUndo = canvas.Shapes.Count > 0;
            // Tag holds the last state as a boxed bool and Equals compares the values. While Tag
            // is still null, the first paint always sets the icon.
            if (Equals(btnUndo.Tag, canUndo)) {
                return;
            }
            btnUndo.Tag = canUndo;
            if ( canUndo ) {
                btnUndo.BackgroundImage = Properties.Resources.互动题板_撤销;
            } else {
                btnUndo.BackgroundImage = Properties.Resources.互动画板_撤销不可用;
            }
        }

        #endregion

        #region 教材素材

        /// <summary>
        /// 点击教材界面传递数据
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="webpath"></param>
        public void SelectedMaterialItem(string uri,string webpath)
        {
            // Called with a local file path and its web path. Unlike btnInsertImage_Click, nothing
            // is copied to the cache and exceptions are not caught here.
            Image mImage = FileHelper.FromFileStream(uri);
            //当图片大于原大小四分之一时，进行缩小，保持宽高比
            if (mImage.Width > (pictureBox1.Width / 4) && mImage.Height > pictureBox1.Height / 4) {
                int width =  (pictureBox1.Width / 4);
                int height = (int)((width * 1f / mImage.Width) * mImage.Height);
                mImage = ShapeTools.shrinkTo(mImage, new Size(width, height), false);
            }
            int index = getInsertImageIndex();
            
            // The centred rectangle is used for size and Y only. X is taken as twice the centred X
            // minus 350, so a centred X of 500 becomes 650.
            var rec = ShapeTools.getCenterRect(new RectangleF(0f, 0f, mImage.Width, mImage.Height));
            canvas.Shapes.Insert(index ,new BoxWithoutOneAngle()
            {
                Rectangle = new Rectangle((int)rec.X * 2 - 350, (int)rec.Y, (int)rec.Width, (int)rec.Height),
                UserData = new Tools() { insertImageFilePath = uri , webPath = webpath },
                imageType = DrawType.Image,
                panelRightMouseClickType = 2
            });
            // As in the dialog insert, the new shape is selected, catch mode is entered and the
            // pending draw type is cleared before repainting.
            shapeOnMouseDown = canvas.Shapes[index];
            if (shapeOnMouseDown != null) {
                shapeOnMouseDown.Selected = true;
                isChecked = true;
            } else {
                canvas.ClearSelection();
                isChecked = false;
            }
            enterCatchMode = true;
            _imageType = DrawType.None;
            pointInShapeOnMouseDown = pointInShapeOnMouseDownWhenInsertImage;
            this.pictureBox1.Invalidate();
        }


        #endregion

        #region 获取，初始化数据库

        //递归初始化物料
        private void InitCatalogTree(List<FolderCatalog> catalog)
        {
            // Each top-level folder becomes a MenuItemEntity keyed by F_material_id and labelled
            // with F_name, and is appended to lstMenu.
            foreach (FolderCatalog mfolder in catalog) {
                MenuItemEntity bentity = new MenuItemEntity();
                bentity.Key = mfolder.F_material_id;
                bentity.Text = mfolder.F_name;
                // The source FolderCatalog is kept on the entity as DataSource, so a selected menu
                // item can be mapped back to its folder.
                bentity.DataSource = mfolder;
                // Only the folder's direct children are turned into child entries. Deeper levels
                // of F_children are not visited.
                if (mfolder.F_children.Count > 0) {
                    bentity.Childrens = new List<MenuItemEntity>();
                    foreach (FolderCatalog child in mfolder.F_children) {
                        MenuItemEntity centity = new MenuItemEntity();
                        centity.Key = child.F_material_id;
                        centity.Text = child.F_name;
                        centity.DataSource = child;
                        bentity.Childrens.Add(centity);
                    }
                }
                this.lstMenu.Add(bentity);
            }
        }

        #endregion

        #region 界面 - 物理、历史、地理、生物

        //物理
        private void btnsubjectPhysical_Click(object sender, EventArgs e)
        {
            // The subject_type codes set by these buttons (4, 8, 9, 6) are the same codes
            // ucListView2_SelectedItemEvent uses for physics, history, geography and biology.
            SetSubjectPanelVisible("物理学科");
            this.btnSubjectTool.BackgroundImage = Properties.Resources.物理;
            subject_type = "4";
        }

        private void SetSubjectPanelVisible(string title)
        {
            this.panelChineseTool.Visible = false;
            this.panelMathTool.Visible = false;
            this.panelEnglishTool.Visible = false;
            this.panelSubjectOption.Visible = false;
            this.btnChangeSubject.Text = title;
            this.otherSubjectPanel.Visible = true;
        }

        //历史
        private void btnsubjectHistory_Click(object sender, EventArgs e)
        {
            SetSubjectPanelVisible("历史学科");
            this.btnSubjectTool.BackgroundImage = Properties.Resources.历史;
            subject_type = "8";
        }

        //地理
        private void btnsubjectGeography_Click(object sender, EventArgs e)
        {
            SetSubjectPanelVisible("地理学科");
            this.btnSubjectTool.BackgroundImage = Properties.Resources.地理;
            subject_type = "9";
        }

        //生物
        private void btnsubjectBiological_Click(object sender, EventArgs e)
        {
            SetSubjectPanelVisible("生物学科");
            this.btnSubjectTool.BackgroundImage = Properties.Resources.生物;
            subject_type = "6";
        }


        private void otherMaterialClick(object sender, EventArgs e)
        {
            // Opens the material page for the current subject_type, using btnChangeSubject's text
            // as the title. subjectPage is hosted inside pictureBox1.
            this.panelSubjectTool.Visible = false;
            this.pictureBox1.Controls.Add(subjectPage);
            subjectPage.InitData(subject_type, this.btnChangeSubject.Text);
        }

        private void mathMaterial_Click(object sender, EventArgs e)
        {
            this.panelSubjectTool.Visible = false;
            this.pictureBox1.Controls.Add(subjectPage);
            // Math, English and Chinese pass fixed codes 2, 3 and 1 with an empty title, whatever
            // subject_type holds.
            subjectPage.InitData("2", "");
        }

        private void englishMatrial_Click(object sender, EventArgs e)
        {
            this.panelSubjectTool.Visible = false;
            this.pictureBox1.Controls.Add(subjectPage);
            subjectPage.InitData("3", "");
        }

        private void chineseMatrial_Click(object sender, EventArgs e)
        {
            this.panelSubjectTool.Visible = false;
            this.pictureBox1.Controls.Add(subjectPage);
            subjectPage.InitData("1", "");
        }

        #endregion

        #region 联网获取学科教材数据库
        private void GetSubjectItemJson()
        {
            Dictionary<string, string> paramMaterial = new Dictionary<string, string>();
            paramMaterial.Add("F_accesstoken", "YOUR_ACCESS_TOKEN");
            // The parameters are signed before the request starts, and the same dictionary plus
            // signature form the query string.
            string signValue = RequestSign.ReqSign(paramMaterial);
            // The blocking request runs on a worker thread so the form stays responsive. HttpGet
            // posts the result back to the UI thread.
            Task.Run(() => {
                HttpGet(RequestSign.SubjectItemUrl, RequestSign.getParamStr(paramMaterial, signValue));
            });
        }

        //初始化学科教材
        private void InitSubjectItem(string extData)
        {
            
            // The reply is parsed in two passes. The envelope is read with F_subjects typed as
            // object, then that value is turned back into JSON text and read as a list of
            // SubjectItemInfo.
            var _extdata = JsonConvert.DeserializeAnonymousType(extData, new { F_code = 0, F_msg = string.Empty, F_subjects = new object() });
            // This runs on the UI thread through BeginInvoke, so setting the list's DataSource
            // below is allowed.
            AppEn.Log("InitSubjectItem :" + _extdata);
            List<SubjectItemInfo> et = JsonConvert.DeserializeObject<List<SubjectItemInfo>>(_extdata.F_subjects.ToString());
            this.ucListView2.DataSource = et;
            // A handler is added each time this runs; the list's selection then routes to
            // ucListView2_SelectedItemEvent.
            this.ucListView2.SelectedItemEvent += new EventHandler(ucListView2_SelectedItemEvent);
        }

        private void ucListView2_SelectedItemEvent(object sender, EventArgs e)
        {
            // The sender is expected to be the selected UCListSubjectItem, and its m_subscript is
            // the subject code.
            UCListSubjectItem usl = sender as UCListSubjectItem;
            subject_type = usl.m_subscript.ToString();
            // The text is cleared first so that subjects shown by icon do not keep a name left by
            // a text-only subject.
            this.btnSubjectTool.Text = "";
            switch ( usl.m_subscript ) {
                // Codes 1 to 3 go to the dedicated Chinese, math and English handlers. The other
                // listed codes open the shared panel with a fixed title and icon.
                case 1:
                    this.btnSubjectChinese_Click();
                    break;
                case 2:
                    btnSubjectMath_Click();

                    break;
                case 3:
                    btnSubjectEnglish_Click();
                    break;
                case 4:
                    SetSubjectPanelVisible("物理学科");
                    this.btnSubjectTool.BackgroundImage = Properties.Resources.物理;
                    break;
                case 5:
                    SetSubjectPanelVisible("化学学科");
                    this.btnSubjectTool.BackgroundImage = Properties.Resources.化学;
                    break;
                case 6:
                    SetSubjectPanelVisible("生物学科");
                    this.btnSubjectTool.BackgroundImage = Properties.Resources.生物;
                    break;
                case 7:
                    SetSubjectPanelVisible("政治学科");
                    this.btnSubjectTool.BackgroundImage = Properties.Resources.政治;
                    break;
                case 8:
                    SetSubjectPanelVisible("历史学科");
                    this.btnSubjectTool.BackgroundImage = Properties.Resources.历史;
                    break;
                case 9:
                    SetSubjectPanelVisible("地理学科");
                    this.btnSubjectTool.BackgroundImage = Properties.Resources.地理;
                    break;
                case 10:
                    SetSubjectPanelVisible("科学学科");
                    this.btnSubjectTool.BackgroundImage = Properties.Resources.科学;
                    break;
                case 11:
                    SetSubjectPanelVisible("综合学科");
                    // No icon exists for 综合, so the name is shown instead.
                    this.btnSubjectTool.BackgroundImage = null;
                    this.btnSubjectTool.Text = "综合";
                    break;
                case 14:
                    SetSubjectPanelVisible("美术学科");
                    this.btnSubjectTool.BackgroundImage = Properties.Resources.美术;
                    break;
                case 15:
                    SetSubjectPanelVisible("音乐学科");
                    this.btnSubjectTool.BackgroundImage = Properties.Resources.音乐;
                    break;
                // Codes not listed, such as 12 and 13, reach this branch.
                default:
                    // Unlisted codes take their name from the item's SubjectItemInfo and show it as
                    // text, with no icon.
                    SubjectItemInfo uss = usl.DataSource as SubjectItemInfo;
                    SetSubjectPanelVisible(uss.F_subject_name);
                    this.btnSubjectTool.BackgroundImage = null;
                    this.btnSubjectTool.Text = uss.F_subject_name;
                    break;
            }
        }

        public void HttpGet(string url, string param)
        {
            try {
                // This setting is process-wide on ServicePointManager and allows TLS 1.0, 1.1 and
                // 1.2 for every later request, not only this one.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;

                StringBuilder builder = new StringBuilder();
                builder.Append(url);
                builder.Append("?");
                // The final URL is url + "?" + param; param arrives already built by
                // RequestSign.getParamStr.
                builder.Append(param);
                AppEn.Log( url );
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(builder.ToString());
                req.Method = "GET";
                req.ContentType = "text/html;charset=UTF-8";
                // The request gives up after 3000 ms. The timeout throws, is logged below, and the
                // subject list is then never filled.
                req.Timeout = 3000;
                // A null proxy makes the request connect directly, with no system proxy lookup.
                req.Proxy = null;
                string str;
                using (HttpWebResponse result = (HttpWebResponse)req.GetResponse()) {

                    using (Stream mstream = result.GetResponseStream()) {

                        using (StreamReader reader = new StreamReader(mstream, Encoding.UTF8)) {
                            // The whole body is read as UTF-8 text before the response is
                            // disposed.
                            str = reader.ReadToEnd();
                        }
                    }
                    MaterialDelegateMeth mdm = InitSubjectItem;
                    // BeginInvoke queues InitSubjectItem on the form's UI thread and returns at
                    // once. If the form has no handle yet, it throws and is logged here.
                    BeginInvoke(mdm, new Object[] { str });
                }
            } catch (Exception ma) {
                // Every failure, from the network, the reply or the invoke, ends here as a log
                // entry only.
                AppEn.Log(ma);
            }
        }
        #endregion
        #region 环境工具
        /// <summary>
        /// 绘制任意棱形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAnyStickClick(object sender, EventArgs e)
        {
            buttonChangePrepare();
            // Like the physics tools, both environment tools use right-click panel type 2 and
            // fixed points, but they call addCenterShape without the extra float.
            this._imageType = DrawType.AnlyStick;
            _panelRightMouseClickType = 2;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(1088, 648);
            addCenterShape(this._imageType, cp, clickPos);
        }

        /// <summary>
        /// 绘制1X4方块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOneStickClick(object sender, EventArgs e)
        {
            buttonChangePrepare();
            this._imageType = DrawType.OneStick;
            _panelRightMouseClickType = 2;
            var cp = new System.Drawing.Point(979, 479);
            var clickPos = new Point(994, 629);
            addCenterShape(this._imageType, cp, clickPos);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer-managed components are disposed only on an explicit Dispose, not from a
            // finalizer, before the base Form cleans up.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
