/*
 * Loads a subject's catalog tree and paged materials from a web service, shows the catalogs as a
 * two-level menu beside a material list, and caches a selected material image on disk before
 * handing its local and server paths to the owning board. InitData sends a signed catalog request
 * on a background thread, and HttpGet returns the response to the UI thread through BeginInvoke.
 * InitCatalogs builds the menu and requests the first parent's materials, which UpdatePageMaterial
 * shows in the list. Owner and SetCacheDir must be set before responses or selections arrive,
 * since both are used without checks.
 */
using eBagShare;
using HZH_Controls;
using HZH_Controls.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using eBag;
using eBag.Helper;
namespace eBag.GeometricDrawing
{
    public class SubjectPage : UserControl
    {
        /// <summary>
        /// Signature used to pass the response text from the background request back onto the UI
        /// thread.
        /// </summary>
        public delegate void MaterialDelegateMeth(string msg);

        private System.ComponentModel.IContainer components = null;
        private UCMenu ucMenu1;
        private UCListView ucListView1;
        private Button closebtn;
        private Label label1;
        private TextBox subjectTitle;

        /// <summary>
        /// 父窗体实例
        /// </summary>
        public GeometricBoard Owner { get; set; }

        /// <summary>
        /// Cache root set by SetCacheDir; images are saved as
        /// subjectPath\parent_id\material_id.png.
        /// </summary>
        private string subjectPath;

        private string m_subject_id = "0";

        /// <summary>
        /// Menu entries built from the catalog response; InitData clears it before each load.
        /// </summary>
        private List<MenuItemEntity> lstMenu = new List<MenuItemEntity>();

        /// <summary>
        /// Catalog request parameters, reused across InitData calls; they are cleared first because
        /// Dictionary.Add throws on a key that already exists.
        /// </summary>
        private Dictionary<string, string> param = new Dictionary<string, string>();

        /// <summary>
        /// Id of the catalog whose materials were last requested; clicking the same menu entry
        /// again sends no new request.
        /// </summary>
        private string m_parent_id = "";

        /// <summary>
        /// 隐藏子学科窗口
        /// </summary>
        private bool m_hide = false;

        public SubjectPage()
        {
            InitializeComponent();

            // 窗体位于主窗口 垂直居中
            int x = 100;
            // Centres the panel vertically on the primary screen using its design height, e.g.
            // screen 1080 and height 674 give y = 203.
            int y = (Screen.PrimaryScreen.Bounds.Height - Height) / 2;
            Location = new System.Drawing.Point(x, y);

            ucListView1.SelectedItemEvent += UcListView1_SelectedItemEvent;

            // Makes sure the material folder exists before any image is saved.
            if (!Directory.Exists(Configuration.MaterialPath))
            {
                Directory.CreateDirectory(Configuration.MaterialPath);
            }
        }

        /// <summary>
        /// Known subject ids get a fixed title; any other id uses the given name with "学科" removed,
        /// so the default empty name gives an empty title.
        /// </summary>
        void SetSubjectTitle(string subject_id, string name)
        {
            switch (subject_id)
            {
                case "1":
                    subjectTitle.Text = "语文";
                    break;
                case "2":
                    subjectTitle.Text = "数学";
                    break;
                case "3":
                    subjectTitle.Text = "英语";
                    break;
                case "4":
                    subjectTitle.Text = "物理";
                    break;
                case "6":
                    subjectTitle.Text = "生物";
                    break;
                case "8":
                    subjectTitle.Text = "历史";
                    break;
                case "9":
                    subjectTitle.Text = "地理";
                    break;
                default:
                    subjectTitle.Text = name.Replace("学科", "");
                    break;
            }
        }

