/*
 * A WPF dialog that lists ten template slots backed by PNG files in Configuration.TemplatesPath
 * and lets the user apply, delete or save a blackboard template. Before showing it, the owner
 * assigns blackBoardForm and calls setWindowStatus; for saving it also calls beyondMaxTemplate or
 * saveTemplate. Window_Loaded then shows the buttons that fit that mode. Clicking a slot records
 * it in _selectedTemplateInfoView, and in the save modes previews a clone of _tempImage in that
 * slot, which btnSave_Click later writes to the slot's file. Hovering over a filled slot shows an
 * enlarged preview beside the pointer, and the blackboard's own buttons stay hidden while the
 * window is open.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using eBagShare;

namespace eBag.BlackBoard
{
    /// <summary>
    /// MyTemplatesWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MyTemplatesWindow : Window
    {
        /// <summary>
        /// Number of slots. The list is filled with exactly this many items, and
        /// refreshTemplateInfoListImages and cleanSelection index Items[0] to
        /// Items[templatesMaxCount - 1] on that basis.
        /// </summary>
        public const int templatesMaxCount = 10;
        public BlackBoardForm blackBoardForm;
        /// <summary>
        /// Slot last chosen by a click or by saveTemplate. It is null until then and again after a
        /// delete. Delete, apply and save act only when it is set.
        /// </summary>
        private TemplateInfo _selectedTemplateInfoView;
        /// <summary>
        /// Image waiting to be saved, supplied by beyondMaxTemplate or saveTemplate. Slots get
        /// clones of it, so a slot's preview and the image that is saved are separate objects.
        /// </summary>
        private System.Drawing.Image _tempImage;
        /// <summary>
        /// Name of the template whose enlarged preview is loaded now. It lets mouse moves over the
        /// same slot skip reloading the file.
        /// </summary>
        private string _templateDetailName = "";
        /// <summary>
        /// Set only through setWindowStatus. Window_Loaded treats every value other than 0 and 1 as
        /// mode 2, while btnSave_Click acts only on 1 and 2.
        /// </summary>
        private int _windowstatus;//0:我的模板，1：超范围保存 2：保存模板

        public MyTemplatesWindow()
        {
            InitializeComponent();
            title.MouseMove += new System.Windows.Input.MouseEventHandler(title_MouseMove);
            // Runs after InitializeComponent because it needs MyTemplatesContainer. It also runs
            // before any status is set, so the slots are built the same way in every mode.
            LoadTemplateInfoList();
            MyTemplatesContainer.PreviewMouseUp += new System.Windows.Input.MouseButtonEventHandler(MyTemplatesContainer_PreviewMouseUp);
            // Hooked on the whole window, not the list, so every pointer move outside a filled
            // slot hides the preview.
            this.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(MyTemplatesWindow_PreviewMouseMove);
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 鼠标左键按下窗口可以拖拽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void title_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // DragMove requires the left button to be down; the check and the catch keep other
                // cases from escaping the handler.
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
        }

        private void MyTemplatesWindow_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Hidden first and shown again only when the pointer lies inside a filled slot's
                // template area, so each other move leaves it hidden.
                imageTemplateDetail.Visibility = System.Windows.Visibility.Collapsed;
                // Maps the element under the pointer to its ListBoxItem; the result is null when
                // the pointer is not over any item.
                ListBoxItem ContainerFromElement = ItemsControl.ContainerFromElement(MyTemplatesContainer, e.OriginalSource as DependencyObject) as ListBoxItem;
                if (ContainerFromElement != null)
                {
                    TemplateInfo item = ContainerFromElement.Content as TemplateInfo;
                    if (item != null && (item as TemplateInfo).getHasTemplate())
                    {
                        Point point = e.GetPosition(item);
                        // The position is taken relative to the slot, so only the slot's template
                        // area counts, not its margin.
                        if (item.getPointInTemplate(new System.Drawing.PointF((float)point.X, (float)point.Y)))
                        {
                            bool updateImage;
                            if (_templateDetailName == item.getTemplateName())
                            {
                                updateImage = false;
                            }
                            else
                            {
                                updateImage = true;
                                _templateDetailName = item.getTemplateName();
                            }
                            string path = Configuration.TemplatesPath + "/" + _templateDetailName + ".png";
                            if (updateImage)
                            {
                                Console.WriteLine(_templateDetailName);
                                this.imageTemplateDetail.Source = eBag.Helper.FileHelper.CreateImageSourceThumbnia(eBag.Helper.FileHelper.FromFileStream(path), 378, 237); 
                            }
                            Point MouseAt = e.GetPosition(this);
                            // Substring(2) drops the two-character name prefix and leaves the slot
                            // number, for example 7 from the seventh slot, and 7 % 5 is 2. The
                            // first branch is tested first. It puts the preview to the right for
                            // slots 1, 2, 6 and 7, and for any slot while the pointer is in the
                            // left half of the window. At exactly half the width, slots 3 and 8
                            // match neither branch and keep their previous margin.
                            if (Convert.ToInt32(_templateDetailName.Substring(2)) % 5 == 1 || Convert.ToInt32(_templateDetailName.Substring(2)) % 5 == 2 || MouseAt.X < (this.Width / 2))
                            {
                                // Offsetting by the slot's width keeps the preview from covering
                                // the hovered slot; the top margin is fixed at 80.
                                imageTemplateDetail.Margin = new Thickness(MouseAt.X + item.ActualWidth, 80, 0, 0);
                            }
                            else if (Convert.ToInt32(_templateDetailName.Substring(2)) % 5 == 4 || Convert.ToInt32(_templateDetailName.Substring(2)) % 5 == 0 || MouseAt.X > (this.Width / 2))
                            {
                                imageTemplateDetail.Margin = new Thickness(MouseAt.X - imageTemplateDetail.Width - item.ActualWidth, 80, 0, 0);
                            }
                            imageTemplateDetail.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
        }

        /// <summary>
        /// 鼠标点击模板项
        /// </summary>
        private void MyTemplatesContainer_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                object item = ItemsControl.ContainerFromElement(MyTemplatesContainer, e.OriginalSource as DependencyObject);
                if (item is System.Windows.Controls.ListBoxItem)
                {
                    // Reads the list's first selected item rather than the clicked container, and
                    // tests the click point relative to that item.
                    TemplateInfo selectedItemData = (MyTemplatesContainer.SelectedItems[0] as TemplateInfo);
                    if (selectedItemData != null)
                    {
                        Point clickAt = e.GetPosition(selectedItemData);
                        if (selectedItemData.getPointInTemplate(new System.Drawing.PointF((float)clickAt.X, (float)clickAt.Y)))
                        {
                            Console.WriteLine(selectedItemData.getTemplateName());
                            if (_windowstatus == 0)//我的模板
                            {
                                // In mode 0 a click on an empty slot changes nothing, because only
                                // saved templates can be applied or deleted.
                                if (selectedItemData.getHasTemplate())
                                {
                                    setButtonEnableStyle(true);
                                    _selectedTemplateInfoView = selectedItemData;
                                    cleanSelection();
                                    selectedItemData.setSelectedState(true);
                                    selectedItemData.setSelectedImage(true);
                                }
                            }
                            else//超过范围保存、保存模板
                            {
                                setButtonEnableStyle(true);
                                // In the save modes any slot can be chosen. Reloading every slot
                                // from disk first removes a preview clone placed by an earlier
                                // click. Only then is the new clone shown in the clicked slot.
                                refreshTemplateInfoListImages();
                                _selectedTemplateInfoView = selectedItemData;
                                cleanSelection();
                                selectedItemData.setSelectedState(true);
                                selectedItemData.setSelectedImage(true);
                                // Needs _tempImage to have been set through beyondMaxTemplate or
                                // saveTemplate. Otherwise the exception is caught and logged
                                // below.
                                selectedItemData.setTemplateImage((System.Drawing.Image)_tempImage.Clone());
                            }
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                AppEn.Log("click item ex:" + ee);
            }
        }

        /// <summary>
        /// 获取所有模板
        /// </summary>
        private void LoadTemplateInfoList()
        {
            // Slot i gets the name 模板(i+1), so names run from 模板1 to 模板10 and match the PNG file
            // names that are looked up, saved and deleted.
            for (int i = 0; i < templatesMaxCount; i++)
            {
                TemplateInfo use = new TemplateInfo();
                use.setTemplateName("模板" + (i + 1));
                if (System.IO.File.Exists(Configuration.TemplatesPath + "/模板" + (i + 1) + ".png"))
                {
                    use.setTemplateImage(Configuration.TemplatesPath + "/模板" + (i + 1) + ".png");
                    use.setHasTemplate(true);
                }
                use.Margin = new Thickness(12, 12, 12, 12);
                MyTemplatesContainer.Items.Add(use);
            }
        }

        /// <summary>
        /// Resets each slot's image to what is on disk, or clears it when no file exists; the
        /// has-template flag is left unchanged.
        /// </summary>
        private void refreshTemplateInfoListImages()
        {
            for (int i = 0; i < templatesMaxCount; i++)
            {
                TemplateInfo use = MyTemplatesContainer.Items[i] as TemplateInfo;
                if (System.IO.File.Exists(Configuration.TemplatesPath + "/模板" + (i + 1) + ".png"))
                {
                    use.setTemplateImage(Configuration.TemplatesPath + "/模板" + (i + 1) + ".png");
                }
                else
                {
                    use.deleteTemplateImage();
                }
            }
        }

        /// <summary>
        /// Clears the highlight on every slot but leaves _selectedTemplateInfoView as it is;
        /// callers set or null it themselves.
        /// </summary>
        private void cleanSelection()
        {
            for (int i = 0; i < templatesMaxCount; i++)
            {
                TemplateInfo use = (MyTemplatesContainer.Items[i] as TemplateInfo);
                use.setSelectedState(false);
                use.setSelectedImage(false);
            }
        }

        /// <summary>
        /// The three buttons always share one style and foreground; each style name must exist as a
        /// resource.
        /// </summary>
        private void setButtonEnableStyle(bool isEnable)
        {
            if (isEnable)
            {
                btnSave.Style = (Style)this.FindResource("BtnTemplateEnable");
                btnDelete.Style = (Style)this.FindResource("BtnTemplateEnable");
                btnApply.Style = (Style)this.FindResource("BtnTemplateEnable");
                setBtnForegroundColor(true);
            }
            else
            {
                btnSave.Style = (Style)this.FindResource("BtnTemplateDisable");
                btnDelete.Style = (Style)this.FindResource("BtnTemplateDisable");
                btnApply.Style = (Style)this.FindResource("BtnTemplateDisable");
                setBtnForegroundColor(false);
            }
        }

        private void setBtnForegroundColor(bool isSelectedTemplate)
        {
            SolidColorBrush MyColor;
            if (isSelectedTemplate)
            {
                // Blue for enabled buttons, grey for disabled ones.
                MyColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 39, 131, 254));

            }
            else
            {
                MyColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 99, 99, 99));
            }
            btnSave.Foreground = MyColor;
            btnDelete.Foreground = MyColor;
            btnApply.Foreground = MyColor;
        }

        /// <summary>
        /// 超过最大保存范围
        /// </summary>
        /// <param name="image"></param>
        public void beyondMaxTemplate(System.Drawing.Image image)
        {
            // Only stores the image. No slot is preselected, so Save does nothing until the user
            // clicks a slot.
            _tempImage = image;
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="picIndex"></param>
        /// <param name="image"></param>
        public void saveTemplate(int picIndex, System.Drawing.Image image)
        {
            // picIndex is 1-based and must lie between 1 and templatesMaxCount. For example, 3
            // selects Items[2], named 模板3, and its preview shows a clone while _tempImage keeps
            // the original for saving.
            cleanSelection();
            _selectedTemplateInfoView = (MyTemplatesContainer.Items[picIndex - 1] as TemplateInfo);
            _selectedTemplateInfoView.setSelectedState(true);
            _selectedTemplateInfoView.setSelectedImage(true);
            _tempImage = image;
            _selectedTemplateInfoView.setTemplateImage((System.Drawing.Image)_tempImage.Clone());
        }

        /// <summary>
        /// 设置窗口使用状态
        /// </summary>
        /// <param name="statusValue"></param>
        public void setWindowStatus(int statusValue)
        {
            _windowstatus = statusValue;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // blackBoardForm must be assigned before the window loads, and Window_Closed shows the
            // buttons again.
            blackBoardForm.setBlackBoardFormBtnInvisible();
            if (_windowstatus == 0)
            {
                setButtonEnableStyle(false);
                btnDelete.Visibility = System.Windows.Visibility.Visible;
                btnApply.Visibility = System.Windows.Visibility.Visible;
                btnSave.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (_windowstatus == 1)//超范围保存
            {
                // Buttons start disabled because no slot is chosen yet; textTip is shown only in
                // this mode.
                setButtonEnableStyle(false);
                btnDelete.Visibility = System.Windows.Visibility.Hidden;
                btnApply.Visibility = System.Windows.Visibility.Hidden;
                btnSave.Visibility = System.Windows.Visibility.Visible;
                this.textTip.Visibility = Visibility.Visible;
            }
            else//保存模板
            {
                // Enabled at once because saveTemplate has already preselected a slot.
                setButtonEnableStyle(true);
                btnDelete.Visibility = System.Windows.Visibility.Hidden;
                btnApply.Visibility = System.Windows.Visibility.Hidden;
                btnSave.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// 显示黑板顶部的扩充按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            blackBoardForm.setBlackBoardFormBtnVisible();
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_selectedTemplateInfoView != null)
            {
                // The slot is cleared on screen, the blackboard is told, and then the PNG is
                // removed. Finally the selection is reset so later Delete or Apply clicks do
                // nothing until a new slot is picked.
                _selectedTemplateInfoView.deleteTemplateImage();
                _selectedTemplateInfoView.setHasTemplate(false);
                blackBoardForm.deleteTemplate(_selectedTemplateInfoView.getTemplateName());
                System.IO.File.Delete(Configuration.TemplatesPath + "/" + _selectedTemplateInfoView.getTemplateName() + ".png");
                cleanSelection();
                _selectedTemplateInfoView = null;
                setButtonEnableStyle(false);
            }
        }

        /// <summary>
        /// 应用操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            if (_selectedTemplateInfoView != null)
            {
                // Passes only the slot name; the blackboard form loads the template itself.
                blackBoardForm.applyTemplate(_selectedTemplateInfoView.getTemplateName());
                this.Close();
            }
        }

        /// <summary>
        /// 保存操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // In mode 0 Save is hidden and this handler does nothing. In modes 1 and 2 _tempImage
            // is written as PNG over the chosen slot's file, replacing any template already saved
            // there.
            if (_windowstatus == 1)//超过范围保存
            {
                if (_selectedTemplateInfoView != null)
                {
                    string fileName = _selectedTemplateInfoView.getTemplateName();
                    _tempImage.Save(Configuration.TemplatesPath + "/" + fileName + ".png", System.Drawing.Imaging.ImageFormat.Png);
                    this.Close();
                }
            }
            else if (_windowstatus == 2 && _selectedTemplateInfoView != null)//保存模板
            {
                if (_selectedTemplateInfoView != null && _tempImage != null)
                {
                    string fileName = _selectedTemplateInfoView.getTemplateName();
                    _tempImage.Save(Configuration.TemplatesPath + "/" + fileName + ".png", System.Drawing.Imaging.ImageFormat.Png);
                    this.Close();
                }
            }
        }
    }
}
