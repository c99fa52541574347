/*
 * Dialog listing template slots for the blackboard; depending on the TemplateWindowState passed
 * in, it either saves the current board into a chosen slot or opens or deletes a slot. Slot n is
 * backed by 模板n.png (thumbnail or background image) and 模板n.dat (grid layout through
 * TemplatesFile) under Configuration.TemplatesPath. The TemplateData children of templates are
 * collected in order. Position plus one serves as the file number, and _selected holds the chosen
 * slot's TemplateNum, so each slot's TemplateNum must equal its position plus one. Clicking
 * toggles a single selection that enables the action buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using eBagShare;

namespace eBag.BlackBoard
{
    /// <summary>
    /// TemplatesWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TemplatesWindow : Window
    {
        public enum TemplateWindowState
        {
            Open,
            Save
        }

        /// <summary>
        /// -1 means nothing is selected; otherwise this is the 1-based TemplateNum of the chosen
        /// slot.
        /// </summary>
        private TemplateWindowState _state;
        private BlackboardWindow _blackboard;
        private int _selected = -1;
        /// <summary>
        /// Index i of this list maps to files numbered i+1.
        /// </summary>
        private readonly List<TemplateData> _templateDatasList = new List<TemplateData>();

        public TemplatesWindow(BlackboardWindow blackboard, TemplateWindowState state)
        {
            InitializeComponent();
            _blackboard = blackboard;
            _state = state;

            foreach (var child in templates.Children)
            {
                if (child is TemplateData templateData)
                {
                    _templateDatasList.Add(templateData);
                }
            }

            LoadTemplates();

            // Open mode shows apply and delete. Save mode shows save and hides delete with Hidden,
            // which keeps its space in the layout.
            if (state == TemplateWindowState.Open)
            {
                btnApply.Visibility = Visibility.Visible;
                btnSave.Visibility = Visibility.Collapsed;
                btnDelete.Visibility = Visibility.Visible;
            }
            else
            {
                btnSave.Visibility = Visibility.Visible;
                btnApply.Visibility = Visibility.Collapsed;
                btnDelete.Visibility = Visibility.Hidden;
            }

            // The buttons stay disabled until a slot is picked.
            SetButtonEnableStyle(false);

            AutoResize();
        }

        private void Title_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // Exceptions from DragMove are logged instead of escaping the mouse handler.
                    DragMove();
                }
            }
            catch (Exception error)
            {
                AppEn.Log(error);
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            if (_state == TemplateWindowState.Save)
            {
                // Closing a save-mode dialog makes the blackboard's saveAsTemplate element
                // visible.
                _blackboard.saveAsTemplate.Visibility = Visibility.Visible;
            }

            this.Close();
        }

        private void TemplateData_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender is TemplateData templateData)
            {
                // Only slots with an image show the enlarged thumbnail.
                if (!String.IsNullOrEmpty(templateData.ImageSourcePath))
                {
                    templateThumbnail.Source = templateData.ImageSource;
                    templateThumbnail.Stretch = Stretch.Uniform;
                    double widthMargin = 0;
                    double heightMargin = 0;
                    // Column (n-1)%5 picks the left margin and row (n-1)/5 picks the top. For
                    // TemplateNum 7, column 1 gives 360 and row 1 gives 120. TemplateNum 0 gives
                    // -1 % 5 = -1, which matches no case, so left is 0, and -1/5 = 0, so top is
                    // 70. Rows past the second keep top 0.
                    switch ((templateData.TemplateNum - 1) % 5)
                    {
                        case 0:
                            widthMargin = 195;
                            break;
                        case 1:
                            widthMargin = 360;
                            break;
                        case 2:
                            widthMargin = 522;
                            break;
                        case 3:
                            widthMargin = 162;
                            break;
                        case 4:
                            widthMargin = 327;
                            break;
                    }

                    switch ((templateData.TemplateNum - 1) / 5)
                    {
                        case 0:
                            heightMargin = 70;
                            break;
                        case 1:
                            heightMargin = 120;
                            break;
                    }

                    templateThumbnailGrid.Margin = new Thickness(widthMargin, heightMargin, 0, 0);
                    templateThumbnailGrid.Visibility = Visibility.Visible;
                }
            }
        }

        private void TemplateData_MouseLeave(object sender, MouseEventArgs e)
        {
            templateThumbnailGrid.Visibility = Visibility.Hidden;
        }

        private void TemplateData_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (sender is TemplateData templateData)
            {
                // In Open mode an empty slot can't be selected; in Save mode any slot can be the
                // target.
                if (!String.IsNullOrEmpty(templateData.ImageSourcePath)
                    || _state == TemplateWindowState.Save)
                {
                    // The toggle runs first, so clicking the selected slot deselects it. When a
                    // slot turns on, CleanSelection still sees the previous _selected and clears
                    // that other slot before _selected moves here.
                    templateData.IsSelected = !templateData.IsSelected;
                    if (templateData.IsSelected)
                    {
                        CleanSelection();
                        _selected = templateData.TemplateNum;
                        SetButtonEnableStyle(true);
                    }
                    else
                    {
                        _selected = -1;
                        SetButtonEnableStyle(false);
                    }
                }
                else
                {
                    // Clicking an empty slot in Open mode drops any existing selection.
                    CleanSelection();
                    SetButtonEnableStyle(false);
                }
            }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            DeleteTemplate();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            SaveTemplate();
        }

        private void Open_Click(object sender, RoutedEventArgs e)
        {
            // The dialog closes after applying, whether or not loading succeeded.
            OpenTemplate();
            Close();
        }

        /// <summary>
        /// Scales the window uniformly to fit a box 900/1920 of the work-area width by 450/1080 of
        /// its height, using the tighter axis, then centres it on the work-area size. With a
        /// 1920x1040 work area and a 900x450 window, the box is 900 by 433.3. Its ratio of 2.08
        /// exceeds 2, so height governs: the scale is 0.963 and the window becomes 866.7 by 433.3.
        /// </summary>
        private void AutoResize()
        {
            var widthRadio = SystemParameters.WorkArea.Size.Width * 900 / 1920;
            var heightRadio = SystemParameters.WorkArea.Size.Height * 450 / 1080;
            double resize;
            if (widthRadio / heightRadio > 
                this.Width / this.Height)
            {
                resize = heightRadio / this.Height;
            }
            else
            {
                resize = widthRadio / this.Width;
            }
            this.Height *= resize;
            this.Width *= resize;
            this.Left = (SystemParameters.WorkArea.Size.Width - this.Width) / 2;
            this.Top = (SystemParameters.WorkArea.Size.Height - this.Height) / 2;
        }

        /// <summary>
        /// Refreshes every slot from disk. An existing png sets the slot's path; otherwise the
        /// empty string resets it to the solid fill. The ImageSourcePath setter does the repaint.
        /// </summary>
        private void LoadTemplates()
        {
            for (var index = 0; index < _templateDatasList.Count; index++)
            {
                if (File.Exists(Configuration.TemplatesPath + "\\模板" + (index + 1) + ".png"))
                {
                    _templateDatasList[index].ImageSourcePath = Configuration.TemplatesPath + "\\模板" + (index + 1) + ".png";
                }
                else
                {
                    _templateDatasList[index].ImageSourcePath = string.Empty;
                }
            }
        }

        /// <summary>
        /// Only an in-range _selected is cleared. A value of -1 or 0 leaves everything untouched,
        /// including _selected.
        /// </summary>
        private void CleanSelection()
        {
            if (_selected > 0 && _selected <= _templateDatasList.Count)
            {
                _templateDatasList[_selected - 1].IsSelected = false;
                _selected = -1;
            }
        }

        /// <summary>
        /// Switches all three button styles together, then SetBtnForegroundColor applies the
        /// matching colour and IsEnabled.
        /// </summary>
        private void SetButtonEnableStyle(bool isEnable)
        {
            if (isEnable)
            {
                btnSave.Style = (Style) FindResource("BtnTemplateEnable");
                btnDelete.Style = (Style)FindResource("BtnTemplateEnable");
                btnApply.Style = (Style)FindResource("BtnTemplateEnable");
                SetBtnForegroundColor(true);
            }
            else
            {
                btnSave.Style = (Style)FindResource("BtnTemplateDisable");
                btnDelete.Style = (Style)FindResource("BtnTemplateDisable");
                btnApply.Style = (Style)FindResource("BtnTemplateDisable");
                SetBtnForegroundColor(false);
            }
        }

        private void SetBtnForegroundColor(bool isSelectedTemplate)
        {
            SolidColorBrush brush;
            if (isSelectedTemplate)
            {
                brush = new SolidColorBrush(Color.FromArgb(255, 39, 131, 254));
            }
            else
            {
                brush = new SolidColorBrush(Color.FromArgb(255, 99, 99, 99));
            }

            // These are local values, so they take precedence over setters in the styles applied
            // just before.
            btnSave.Foreground = brush;
            btnDelete.Foreground = brush;
            btnApply.Foreground = brush;
            btnSave.IsEnabled = isSelectedTemplate;
            btnDelete.IsEnabled = isSelectedTemplate;
            btnApply.IsEnabled = isSelectedTemplate;
        }


        #region Template Operation

        /// <summary>
        /// Captures the board into the selected slot. It asks before overwriting a slot that
        /// already has an image, writes the bitmap as png, refreshes the thumbnails, then replaces
        /// the .dat layout. Answering No returns inside the try, so the finally block still clears
        /// the selection and calls Show. A null bitmap skips the png but still writes the layout.
        /// Errors are logged, and the dialog is shown again either way.
        /// </summary>
        private void SaveTemplate()
        {
            if (_selected > 0 && _selected <= _templateDatasList.Count)
            {
                try
                {
                    if (!String.IsNullOrEmpty(_templateDatasList[_selected - 1].ImageSourcePath)
                        && MessageBox.Show("是否要覆盖保存？","",MessageBoxButton.YesNo) == 
                        MessageBoxResult.No)
                    {
                        return;
                    }

                    this.Hide();

                    var bitmap = _blackboard.GetTemplateBitmap();
                    if (!Directory.Exists(Configuration.TemplatesPath))
                    {
                        Directory.CreateDirectory(Configuration.TemplatesPath);
                    }

                    var path = Configuration.TemplatesPath + "\\模板" + _selected;
                    if (bitmap != null)
                    {
                        // Overwriting a png that a slot currently shows works because GetImage
                        // holds no handle on the file.
                        bitmap.Save(path + ".png", System.Drawing.Imaging.ImageFormat.Png);
                    }

                    // Reloading picks up the new png so the slot shows it and Open and Delete see
                    // it as filled.
                    LoadTemplates();
                    var grids = _blackboard.GetTemplateData();
                    // SaveGrids keeps an existing layout, so the old one of an overwritten slot
                    // goes first.
                    File.Delete(path + ".dat");
                    TemplatesFile.SaveGrids(path + ".dat", grids);
                }
                catch (Exception error)
                {
                    AppEn.Log("Save wpf blackboard template failed " + error);
                }
                finally
                {
                    CleanSelection();
                    Show();
                }
            }
        }

        /// <summary>
        /// Prefers the layout file. With a .dat, the saved grids go to the blackboard and its
        /// template background becomes transparent. With only a png, the board is cleaned and the
        /// slot's already loaded image becomes the background. A slot with neither file changes
        /// nothing.
        /// </summary>
        private void OpenTemplate()
        {
            if (_selected > 0 && _selected <= _templateDatasList.Count)
            {
                try
                {
                    var path = Configuration.TemplatesPath + "\\模板" + _selected;
                    if (File.Exists(path + ".dat"))
                    {
                        List<Grid> grids = TemplatesFile.GetGrids(path + ".dat");
                        _blackboard.SetTemplateData(grids);
                        _blackboard.SetTemplateBackgroundBrush(new SolidColorBrush(Colors.Transparent));
                    }
                    else if (File.Exists(path + ".png"))
                    {
                        var imageBrush = new ImageBrush()
                        {
                            ImageSource = _templateDatasList[_selected - 1].ImageSource,
                            Stretch = Stretch.Uniform
                        };

                        _blackboard.CleanBlackboard();
                        _blackboard.SetTemplateBackgroundBrush(imageBrush);
                    }
                }
                catch (Exception error)
                {
                    AppEn.Log("Load wpf blackboard template failed " + error);
                }
                finally
                {
                    CleanSelection();
                }
            }
        }

        /// <summary>
        /// Only a slot showing an image can be deleted, and only after Yes is answered. A layout
        /// template loses its .dat. An image-only template first has its image brush passed to the
        /// blackboard's CleanTemplateWhileDeleting. The slot is then reset and its png removed.
        /// </summary>
        private void DeleteTemplate()
        {
            if (_selected > 0 && _selected <= _templateDatasList.Count)
            {
                try
                {
                    if (!String.IsNullOrEmpty(_templateDatasList[_selected - 1].ImageSourcePath))
                    {
                        var path = Configuration.TemplatesPath + "\\模板" + _selected;
                        if (MessageBox.Show("是否要删除模板？", "", MessageBoxButton.YesNo) ==
                            MessageBoxResult.No)
                        {
                            return;
                        }

                        if (File.Exists(path + ".png"))
                        {
                            if (File.Exists(path + ".dat"))
                            {
                                File.Delete(path + ".dat");
                            }
                            else
                            {
                                var imageBrush = new ImageBrush()
                                {
                                    ImageSource = _templateDatasList[_selected - 1].ImageSource,
                                    Stretch = Stretch.Uniform
                                };

                                _blackboard.CleanTemplateWhileDeleting(imageBrush);
                            }

                            // Clearing the path swaps the slot to the solid brush before the file
                            // goes away. GetImage left no handle open, so the delete can proceed.
                            _templateDatasList[_selected - 1].ImageSourcePath = string.Empty;
                            File.Delete(path + ".png");
                        }

                        LoadTemplates();
                    }

                }
                catch (Exception error)
                {
                    AppEn.Log("Delete wpf blackboard template failed " + error);
                }
                finally
                {
                    CleanSelection();
                }
            }
        }

        #endregion
    }
}