        /// <summary>
        /// 进入窗口初始化数据
        /// </summary>
        /// <param name="subject_id"></param>
        public void InitData(string subject_id, string subjectName = "")
        {
            param.Clear();
            lstMenu.Clear();
            m_hide = false;

            SetSubjectTitle(subject_id, subjectName);
            m_subject_id = subject_id;

            param.Add("F_subject_id", subject_id);
            param.Add("F_accesstoken", "YOUR_ACCESS_TOKEN");
            param.Add("F_parent_id", "0");
            // The signature covers only the three parameters added above, so any parameter added
            // after this line would not be signed.
            string signValue = RequestSign.ReqSign(param);

            // Type 1 makes HttpGet route the response to InitCatalogs.
            Task.Run(() =>
            {
                HttpGet(RequestSign.AllCatalogsUrl, RequestSign.getParamStr(param, signValue), 1);
            });
        }

        void InitCatalogs(string reponse)
        {
            AppEn.Log("InitCatalogs  " + reponse);
            // Parses in two steps: the envelope's F_catalog is read as a loose object, written
            // back to JSON, then deserialized as a FolderCatalog list.
            var list = JsonConvert.DeserializeObject<List<FolderCatalog>>(JsonConvert.DeserializeAnonymousType(reponse, new { F_result = 0, F_message = string.Empty, F_catalog = new object() }).F_catalog.ToString());
            // An empty catalog marks the child window hidden and asks the owner to remove this
            // page.
            if (list.Count == 0)
            {
                m_hide = true;

                Owner.RemoveSubject();
                return;
            }

            InitCatalogTree(list);

            ucMenu1.MenuStyle = MenuStyle.Child;
            ucMenu1.DataSource = lstMenu;
            ucMenu1.SelectedItem += UcMenu1_SelectedItem;

            // 默认显示第一个父节点下素材
            var material = lstMenu[0].DataSource as FolderCatalog;
            GetPageMaterial(material.F_material_id, m_subject_id);
        }

        private void UcMenu1_SelectedItem(object sender, EventArgs e)
        {
            // Both parent and child menu entries carry a MenuItemEntity whose DataSource is the
            // FolderCatalog set in InitCatalogTree.
            var material = ((sender as IMenuItem).DataSource as MenuItemEntity).DataSource as FolderCatalog;
            if (!m_parent_id.Equals(material.F_material_id))
            {
                m_parent_id = material.F_material_id;
                GetPageMaterial(material.F_material_id, m_subject_id);
            }
        }

        /// <summary>
        /// Always asks for page 1 with 16 items, and records parent_id so the initial load and menu
        /// clicks share the same duplicate check.
        /// </summary>
        void GetPageMaterial(string parent_id, string subject_id)
        {
            m_parent_id = parent_id;
            Dictionary<string, string> paramMaterial = new Dictionary<string, string>();
            paramMaterial.Add("F_subject_id", subject_id);
            paramMaterial.Add("F_accesstoken", "YOUR_ACCESS_TOKEN");
            paramMaterial.Add("F_parent_id", parent_id);
            paramMaterial.Add("F_page", "1");
            paramMaterial.Add("F_perpage_count", "16");
            string signValue = RequestSign.ReqSign(paramMaterial);

            Task.Run(() =>
            {
                HttpGet(RequestSign.pageMaterialUrl, RequestSign.getParamStr(paramMaterial, signValue), 2);
            });
        }

        void UpdatePageMaterial(string response)
        {
            var respData = JsonConvert.DeserializeAnonymousType(response, new { F_result = 0, F_message = string.Empty, F_page_count = 0, F_page_size = 0, F_data = new object() });
            var data = JsonConvert.DeserializeObject<List<Object>>(respData.F_data.ToString());
            // The pager gets the total page count and the current parent and subject ids; PageSize
            // 16 matches F_perpage_count.
            var page = new UCPagerControl2(respData.F_page_count, m_parent_id, m_subject_id)
            {
                DataSource = data,
                PageSize = 16
            };
            ucListView1.Page = page;
        }

