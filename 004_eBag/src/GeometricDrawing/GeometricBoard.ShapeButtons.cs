/*
 * Handles the drawing board's toolbar and context-menu clicks. Shape pickers store the chosen
 * DrawType in _imageType and a menu category in _panelRightMouseClickType. They then either call
 * addCenterShape with fixed start and end points, or open graphicsPanel so the user draws the
 * shape. Color, width and eraser controls write shared fields such as _penColor, _fillColor,
 * _penWidth and eraserWidth, which drawing code reads later. The right-click handlers edit the
 * Tools object held in RightMouseClickShape.UserData and refresh pictureBox1 so the change is
 * repainted. Most toolbar handlers call buttonChangePrepare before changing any state.
 */
using CefSharp.Wpf;
using Eden.Share.Constans;
using eBag.Common.Controls;
using eBag.Core;
using eBag.Core.Models;
using eBag.Core.ViewModels;
using eBag.GeometricDrawing.UserData;
using eBag.Helper;
using eBag.Service;
using eBag.Settings;
using eBag.UserControls;
using eBag.Win.ViewModels;
using eBag.Win.Views;
using HZH_Controls.Controls;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json;
using eBag.Win.Events;

namespace eBag.GeometricDrawing
{
	public partial class GeometricBoard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Maps the clicked list-view item's Index (0 to 24) to a DrawType and a pair of fixed form
		/// points, and passes them to addCenterShape. Lines, arrows, the angle and the arc use menu
		/// category 1, flat closed shapes use 0, and the cylinder, cube and cuboid use 2. An Index
		/// outside 0 to 24 matches no case, so only buttonChangePrepare runs. The sender must be a
		/// UCListViewItem, or the cast yields null and reading Index throws.
		/// </summary>
		private void UcListView1_SelectedItemEvent(object sender, EventArgs e)
		{
			// The two points are assigned inside each case rather than declared here, so every
			// case sets both before calling addCenterShape.
			Point mouseDown;
			Point mouseUp;
			this.buttonChangePrepare();
			switch ((sender as UCListViewItem).Index)
			{
				// Cases 0 and 1 both place a Line between (950,400) and (985,480), so the two list
				// entries produce the same shape.
				case 0:
					//直线
					this._imageType = DrawType.Line;
					this._panelRightMouseClickType = 1;
					mouseDown = new Point(950, 400);
					mouseUp = new Point(985, 480);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 1:
					//线段
					this._imageType = DrawType.Line;
					this._panelRightMouseClickType = 1;
					mouseDown = new Point(950, 400);
					mouseUp = new Point(985, 480);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 2:
					//单箭头
					this._imageType = DrawType.SingleArrow;
					this._panelRightMouseClickType = 1;
					mouseDown = new Point(850, 400);
					mouseUp = new Point(985, 535);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 3:
					//双箭头
					this._imageType = DrawType.DoubleArrow;
					this._panelRightMouseClickType = 1;
					mouseDown = new Point(850, 400);
					mouseUp = new Point(985, 535);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 4:
					//直角
					this._imageType = DrawType.GeoAngle;
					this._panelRightMouseClickType = 1;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1209, 594);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 5:
					//弧线
					this._imageType = DrawType.GeoArc;
					this._panelRightMouseClickType = 1;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1209, 709);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 6:
					//圆
					this._imageType = DrawType.Circle;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(878, 410);
					mouseUp = new Point(1178, 710);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 7:
					//椭圆
					this._imageType = DrawType.Ellipse;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(850, 400);
					mouseUp = new Point(1050, 535);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 8:
					// For example, this case spans (811,317) to (1111,577), a box 300 wide and 260
					// tall.
					this._imageType = DrawType.EquilateralTriangle;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(811, 317);
					mouseUp = new Point(1111, 577);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 9:
					//直角三角形
					this._imageType = DrawType.RightAngleTriangle;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(878, 410);
					mouseUp = new Point(1166, 545);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 10:
					//三角形
					this._imageType = DrawType.GeoTriangle;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1209, 594);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 11:
					//正方形
					this._imageType = DrawType.Square;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(850, 400);
					mouseUp = new Point(985, 535);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 12:
					//长方形
					this._imageType = DrawType.Retangle;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(878, 410);
					mouseUp = new Point(1166, 545);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 13:
					//四边形
					this._imageType = DrawType.Quadrilateral;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1209, 594);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 14:
					//平行四边形
					this._imageType = DrawType.Parallelogram;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1209, 594);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 15:
					//菱形
					this._imageType = DrawType.Diamond;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1209, 594);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 16:
					//梯形
					this._imageType = DrawType.IsoscelesTrapezoid;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1209, 594);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 17:
					//五边形
					this._imageType = DrawType.Pentagon;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1195, 713);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 18:
					//正五边形
					this._imageType = DrawType.RegularPentagon;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1179, 679);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 19:
					//正六边形
					this._imageType = DrawType.RegularHexagonal;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1179, 679);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 20:
					//正七边形
					this._imageType = DrawType.RegularHeptagon;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1179, 679);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 21:
					//正八边形
					this._imageType = DrawType.RegularOctagon;
					this._panelRightMouseClickType = 0;
					mouseDown = new Point(979, 479);
					mouseUp = new Point(1179, 679);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 22:
					//圆柱
					this._imageType = DrawType.Cylinder;
					this._panelRightMouseClickType = 2;
					// The cylinder uses a tall box, 132 wide and 274 high, unlike the square-ish
					// boxes of most flat shapes.
					mouseDown = new Point(941, 325);
					mouseUp = new Point(1073, 599);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 23:
					//正方体
					this._imageType = DrawType.Cube;
					this._panelRightMouseClickType = 2;
					mouseDown = new Point(850, 400);
					mouseUp = new Point(985, 535);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
				case 24:
					//长方体
					this._imageType = DrawType.Cuboid;
					this._panelRightMouseClickType = 2;
					mouseDown = new Point(1050, 310);
					mouseUp = new Point(1185, 645);
					this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
					break;
			}
		}

		/// <summary>
		/// Hides every subject tool panel and the subject chooser, then shows only the English tool
		/// panel. Because panelEnglishTool is set to false and then to true, it ends up visible
		/// whatever its state was before.
		/// </summary>
		private void btnSubjectEnglish_Click()
		{

			panelChineseTool.Visible = false;
			panelMathTool.Visible = false;
			panelEnglishTool.Visible = false;
			panelSubjectOption.Visible = false;
			btnChangeSubject.Text = "英语学科";
			panelEnglishTool.Visible = true;
			otherSubjectPanel.Visible = false;
			// The subject tool button's image is swapped so that the button reflects the subject
			// now chosen.
			btnSubjectTool.BackgroundImage = Properties.Resources.互动题板_英语;
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.panelDelete.Visible = true;
		}

		/// <summary>
		/// Updates the graphics panel header, setting the label text and the shape button image
		/// together, so that the two always match.
		/// </summary>
		private void setShapeNmaeAndGraphicButtonImage(string shapeName, Image buttonImage)
		{
			this.labelShapeName.Text = shapeName;
			this.graphicsBtn.BackgroundImage = buttonImage;
		}

		/// <summary>
		/// Unlike the list-view handlers, the graphic-button handlers add no shape. They set the
		/// draw type and menu category and open graphicsPanel, so the shape is drawn later with the
		/// mouse.
		/// </summary>
		private void btnGraphicCircle_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.Circle;
			this._panelRightMouseClickType = 0;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("圆", Properties.Resources.形状按钮_圆);
		}

		private void btnGraphicEllipse_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.Ellipse;
			this._panelRightMouseClickType = 0;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("椭圆", Properties.Resources.形状按钮_椭圆);
		}

		private void btnGraphicRectangle_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.Retangle;
			this._panelRightMouseClickType = 0;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("矩形", Properties.Resources.形状按钮_矩形);
		}

		private void btnGraphicSquare_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.Square;
			this._panelRightMouseClickType = 0;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("正方形", Properties.Resources.形状按钮_正方形);
		}

		private void btnGraphicTriangle_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			// This button selects IsoscelesTriangle, while list-view case 10 uses GeoTriangle for
			// its triangle entry.
			this._imageType = DrawType.IsoscelesTriangle;
			this._panelRightMouseClickType = 0;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("任意三角形", Properties.Resources.形状按钮_三角形);
		}

		private void btnGraphicEquilateralTriangle_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.EquilateralTriangle;
			this._panelRightMouseClickType = 0;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("正三角形", Properties.Resources.形状按钮_正三角形);
		}

		private void btnGraphicRightTriangle_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.RightAngleTriangle;
			this._panelRightMouseClickType = 0;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("直角三角形", Properties.Resources.形状按钮_直角三角);
		}

		/// <summary>
		/// The arrow and curve handlers hide the fill-color button and force pen-color mode. They
		/// set penColorOrFillColor to true and shade btnPenColor the same grey as btnPenColor_Click
		/// does, so a following btnColor_Click changes the line color. Unlike btnPenColor_Click,
		/// they do not re-show the width controls or re-highlight the selected swatch.
		/// </summary>
		private void btnGraphicSingleArrow_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.SingleArrow;
			this._panelRightMouseClickType = 1;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("单箭头", Properties.Resources.形状按钮_单箭头);
			this.btnFillColor.Visible = false;
			this.penColorOrFillColor = true;
			this.btnPenColor.BackColor = Color.FromArgb(205, 205, 205);
		}

		private void btnGraphicDoubleArrow_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.DoubleArrow;
			this._panelRightMouseClickType = 1;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("双箭头", Properties.Resources.形状按钮_双箭头);
			this.btnFillColor.Visible = false;
			this.penColorOrFillColor = true;
			this.btnPenColor.BackColor = Color.FromArgb(205, 205, 205);
		}

		private void btnGraphicCurve_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.SinCurve;
			this._panelRightMouseClickType = 1;
			this.graphicsPanel.Visible = true;
			this.setShapeNmaeAndGraphicButtonImage("曲线", Properties.Resources.形状按钮_曲线);
			this.btnFillColor.Visible = false;
			this.penColorOrFillColor = true;
			this.btnPenColor.BackColor = Color.FromArgb(205, 205, 205);
		}

		/// <summary>
		/// Copies the slider value into both width fields, _penWidth as a float and pathWidth as an
		/// int, so shape and path drawing read the same width. It then repaints the preview dot.
		/// </summary>
		private void trackBarPenWidth_Scroll(object sender, System.EventArgs e)
		{
			this._penWidth = (float)this.trackBarPenWidth.Value;
			this.pathWidth = this.trackBarPenWidth.Value;
			this.lablePenWidth.Text = this.trackBarPenWidth.Value.ToString();
			this.picboxPenWidth.Refresh();
		}

		/// <summary>
		/// Draws the width preview: a 30-pixel grey ring at (1,1), whose center is at (16,16),
		/// filled in the middle with a dot in _penColor whose diameter is the slider value. For a
		/// value of 10 the dot is the box (11,11,10,10), centered on 16. For a value of 7, integer
		/// division gives 16-3=13, so the dot spans 13 to 20 and sits half a pixel off center.
		/// </summary>
		private void picboxPenWidth_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.DrawEllipse(new Pen(Color.LightGray, 1f), new Rectangle(1, 1, 30, 30));
			g.FillEllipse(new SolidBrush(this._penColor), new Rectangle(16 - this.trackBarPenWidth.Value / 2, 16 - this.trackBarPenWidth.Value / 2, this.trackBarPenWidth.Value, this.trackBarPenWidth.Value));
		}

		/// <summary>
		/// Switches the palette to pen mode. It shows the width slider, label and preview that fill
		/// mode hides, and then re-highlights whichever swatch was last picked for the pen.
		/// </summary>
		private void btnPenColor_Click(object sender, System.EventArgs e)
		{
			this.penColorOrFillColor = true;
			this.btnPenColor.BackColor = Color.FromArgb(205, 205, 205);
			this.btnFillColor.BackColor = Color.White;
			this.picboxPenWidth.Visible = true;
			this.trackBarPenWidth.Visible = true;
			this.lablePenWidth.Visible = true;
			this.initBtnColorSeletedBoder();
		}

		/// <summary>
		/// Switches the palette to fill mode and hides the width controls, since width has no
		/// meaning for a fill. The highlight then moves to the last fill swatch, if one was picked.
		/// </summary>
		private void btnFillColor_Click(object sender, System.EventArgs e)
		{
			this.penColorOrFillColor = false;
			this.btnPenColor.BackColor = Color.White;
			this.btnFillColor.BackColor = Color.FromArgb(205, 205, 205);
			this.picboxPenWidth.Visible = false;
			this.trackBarPenWidth.Visible = false;
			this.lablePenWidth.Visible = false;
			this.initBtnColorSeletedBoder();
		}

		/// <summary>
		/// Gives every swatch in btnColors the 1-pixel light grey border, which clears any 4-pixel
		/// blue selection mark. With an empty array it does nothing.
		/// </summary>
		private void resetBtnColors()
		{
			for (int i = 0; i < btnColors.Length; i++)
			{
				this.btnColors[i].FlatAppearance.BorderSize = 1;
				this.btnColors[i].FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
			}
		}

		/// <summary>
		/// Repaints the selection mark for the current mode. The swatches are cleared first, and
		/// then only the button remembered for that mode (btnPenColorSelected or
		/// btnFillColorSelected) gets the blue border. If nothing was picked yet in that mode, no
		/// swatch is marked.
		/// </summary>
		private void initBtnColorSeletedBoder()
		{
			this.resetBtnColors();
			if (this.penColorOrFillColor && this.btnPenColorSelected != null)
			{
				this.btnPenColorSelected.FlatAppearance.BorderSize = 4;
				this.btnPenColorSelected.FlatAppearance.BorderColor = Color.Blue;
			}
			else
			{
				// This is reached when pen mode has no remembered swatch as well as in fill mode.
				// The penColorOrFillColor check keeps the pen case from marking a fill swatch.
				if (!this.penColorOrFillColor && this.btnFillColorSelected != null)
				{
					this.btnFillColorSelected.FlatAppearance.BorderSize = 4;
					this.btnFillColorSelected.FlatAppearance.BorderColor = Color.Blue;
				}
			}
		}

		/// <summary>
		/// Applies a swatch's BackColor according to the mode flag. In pen mode it sets both
		/// pathColor and _penColor; in fill mode it sets _fillColor. It also remembers the button
		/// per mode, so that initBtnColorSeletedBoder can restore the mark when the mode is
		/// toggled.
		/// </summary>
		private void btnColor_Click(object sender, System.EventArgs e)
		{
			this.resetBtnColors();
			var btn = (Button)sender;
			if (this.penColorOrFillColor)
			{
				this.pathColor = btn.BackColor;
				this._penColor = btn.BackColor;
				this.btnPenColorSelected = btn;
			}
			else
			{
				this._fillColor = btn.BackColor;
				this.btnFillColorSelected = btn;
			}
			btn.FlatAppearance.BorderSize = 4;
			btn.FlatAppearance.BorderColor = Color.Blue;
			// Refreshing the preview lets the dot take the new pen color. In fill mode the dot is
			// unchanged but still repainted.
			this.picboxPenWidth.Refresh();
		}

		/// <summary>
		/// The canvas selection is cleared before the dialog opens, so selection marks are not part
		/// of the image that SavePicToLesson writes.
		/// </summary>
		private void btnPrintScreen_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.canvas.ClearSelection();
			this.imageSaveFileDialog();
		}

		/// <summary>
		/// Asks the user for a target file and hands the chosen path to SavePicToLesson. If the
		/// user cancels, nothing is saved.
		/// </summary>
		private void imageSaveFileDialog()
		{
			string pSaveFileName = string.Empty;
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "图像文件(JPeg, Gif, Bmp, etc.)|*.jpg;*.jpeg;*.bmp;*.tif; *.tiff; *.png|JPeg 图像文件(*.jpg;*.jpeg)|*.jpg;*.jpeg |BMP图像文件(*.bmp)|*.bmp|Tiff图像文件(*.tif;*.tiff)|*.tif;*.tiff|Png图像文件(*.png)|*.png";
			// The default name ends in a 14-digit local timestamp running from year to second, so
			// saves made in different seconds get different suggested names.
			saveFileDialog.FileName = "互动画板截图" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg";
			// FilterIndex is 1-based, so 2 selects the second filter entry, the JPeg one. This
			// matches the .jpg extension of the default name.
			saveFileDialog.FilterIndex = 2;
			saveFileDialog.RestoreDirectory = true;
			DialogResult dialogResult = saveFileDialog.ShowDialog();
			if (dialogResult == System.Windows.Forms.DialogResult.OK)
			{
				pSaveFileName = saveFileDialog.FileName.ToString();
				this.SavePicToLesson(pSaveFileName);
			}
		}

		private void btnInsertTextBox_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The points (950,400) to (985,480) are the same as list-view cases 0 and 1.
		/// </summary>
		private void btnMathToolLineSegment_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.Line;
			this._panelRightMouseClickType = 1;
			Point mouseDown = new Point(950, 400);
			Point mouseUp = new Point(985, 480);
			this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
		}

		/// <summary>
		/// Adds a Line over the larger box (850,400) to (985,535), the same box the arrow buttons
		/// use, rather than the box of btnMathToolLineSegment_Click.
		/// </summary>
		private void btnMathToolGeometryLineSegment_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.Line;
			this._panelRightMouseClickType = 1;
			Point mouseDown = new Point(850, 400);
			Point mouseUp = new Point(985, 535);
			this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
		}

		private void btnMathToolSingleArrow_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.SingleArrow;
			this._panelRightMouseClickType = 1;
			Point mouseDown = new Point(850, 400);
			Point mouseUp = new Point(985, 535);
			this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
		}

		private void btnMathToolDoubleArrow_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.DoubleArrow;
			this._panelRightMouseClickType = 1;
			Point mouseDown = new Point(850, 400);
			Point mouseUp = new Point(985, 535);
			this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
		}

		/// <summary>
		/// The ellipse box is 200 wide and 135 tall. The square handler below uses a 135 by 135
		/// box.
		/// </summary>
		private void btnMathToolEllipse_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.Ellipse;
			this._panelRightMouseClickType = 0;
			Point mouseDown = new Point(850, 400);
			Point mouseUp = new Point(1050, 535);
			this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
		}

		private void btnMathToolSquare_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.Square;
			this._panelRightMouseClickType = 0;
			Point mouseDown = new Point(850, 400);
			Point mouseUp = new Point(985, 535);
			this.addCenterShape(this._imageType, mouseDown, mouseUp, 1);
		}

		/// <summary>
		/// The paper-style handlers share one pattern. They reset the board, set a resource image
		/// as the pictureBox1 background, and switch to path drawing through enterDrawPathMode. The
		/// reset runs first, so the new background is not cleared afterwards.
		/// </summary>
		private void btnEnglishToolEnglishBook_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.resetPictureBox1BackgroundColorAndImage();
			this.pictureBox1.BackgroundImage = Properties.Resources.英语本;
			this.enterDrawPathMode();
		}

		private void btnChineseToolMatts_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.resetPictureBox1BackgroundColorAndImage();
			this.pictureBox1.BackgroundImage = Properties.Resources.田字格本;
			this.enterDrawPathMode();
		}

		private void btnChineseToolGrid_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.resetPictureBox1BackgroundColorAndImage();
			this.pictureBox1.BackgroundImage = Properties.Resources.米字格;
			this.enterDrawPathMode();
		}

		private void btnChineseToolComposition_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.resetPictureBox1BackgroundColorAndImage();
			this.pictureBox1.BackgroundImage = Properties.Resources.作文本;
			this.enterDrawPathMode();
		}

		private void btnChineseToolPinyin_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.resetPictureBox1BackgroundColorAndImage();
			this.pictureBox1.BackgroundImage = Properties.Resources.拼音本;
			this.enterDrawPathMode();
		}

		private void btnChineseToolNotebook_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.resetPictureBox1BackgroundColorAndImage();
			this.pictureBox1.BackgroundImage = Properties.Resources.笔记本;
			this.enterDrawPathMode();
		}

		private void btnChineseToolNewWordBook_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.resetPictureBox1BackgroundColorAndImage();
			this.pictureBox1.BackgroundImage = Properties.Resources.生字本;
			this.enterDrawPathMode();
		}

		private void btnChineseToolMinusculeManuscripts_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.resetPictureBox1BackgroundColorAndImage();
			this.pictureBox1.BackgroundImage = Properties.Resources.小楷本;
			this.enterDrawPathMode();
		}

		private void btnClosePanelSubjectTool_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.panelSubjectTool.Visible = false;
		}

		private void btnClosePanelTool_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.panelTool.Visible = false;
		}

		private void btnCloseGraphicPanel_Click(object sender, System.EventArgs e)
		{
			this.buttonChangePrepare();
			this.graphicsPanel.Visible = false;
		}

		/// <summary>
		/// Resizes and arms the eraser from the slider value v. The cursor image is scaled to 2v by
		/// 2v, and v is passed for both CreateCursor coordinate arguments. eraserWidth is set to
		/// 2v, so v=10 gives a 20-pixel cursor and a 20-pixel eraser. Moving the slider also
		/// switches the board into erase mode, not just the size.
		/// </summary>
		private void trackBarEraserSize_Scroll(object sender, System.EventArgs e)
		{
			this.labelEraserSize.Text = this.trackBarEraserSize.Value.ToString();
			var bitMap = Properties.Resources.互动题板_橡皮擦.shrinkTo(new Size(trackBarEraserSize.Value * 2, trackBarEraserSize.Value * 2), false);
			this.eraserCursor = UserCursor.CreateCursor(bitMap, trackBarEraserSize.Value, trackBarEraserSize.Value);

			this.eraserWidth = this.trackBarEraserSize.Value * 2;
			this.enterCatchMode = false;
			pictureBox1.Cursor = this.eraserCursor;
			// Pending points are cleared and the type is set to Path, so the next drag starts a
			// new stroke with no points carried over from before.
			this._pts.Clear();
			this._imageType = DrawType.Path;
			this.eraserColor = Color.Transparent;
			this.isEraser = true;
		}

		/// <summary>
		/// Removes the shape the edit menu was opened for, then clears the mouse-down reference so
		/// later handlers do not act on a shape that is gone.
		/// </summary>
		private void btnRightMouseClickDelete_Click(object sender, EventArgs e)
		{
			this.canvas.Shapes.Remove(this.RightMouseClickShape);
			shapeOnMouseDown = null;
			this.panelRightMouseClick.Visible = false;
			pictureBox1.Refresh();
		}

		/// <summary>
		/// Applies the clicked color to the shape the context menu was opened for.
		/// selectShapePenColorOrFillColor was set when the pointer entered the line-color button
		/// (true) or the fill-color button (false), so the same swatch panel serves both. The Tools
		/// object is changed in place, and the refresh repaints the shape with it.
		/// </summary>
		private void btnRightMouseClickColor_Click(object sender, EventArgs e)
		{
			var colorButton = (Button)sender;
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				if (this.selectShapePenColorOrFillColor)
				{
					tools.penColor = colorButton.BackColor;
				}
				else
				{
					tools.fillColor = colorButton.BackColor;
				}
				pictureBox1.Refresh();
			}
		}

		/// <summary>
		/// Hides all three submenus, so that opening one closes any other that was still showing.
		/// </summary>
		private void RightClickButtonsPrepare()
		{
			this.panelRightMouseClickColor.Visible = false;
			this.panelRightMouseClickPenWidth.Visible = false;
			this.panelRightMouseClickPenStyle.Visible = false;
		}

		/// <summary>
		/// Places the color submenu next to the line-color button. PointToScreen turns the button's
		/// right edge, less 2 pixels of overlap, into screen coordinates. If the submenu would pass
		/// the form's width, it is moved to the left of the context menu at the same height. The
		/// pen-color target is then recorded for btnRightMouseClickColor_Click.
		/// </summary>
		private void btnRightMouseClickLineColor_MouseEnter(object sender, EventArgs e)
		{
			this.RightClickButtonsPrepare();
			this.panelRightMouseClickColor.Location = this.panelRightMouseClick.PointToScreen(new Point(this.btnRightMouseClickLineColor.Right - 2, this.btnRightMouseClickLineColor.Top));
			if (this.panelRightMouseClickColor.Right>this.Width)
			{
				this.panelRightMouseClickColor.Location = new Point(this.panelRightMouseClick.Location.X - this.panelRightMouseClickColor.Width, this.panelRightMouseClickColor.Location.Y);
			}
			this.panelRightMouseClickColor.Visible = true;
			this.selectShapePenColorOrFillColor = true;
		}

		private void btnRightMouseClickLineColor_MouseLeave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Entering and leaving the submenu panel itself shows or hides it, so it stays open while
		/// the pointer is over it and closes once the pointer leaves.
		/// </summary>
		private void panelRightMouseClickColor_MouseEnter(object sender, EventArgs e)
		{
			this.panelRightMouseClickColor.Visible = true;
		}

		private void panelRightMouseClickColor_MouseLeave(object sender, EventArgs e)
		{
			this.panelRightMouseClickColor.Visible = false;
		}

		/// <summary>
		/// Same placement as the line-color handler, but keyed to the fill button and recording
		/// fill as the target for the swatches.
		/// </summary>
		private void btnRightMouseClickFillColor_MouseEnter(object sender, EventArgs e)
		{
			this.RightClickButtonsPrepare();
			this.panelRightMouseClickColor.Location = this.panelRightMouseClick.PointToScreen(new Point(this.btnRightMouseClickFillColor.Right - 2,this.btnRightMouseClickFillColor.Top));
			if (this.panelRightMouseClickColor.Right > this.Width)
			{
				this.panelRightMouseClickColor.Location = new Point(this.panelRightMouseClick.Location.X - this.panelRightMouseClickColor.Width, this.panelRightMouseClickColor.Location.Y);
			}
			this.panelRightMouseClickColor.Visible = true;
			this.selectShapePenColorOrFillColor = false;
		}

		private void panelRightMouseClickPenWidth_MouseEnter(object sender, EventArgs e)
		{
			this.panelRightMouseClickPenWidth.Visible = true;
		}

		private void panelRightMouseClickPenWidth_MouseLeave(object sender, EventArgs e)
		{
			this.panelRightMouseClickPenWidth.Visible = false;
		}

		/// <summary>
		/// The five width buttons set penWidth to their number plus one, from 2 up to 6. Each does
		/// nothing if no shape is tied to the menu.
		/// </summary>
		private void btnSelectShapePenWidth1_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.penWidth = 2;
				pictureBox1.Refresh();
			}
		}

		private void btnSelectShapePenWidth2_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.penWidth = 3;
				pictureBox1.Refresh();
			}
		}

		private void btnSelectShapePenWidth3_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.penWidth = 4;
				pictureBox1.Refresh();
			}
		}

		private void btnSelectShapePenWidth4_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.penWidth = 5;
				pictureBox1.Refresh();
			}
		}

		private void btnSelectShapePenWidth5_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.penWidth = 6;
				pictureBox1.Refresh();
			}
		}

		/// <summary>
		/// Places the width submenu beside its button, with the same 2-pixel overlap and the same
		/// flip to the left of the context menu when it would pass the form's width.
		/// </summary>
		private void btnRightMouseClickLineWidth_MouseEnter(object sender, EventArgs e)
		{
			this.RightClickButtonsPrepare();
			this.panelRightMouseClickPenWidth.Location = this.panelRightMouseClick.PointToScreen(new Point(this.btnRightMouseClickLineWidth.Right - 2, this.btnRightMouseClickLineWidth.Top));
			if (this.panelRightMouseClickPenWidth.Right > this.Width)
			{
				this.panelRightMouseClickPenWidth.Location = new Point(this.panelRightMouseClick.Location.X - this.panelRightMouseClickPenWidth.Width, this.panelRightMouseClickPenWidth.Location.Y);
			}
			this.panelRightMouseClickPenWidth.Visible = true;
		}

		private void panelRightMouseClickPenStyle_MouseEnter(object sender, EventArgs e)
		{
			this.panelRightMouseClickPenStyle.Visible = true;
		}

		private void panelRightMouseClickPenStyle_MouseLeave(object sender, EventArgs e)
		{
			this.panelRightMouseClickPenStyle.Visible = false;
		}

		/// <summary>
		/// The four style buttons store codes 0 to 3 in penStyle. The drawing code that reads the
		/// Tools object decides how each code is rendered.
		/// </summary>
		private void btnSelectShapePenLine_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.penStyle = 0;
				pictureBox1.Refresh();
			}
		}

		private void btnSelectShapePenDotDash_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.penStyle = 1;
				pictureBox1.Refresh();
			}
		}

		private void btnSelectShapePenDash_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.penStyle = 2;
				pictureBox1.Refresh();
			}
		}

		private void btnSelectShapePenLongDotDash_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.penStyle = 3;
				pictureBox1.Refresh();
			}
		}

		/// <summary>
		/// Places the style submenu the same way as the color and width submenus.
		/// </summary>
		private void btnRightMouseClickLineStyle_MouseEnter(object sender, EventArgs e)
		{
			this.RightClickButtonsPrepare();
			this.panelRightMouseClickPenStyle.Location = this.panelRightMouseClick.PointToScreen(new Point(this.btnRightMouseClickLineStyle.Right - 2, this.btnRightMouseClickLineStyle.Top));
			if (this.panelRightMouseClickPenStyle.Right > this.Width)
			{
				this.panelRightMouseClickPenStyle.Location = new Point(this.panelRightMouseClick.Location.X - this.panelRightMouseClickPenStyle.Width, this.panelRightMouseClickPenStyle.Location.Y);
			}
			this.panelRightMouseClickPenStyle.Visible = true;
		}

		/// <summary>
		/// Flips the shape's isDragClone flag, and the button image shows the new state: 右键_05 when
		/// it is off and 右键_07 when it is on. With no target shape, nothing changes.
		/// </summary>
		private void btnRightMouseClickDragClone_Click(object sender, EventArgs e)
		{
			if (this.RightMouseClickShape != null)
			{
				Tools tools = (Tools)this.RightMouseClickShape.UserData;
				tools.isDragClone = !tools.isDragClone;
				if (!tools.isDragClone)
				{
					this.btnRightMouseClickDragClone.BackgroundImage = Properties.Resources.右键_05;
				}else
				{
					this.btnRightMouseClickDragClone.BackgroundImage = Properties.Resources.右键_07;
				}
				this.pictureBox1.Refresh();
			}
		}

		private void btnDrawingBoardColorClose_Click(object sender, EventArgs e)
		{
			this.buttonChangePrepare();
			this.panelDrawingBoardColor.Visible = false;
		}
		/// <summary>
		/// The button's own BackColor becomes the board color. Since the reset runs first, it
		/// cannot overwrite that color.
		/// </summary>
		private void btnDrawingBoardColorAll_Click(object sender, EventArgs e)
		{
			this.buttonChangePrepare();
			this.resetPictureBox1BackgroundColorAndImage();
			Button btn = (Button)sender;
			this.pictureBox1.BackColor = btn.BackColor;
		}

		/// <summary>
		/// Centers the board-color panel using ShapeTools.getCenterRect on the panel's current
		/// bounds. The result is truncated to whole pixels before the panel is shown.
		/// </summary>
		private void btnDrawingBoardColor_Click(object sender, EventArgs e)
		{
			this.buttonChangePrepare();
			var rec = Helper.ShapeTools.getCenterRect(this.panelDrawingBoardColor.Bounds);
			this.panelDrawingBoardColor.Location = new Point((int)rec.X, (int)rec.Y);
			this.panelDrawingBoardColor.Visible = true;
		}

		/// <summary>
		/// Each click creates a new ProtractorUserCtrl at the top-left of pictureBox1, and gives it
		/// the shared canvas and this form as Owner. This lets it work with the shapes drawn on the
		/// board.
		/// </summary>
		private void btnProtractor_Click(object sender, EventArgs e)
		{
			this.buttonChangePrepare();
			this._imageType = DrawType.Protractor;
			this.protractorUserCtrl = new ProtractorUserCtrl();
			this.protractorUserCtrl.Location = new Point(0,0);
			this.protractorUserCtrl.canvas = this.canvas;
			this.pictureBox1.Controls.Add(this.protractorUserCtrl);
			this.protractorUserCtrl.Owner = this;
		}

		/// <summary>
		/// Returns the number of Image shapes at the front of canvas.Shapes, stopping at the first
		/// shape of another type. For [Image, Image, Line, Image] it returns 2. For an empty list
		/// it returns 0, and when every shape is an Image it returns Count.
		/// </summary>
		private int getInsertImageIndex()
		{
			int index = 0;
			for (; index < this.canvas.Shapes.Count; index++)
			{
				if(this.canvas.Shapes[index].imageType!=DrawType.Image)
				{
					break;
				}
			}
			return index;
		}

		/// <summary>
		/// Returns the SHA-1 of the file's bytes as 40 lowercase hex characters. BitConverter gives
		/// pairs such as "0A-FF"; the dashes are removed and the text lowered, giving "0aff".
		/// FileMode.Open throws if the file does not exist.
		/// </summary>
		private string GetHash(string path)
		{
			SHA1 sha = SHA1.Create();
			FileStream fileStream = new FileStream(path, FileMode.Open);
			byte[] hash = sha.ComputeHash(fileStream);
			fileStream.Close();
			return BitConverter.ToString(hash).Replace("-", "").ToLower();
		}
	}
}