        private void UcListView1_SelectedItemEvent(object sender, EventArgs e)
        {
            var sel = sender as UCListViewItemMaterial;
            // The list allows multiple selection, so deselect events are ignored.
            if (!sel.IsSelected)
            {
                return;
            }
            var materialData = JsonConvert.DeserializeAnonymousType(sel.DataSource.ToString(), new MaterialData());
            // With cache C:\cache, parent 12 and material 34 this gives C:\cache\12\34.png and the
            // server path /material/12/34.png.
            string localpath = subjectPath + "\\" + materialData.F_parent_id + "\\" + materialData.F_material_id + ".png";
            string netPath = string.Format("/{0}/{1}/{2}", new object[] { "material", materialData.F_parent_id, materialData.F_material_id + ".png" });

            // Ids that resolve outside the cache root, such as ones containing ".." segments, stop
            // the selection after logging.
            if (!IsInsideCacheDir(localpath))
            {
                AppEn.Log("material path out of cache dir: " + localpath);
                return;
            }

            // 若对应folder不存在则创建表文本夹
            if (!Directory.Exists(subjectPath + "\\" + materialData.F_parent_id))
            {
                Directory.CreateDirectory(subjectPath + "\\" + materialData.F_parent_id);
            }

            // 保存图片到对应路径
            if (!File.Exists(localpath))
            {
                FileHelper.GetBitmap(materialData.F_material_uri).Save(localpath);
            }

            //调用父窗体SelectedMaterialItem函数 
            Owner.SelectedMaterialItem(localpath, netPath);
        }

        public void SetCacheDir(string mCacheDir)
        {
            subjectPath = mCacheDir;
        }

        private bool IsInsideCacheDir(string path)
        {
            // The trailing backslash keeps a sibling such as C:\cache2 from matching C:\cache; the
            // comparison ignores case.
            string basePath = Path.GetFullPath(subjectPath + "\\");
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds only two levels: children of children are not added, and every F_children must be
        /// non-null.
        /// </summary>
        private void InitCatalogTree(List<FolderCatalog> catalog)
        {
            foreach (var item in catalog)
            {
                var menu = new MenuItemEntity()
                {
                    Key = item.F_material_id,
                    Text = item.F_name,
                    DataSource = item
                };
                if (item.F_children.Count > 0)
                {
                    menu.Childrens = new List<MenuItemEntity>();
                    foreach (var child in item.F_children)
                    {
                        var c = new MenuItemEntity()
                        {
                            Key = child.F_material_id,
                            Text = child.F_name,
                            DataSource = child
                        };
                        menu.Childrens.Add(c);
                    }
                }
                lstMenu.Add(menu);
            }
        }

        /// <summary>
        /// Runs on a background thread as a blocking GET with a 3-second timeout. Controls may only
        /// be touched on the UI thread, so the result is posted with BeginInvoke: type 1 goes to
        /// InitCatalogs and any other type to UpdatePageMaterial. On any exception it logs the
        /// error and posts no callback, so the page stays as it was.
        /// </summary>
        public void HttpGet(string url, string param, int type)
        {
            try
            {
                // This setting is process-wide and allows TLS 1.2, 1.1 and 1.0.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;

                StringBuilder builder = new StringBuilder();
                builder.Append(url);
                builder.Append("?");
                builder.Append(param);

                AppEn.Log(url);

                HttpWebRequest hwr = (HttpWebRequest)WebRequest.Create(builder.ToString());
                hwr.Method = "GET";
                hwr.ContentType = "text/html;charset=UTF-8";
                hwr.Timeout = 3000;
                // A null proxy sends the request directly and skips proxy detection.
                hwr.Proxy = null;

                HttpWebResponse hwp = (HttpWebResponse)hwr.GetResponse();
                var stream = hwp.GetResponseStream();
                StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                var response = sr.ReadToEnd();

                sr.Close();
                stream.Close();

                if (type == 1)
                {
                    MaterialDelegateMeth md = new MaterialDelegateMeth(InitCatalogs);
                    this.BeginInvoke(md, new object[] { response });

                }
                else
                {
                    MaterialDelegateMeth md = new MaterialDelegateMeth(UpdatePageMaterial);
                    this.BeginInvoke(md, new object[] { response });
                }

            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
        }

        /// <summary>
        /// Closing is left to the owner, which removes this page.
        /// </summary>
        private void closebtn_Click(object sender, EventArgs e)
        {
            Owner.RemoveSubject();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the menu fills the left 231 px, a 2 px grey label at x 231 separates it
        /// from the list, and the title and close button sit on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubjectPage));
            this.closebtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.subjectTitle = new System.Windows.Forms.TextBox();
            this.ucListView1 = new HZH_Controls.Controls.UCListView();
            this.ucMenu1 = new HZH_Controls.Controls.UCMenu();
            this.SuspendLayout();
            // 
            // closebtn
            // 
            this.closebtn.BackColor = System.Drawing.Color.Transparent;
            this.closebtn.FlatAppearance.BorderSize = 0;
            this.closebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closebtn.Image = global::eBag.Properties.Resources.学科_关闭;
            this.closebtn.Location = new System.Drawing.Point(902, 12);
            this.closebtn.Name = "closebtn";
            this.closebtn.Size = new System.Drawing.Size(36, 36);
            this.closebtn.TabIndex = 2;
            this.closebtn.UseVisualStyleBackColor = false;
            this.closebtn.Click += new System.EventHandler(this.closebtn_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.label1.Location = new System.Drawing.Point(231, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(2, 562);
            this.label1.TabIndex = 3;
            // 
            // subjectTitle
            // 
            this.subjectTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.subjectTitle.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.subjectTitle.ForeColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.subjectTitle.Location = new System.Drawing.Point(425, 16);
            this.subjectTitle.Name = "subjectTitle";
            this.subjectTitle.Size = new System.Drawing.Size(100, 36);
            this.subjectTitle.TabIndex = 4;
            this.subjectTitle.Text = "数学";
            this.subjectTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ucListView1
            // 
            this.ucListView1.BackColor = System.Drawing.Color.White;
            this.ucListView1.DataSource = null;
            this.ucListView1.IsMultiple = true;
            this.ucListView1.ItemType = typeof(HZH_Controls.Controls.UCListViewItemMaterial);
            this.ucListView1.Location = new System.Drawing.Point(233, 50);
            this.ucListView1.Margin = new System.Windows.Forms.Padding(0);
            this.ucListView1.Name = "ucListView1";
            this.ucListView1.Page = null;
            this.ucListView1.SelectedSource = ((System.Collections.Generic.List<object>)(resources.GetObject("ucListView1.SelectedSource")));
            this.ucListView1.Size = new System.Drawing.Size(717, 622);
            this.ucListView1.TabIndex = 1;
            // 
            // ucMenu1
            // 
            this.ucMenu1.AutoScroll = true;
            this.ucMenu1.BackColor = System.Drawing.Color.White;
            this.ucMenu1.ChildrenItemStyles = null;
            this.ucMenu1.ChildrenItemType = typeof(HZH_Controls.Controls.UCMenuChildrenItem);
            this.ucMenu1.DataSource = null;
            this.ucMenu1.IsShowFirstItem = true;
            this.ucMenu1.Location = new System.Drawing.Point(0, 60);
            this.ucMenu1.MenuStyle = HZH_Controls.Controls.MenuStyle.Fill;
            this.ucMenu1.Name = "ucMenu1";
            this.ucMenu1.ParentItemStyles = null;
            this.ucMenu1.ParentItemType = typeof(HZH_Controls.Controls.UCMenuParentItem);
            this.ucMenu1.Size = new System.Drawing.Size(231, 553);
            this.ucMenu1.TabIndex = 0;
            // 
            // SubjectPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.subjectTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.closebtn);
            this.Controls.Add(this.ucListView1);
            this.Controls.Add(this.ucMenu1);
            this.Name = "SubjectPage";
            this.Size = new System.Drawing.Size(950, 674);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
