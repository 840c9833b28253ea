/*
 * Runs the configuration editor: a tree with three fixed roots (Modbus-TCP, Modbus-RTU on COM1,
 * DL/T645 on COM2) mirrors the NodesManager model, and the grid edits the selected node's
 * settings. Nodes are addressed by the NodeIndex that GetTreeNodeIndex builds from sibling index,
 * level and parent index, so the tree and the model must keep the same order. Grid edits reach the
 * model through ModifyNodes and clear FileSaved. Opening, dropping or uploading rebuilds the model
 * and the tree together from XML through XmlDocumentToTree and CreateNodes. Upload and download
 * run on background threads that touch controls only through Invoke with private delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Xml;
using System.Xml.Linq;

using System.Configuration;

using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using MG_S2BLL;
using MG_S2MOD;

namespace QUALETRO
{
    public partial class Form_Config : Form
    {
        /// <summary>
        /// The ItemsInfo last drawn by DataGridViewShowConfig. ShowItemRemark reads its remark list
        /// by grid row number, so it must always be the object the current rows were built from.
        /// </summary>
        ItemsInfo itemsinfo_temp = null;//配置信息
        NodesManager nodesManager = new NodesManager();
        string filePath = "";//默认文件路径
        /// <summary>
        /// Rebuilt on every DataGridViewShowConfig and keyed by grid row number. Only rows holding
        /// enum properties get an entry. Each entry maps the text shown in the combo box (the
        /// Description, or the member name when there is none) back to the enum member name, and
        /// that name is what gets written into the model.
        /// </summary>
        Dictionary<int, Dictionary<string, string>> EnumValue = null;//枚举型变量的英文-中文对应关系
                                                                     //connectIP
        string strIP = "";
        /// <summary>
        /// Backing flag for FileSaved. Assign the property rather than this field so the save
        /// button and menu item stay in step with it.
        /// </summary>
        bool IsFileSaved = false;
        /// <summary>
        /// Setting true disables the save toolbar button and menu item, and setting false enables
        /// them, so Save is clickable only while there are unsaved edits.
        /// </summary>
        private bool FileSaved
        {
            get
            {
                return IsFileSaved;
            }
            set
            {
                if(value)
                {
                    IsFileSaved = true;
                    toolStripButton2.Enabled = false;
                    保存文件ToolStripMenuItem.Enabled = false;
                }
                else
                {
                    IsFileSaved = false;
                    toolStripButton2.Enabled = true;
                    保存文件ToolStripMenuItem.Enabled = true;
                }
            }
        }
        /// <summary>
        /// The node last clicked or added. GetTreeNodeIndex falls back to it through GetHisNode
        /// when the tree has no selection, for example after the tree was cleared and rebuilt.
        /// </summary>
        TreeNode hisNode = null;
        /// <summary>
        /// Window returned by Form_Areas.CreateForm. Every change to slaves, commands or DL/T645
        /// tables calls ReFlashAreas on it.
        /// </summary>
        Form_Areas fa;
        public Form_Config()
        {
            Initialization();
        }
        /// <summary>
        /// The settings document read at start-up, kept so the language menu items can change its
        /// language element and save it back.
        /// </summary>
        XDocument docTemp;
        /// <summary>
        /// The order here matters. The language must be read and CurrentUICulture set before
        /// InitializeComponent, because the ComponentResourceManager in the designer code picks the
        /// resources that match the current UI culture. The delegates, the endpoint and the tree
        /// all depend on controls that InitializeComponent creates.
        /// </summary>
        public void Initialization()
        {
            // A Config.xml in the working directory takes precedence. Otherwise the copy embedded
            // in the assembly is used. The language menu items write Config.xml, so after the
            // first switch the file on disk is read instead.
            if (File.Exists("Config.xml"))
            {
                docTemp = XDocument.Load("Config.xml");
                GlobalClass.Language = docTemp.Root.Element("language").Value;
            }
            else
            {
                Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("QUALETRO.Global.Config.xml");
                docTemp = XDocument.Load(strm);
                GlobalClass.Language = docTemp.Root.Element("language").Value;
            }
             

            // Removes any controls already on the form before the designer code adds its own.
            this.Controls.Clear();

            // For example, a language value of "en" selects the en culture, so ApplyResources
            // loads the English texts and layout.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GlobalClass.Language);

            InitializeComponent();
            
            // Created before any handler that calls fa.ReFlashAreas can run.
            fa = Form_Areas.CreateForm();

            //添加委托
            toolStripStatu = new ToolStripStatuDelegate(SetStripStatu);
            // Worker threads cannot touch controls directly, so they pass these delegates to
            // Invoke to run the matching method on the UI thread.
            progressBarGet = new ProgressBarGetDelegate(GetProgressBarValue);
            progressBarAdd = new ProgressBarAddDelegate(AddProgressBarValue);
            progressBarSet = new ProgressBarSetDelegate(SetProgressBarValue);
            connectState = new ConnectStateDelegate(SetConnectState);
            //
            strIP = ConfigurationManager.AppSettings["IPaddress"];
            // int.Parse and IPAddress.Parse throw if the Port or IPaddress setting is missing or
            // malformed, and the form then fails to build. The endpoint can be replaced later
            // through the endpoint dialog.
            iPort = int.Parse(ConfigurationManager.AppSettings["Port"]);
            ipEndPoint = new IPEndPoint(IPAddress.Parse(strIP), iPort);

            // A new, untouched configuration counts as saved, which disables the save controls
            // until the first edit.
            FileSaved = true;
            /*创建树型视图列表*/
            TreeNode n1 = new TreeNode("Modbus-TCP Server");
            treeView_Nodes.Nodes.Add(n1);
            treeView_Nodes.Nodes.Add("Modbus-RTU(COM1)");
            treeView_Nodes.Nodes.Add("DL/T645(COM2)");
            treeView_Nodes.ShowRootLines = true;
            treeView_Nodes.SelectedNode = n1;
            hisNode = n1;
            // The selection and hisNode are set before the first GetTreeNodeIndex call below,
            // which needs a selected node.
            SetToolsItemsState(n1);
            /*创建树型视图完成*/

            /*创建数据显示表格*/
            if (GlobalClass.Language == "zh")
            {
                dataGridView_Config.Columns.Add("message", "项目");
                dataGridView_Config.Columns.Add("value", "值");
            }
            else
            {
                dataGridView_Config.Columns.Add("message", "Item");
                dataGridView_Config.Columns.Add("value", "Value");
            }
            // The label column is never editable. Only column 1 can be edited, depending on each
            // row's itemEnable flag.
            dataGridView_Config.Columns[0].ReadOnly = true;
            //设置排序状态
            dataGridView_Config.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_Config.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            //显示modbus-TCP信息
            DataGridViewShowConfig(nodesManager.ShowNodes(GetTreeNodeIndex()));

            /*创建数据显示表格完成*/
        }
        //树视图鼠标单击函数
        private void treeView_Nodes_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeView_Nodes.SelectedNode = e.Node;
            hisNode = e.Node;
            SetToolsItemsState(e.Node);

            //右键菜单
            ItemsInfo item = nodesManager.ShowNodes(GetTreeNodeIndex());
            if (e.Button == MouseButtons.Right)
            {
                if (e.Node.Level == 0)
                {
                    if (e.Node.Index == 1)
                    {
                        // The COM1 root gets a menu only in master mode, because slaves exist only
                        // then. If the spec is not a Modbus_RTU_Spec, the handler returns before
                        // the grid is redrawn.
                        Modbus_RTU_Spec spec = item.spec as Modbus_RTU_Spec;
                        if (spec == null) return;
                        if (spec.Serial1_Mode == Serial1_Mode_Type.Modbus_RTU_MasterMode主站模式)
                        {
                            ContextMenuStrip m_mouse = new ContextMenuStrip();
                            if (GlobalClass.Language == "zh")
                            {
                                ToolStripMenuItem one = new ToolStripMenuItem("添加串口1从站");
                                m_mouse.Items.Add(one);
                                one.Click += OnAddNode_MouseClick;

                                ToolStripMenuItem two = new ToolStripMenuItem("删除串口1所有从站");
                                m_mouse.Items.Add(two);
                                two.Click += OnDelAllNodes_MouseClick;
                            }
                            else
                            {
                                ToolStripMenuItem one = new ToolStripMenuItem("Add a slave to  serial port 1");
                                m_mouse.Items.Add(one);
                                one.Click += OnAddNode_MouseClick;

                                ToolStripMenuItem two = new ToolStripMenuItem("Delete all slaves of the serial port 1");
                                m_mouse.Items.Add(two);
                                two.Click += OnDelAllNodes_MouseClick;
                            }
                            // Show does not block, so the grid refresh at the end of the handler
                            // runs while the menu is still open.
                            m_mouse.Show(treeView_Nodes, e.X, e.Y);
                        }
                    }
                    if (e.Node.Index == 2)
                    {
                        if (GlobalClass.Language == "zh")
                        {
                            ContextMenuStrip m_mouse = new ContextMenuStrip();
                            ToolStripMenuItem one = new ToolStripMenuItem("添加串口2从站");
                            m_mouse.Items.Add(one);
                            one.Click += OnAddNode_MouseClick;

                            ToolStripMenuItem two = new ToolStripMenuItem("删除串口2所有从站");
                            m_mouse.Items.Add(two);
                            two.Click += OnDelAllNodes_MouseClick;

                            m_mouse.Show(treeView_Nodes, e.X, e.Y);
                        }
                        else
                        {
                            ContextMenuStrip m_mouse = new ContextMenuStrip();
                            ToolStripMenuItem one = new ToolStripMenuItem("Add a slave to  serial port 2");
                            m_mouse.Items.Add(one);
                            one.Click += OnAddNode_MouseClick;

                            ToolStripMenuItem two = new ToolStripMenuItem("Delete all slaves of the serial port 2");
                            m_mouse.Items.Add(two);
                            two.Click += OnDelAllNodes_MouseClick;

                            m_mouse.Show(treeView_Nodes, e.X, e.Y);
                        }
                    }
                }
                else if (e.Node.Level == 1)
                {
                    if (e.Node.Parent.Index == 1)
                    {
                        if (GlobalClass.Language == "zh")
                        {
                            ContextMenuStrip m_mouse = new ContextMenuStrip();
                            ToolStripMenuItem one = new ToolStripMenuItem("添加从站命令");
                            m_mouse.Items.Add(one);
                            one.Click += OnAddNode_MouseClick;

                            ToolStripMenuItem two = new ToolStripMenuItem("删除该从站所有命令");
                            m_mouse.Items.Add(two);
                            two.Click += OnDelAllNodes_MouseClick;

                            ToolStripMenuItem three = new ToolStripMenuItem("删除该从站");
                            m_mouse.Items.Add(three);
                            three.Click += OnDelNode_MouseClick;

                            ToolStripMenuItem four = new ToolStripMenuItem("重命名");
                            m_mouse.Items.Add(four);
                            four.Click += OnRename;

                            m_mouse.Show(treeView_Nodes, e.X, e.Y);
                        }
                        else
                        {
                            ContextMenuStrip m_mouse = new ContextMenuStrip();
                            ToolStripMenuItem one = new ToolStripMenuItem("Add communication command");
                            m_mouse.Items.Add(one);
                            one.Click += OnAddNode_MouseClick;

                            ToolStripMenuItem two = new ToolStripMenuItem("Delete all communication command");
                            m_mouse.Items.Add(two);
                            two.Click += OnDelAllNodes_MouseClick;

                            ToolStripMenuItem three = new ToolStripMenuItem("Delete the slave");
                            m_mouse.Items.Add(three);
                            three.Click += OnDelNode_MouseClick;

                            ToolStripMenuItem four = new ToolStripMenuItem("Rename");
                            m_mouse.Items.Add(four);
                            four.Click += OnRename;

                            m_mouse.Show(treeView_Nodes, e.X, e.Y);
                        }


                    }
                    else if (e.Node.Parent.Index == 2)
                    {
                        if (GlobalClass.Language == "zh")
                        {
                            ContextMenuStrip m_mouse = new ContextMenuStrip();

                            ToolStripMenuItem one = new ToolStripMenuItem("删除该从站");
                            m_mouse.Items.Add(one);
                            one.Click += OnDelNode_MouseClick;

                            ToolStripMenuItem two = new ToolStripMenuItem("重命名");
                            m_mouse.Items.Add(two);
                            two.Click += OnRename;

                            m_mouse.Show(treeView_Nodes, e.X, e.Y);
                        }
                        else
                        {
                            ContextMenuStrip m_mouse = new ContextMenuStrip();

                            ToolStripMenuItem one = new ToolStripMenuItem("Delete the slave");
                            m_mouse.Items.Add(one);
                            one.Click += OnDelNode_MouseClick;

                            ToolStripMenuItem two = new ToolStripMenuItem("Rename");
                            m_mouse.Items.Add(two);
                            two.Click += OnRename;

                            m_mouse.Show(treeView_Nodes, e.X, e.Y);
                        }
                    }
                }
                else
                {
                    if (GlobalClass.Language == "zh")
                    {
                        ContextMenuStrip m_mouse = new ContextMenuStrip();
                        ToolStripMenuItem one = new ToolStripMenuItem("删除该命令");
                        m_mouse.Items.Add(one);
                        one.Click += OnDelNode_MouseClick;

                        ToolStripMenuItem two = new ToolStripMenuItem("重命名");
                        m_mouse.Items.Add(two);
                        two.Click += OnRename;

                        m_mouse.Show(treeView_Nodes, e.X, e.Y);
                    }
                    else
                    {
                        ContextMenuStrip m_mouse = new ContextMenuStrip();
                        ToolStripMenuItem one = new ToolStripMenuItem("Delete the slave");
                        m_mouse.Items.Add(one);
                        one.Click += OnDelNode_MouseClick;

                        ToolStripMenuItem two = new ToolStripMenuItem("Rename");
                        m_mouse.Items.Add(two);
                        two.Click += OnRename;

                        m_mouse.Show(treeView_Nodes, e.X, e.Y);
                    }
                }
            }
            DataGridViewShowConfig(item);
            ShowItemRemark(0);
        }
        //显示节点信息
        public void DataGridViewShowConfig(ItemsInfo iteminfo)
        {
            //清除表格
            dataGridView_Config.Rows.Clear();
            // A fresh map is created each time, because row numbers refer only to the node now
            // shown.
            EnumValue = new Dictionary<int, Dictionary<string, string>>();
            itemsinfo_temp = iteminfo;
            Type m_ProType = iteminfo.spec.GetType();
            //将信息显示到表格
            for (int i = 0; i < iteminfo.item.Count; i++)
            {
                DataGridViewRow m_row = new DataGridViewRow();
                DataGridViewTextBoxCell m_Item = new DataGridViewTextBoxCell();

                m_Item.Value = iteminfo.item[i];
                m_row.Cells.Add(m_Item);


                // Enum-typed properties are recognised by their base type's name and get a combo
                // box. Every other property becomes a plain text cell.
                if (m_ProType.GetProperties()[i].PropertyType.BaseType.Name == "Enum")
                {
                    DataGridViewComboBoxCell CmbCell = new DataGridViewComboBoxCell();
                    CmbCell.FlatStyle = FlatStyle.Popup;


                    Dictionary<string, string> dv_Temp = new Dictionary<string, string>();
                    // The public static fields of an enum type are its members, so this lists each
                    // selectable value in declaration order.
                    foreach (FieldInfo fi in m_ProType.GetProperties()[i].PropertyType.GetFields(BindingFlags.Static | BindingFlags.Public))
                    {

                        object[] description_Attribute = fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

                        if (description_Attribute.Length > 0)
                        {

                            CmbCell.Items.Add(((DescriptionAttribute)description_Attribute[0]).Description);
                            // The Description text is what the user sees. The member name is what
                            // the model stores. Two members with the same display text would make
                            // Add throw.
                            dv_Temp.Add(((DescriptionAttribute)description_Attribute[0]).Description, fi.Name);
                        }
                        else
                        {
                            CmbCell.Items.Add(fi.Name);
                            dv_Temp.Add(fi.Name, fi.Name);
                        }
                    }
                    EnumValue.Add(i, dv_Temp);
                    // Finds the enum member that matches the current value's name so its
                    // Description can be shown as the selected item. If the value has no member of
                    // that name, GetMember returns an empty array and the combo is left without a
                    // value.
                    var invalue = m_ProType.GetProperties()[i].GetValue(iteminfo.spec, null).GetType().GetMember(m_ProType.GetProperties()[i].GetValue(iteminfo.spec, null).ToString());

                    if (invalue != null && invalue.Length > 0)
                    {
                        object[] description_Attribute = invalue[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                        if (description_Attribute != null && description_Attribute.Length > 0)
                        {
                            CmbCell.Value = ((DescriptionAttribute)description_Attribute[0]).Description;
                        }
                        else
                        {
                            CmbCell.Value = m_ProType.GetProperties()[i].GetValue(iteminfo.spec, null).ToString();
                        }
                    }
                    m_row.Cells.Add(CmbCell);
                    dataGridView_Config.Rows.Add(m_row);
                    SetRowState(i, iteminfo.itemEnable[i]);
                }
                else
                {
                    DataGridViewTextBoxCell m_Value = new DataGridViewTextBoxCell();


                    // Non-enum values are shown through ToString and written back as text by
                    // CellValidating.
                    m_Value.Value = m_ProType.GetProperties()[i].GetValue(iteminfo.spec, null).ToString();
                    m_row.Cells.Add(m_Value);
                    dataGridView_Config.Rows.Add(m_row);
                    SetRowState(i, iteminfo.itemEnable[i]);
                }
            }
        }
        // 根据选中的节点设置工具条状态
        private void SetToolsItemsState(TreeNode tn)
        {
            if (tn.Level == 0)
            {
                toolStripButton5.Enabled = false;
                添加串口1从站命令ToolStripMenuItem.Enabled = false;
                重命名ToolStripMenuItem.Enabled = false;
                toolStripButton6.Enabled = false;
            }
            else if (tn.Level == 1)
            {
                toolStripButton5.Enabled = true;
                添加串口1从站命令ToolStripMenuItem.Enabled = true;
                重命名ToolStripMenuItem.Enabled = true;
                toolStripButton6.Enabled = true;
            }
            else
            {
                toolStripButton5.Enabled = false;
                添加串口1从站命令ToolStripMenuItem.Enabled = false;
                重命名ToolStripMenuItem.Enabled = true;
                toolStripButton6.Enabled = true;
            }
        }

        // 重命名
        private void OnRename(Object sender, EventArgs e)
        {
            Form_Rename fr = new Form_Rename(treeView_Nodes.SelectedNode.Text);
            if (fr.ShowDialog() == DialogResult.OK)
            {
                string newName = fr.strNewName;
                nodesManager.SetNickName(GetTreeNodeIndex(), newName);
                treeView_Nodes.SelectedNode.Text = newName;
                FileSaved = false;
            }
        }
        // 设置行的可读性
        private void SetRowState(int index, bool enable)
        {
            if (enable)
            {
                dataGridView_Config.Rows[index].Cells[1].ReadOnly = false;
                dataGridView_Config.Rows[index].Cells[0].Style.ForeColor = System.Drawing.Color.Black;
                dataGridView_Config.Rows[index].Cells[1].Style.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                dataGridView_Config.Rows[index].Cells[1].ReadOnly = true;
                dataGridView_Config.Rows[index].Cells[0].Style.ForeColor = System.Drawing.Color.Gray;
                dataGridView_Config.Rows[index].Cells[1].Style.ForeColor = System.Drawing.Color.Gray;
            }
        }

        //---右键菜单
        private void OnAddNode_MouseClick(Object sender, EventArgs e)
        {
            string AddNodename = nodesManager.AddChildNode(GetTreeNodeIndex());
            if (AddNodename == null)
            {
                if (GlobalClass.Language == "zh")
                    MessageBox.Show("添加从站失败。。");
                else
                    MessageBox.Show("Add slave failed...");
                return;
            }
            FileSaved = false;
            TreeNode n1 = new TreeNode(AddNodename);
            treeView_Nodes.SelectedNode.Nodes.Add(n1);
            treeView_Nodes.SelectedNode.Expand();
            fa.ReFlashAreas();
        }
        /// <summary>
        /// Clears the model's children of the selected node, then the tree's, keeping both lists
        /// equal.
        /// </summary>
        private void OnDelAllNodes_MouseClick(Object sender, EventArgs e)
        {
            FileSaved = false;
            nodesManager.DelAllNodes(GetTreeNodeIndex());
            treeView_Nodes.SelectedNode.Nodes.Clear();
            fa.ReFlashAreas();
        }
        /// <summary>
        /// The model is updated first because GetTreeNodeIndex needs the node while it is still in
        /// the tree.
        /// </summary>
        private void OnDelNode_MouseClick(Object sender, EventArgs e)
        {
            FileSaved = false;
            nodesManager.DelNode(GetTreeNodeIndex());
            treeView_Nodes.SelectedNode.Remove();
            fa.ReFlashAreas();
        }

        /// <summary>
        /// With unsaved changes, Yes runs Save As, Cancel aborts, and No discards the changes. The
        /// file path and the saved flag change only if OpenNewFile succeeds.
        /// </summary>
        private void 打开文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {


            if(!FileSaved)
            {
                if (GlobalClass.Language == "zh")
                {
                    DialogResult result = MessageBox.Show("当前文件没有保存,是否保存？", "退出提示", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                        另存为ToolStripMenuItem_Click(sender, e);
                    else if (result == DialogResult.Cancel)
                        return;
                }
                else
                {
                    DialogResult result = MessageBox.Show("The current file is not saved,whether or not to save？", "Exit", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                        另存为ToolStripMenuItem_Click(sender, e);
                    else if (result == DialogResult.Cancel)
                        return;
                }
            }
            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            dlgOpenFile.Filter = "XML文件|*.xml";
            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                if (!OpenNewFile(dlgOpenFile.FileName)) return;
                filePath = dlgOpenFile.FileName;
                FileSaved = true;
            }
        }
        /// <summary>
        /// A snapshot of the current model is taken as XML before the tree is cleared. If reading
        /// or building from the new file fails, the snapshot rebuilds the previous state. The
        /// parameter hides the field of the same name, so the field is set by the caller.
        /// </summary>
        private bool OpenNewFile(string filePath)
        {
            XmlDocument current = nodesManager.ToXmlDocument();//打开失败时恢复当前配置
            treeView_Nodes.Nodes.Clear();
            try
            {
                // XmlDocumentToTree handles its own exceptions and returns false. This catch
                // handles errors thrown while OpenFileInXml reads the file.
                if (XmlDocumentToTree(nodesManager.OpenFileInXml(filePath))) return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            XmlDocumentToTree(current);
            return false;
        }
        /// <summary>
        /// Resets the model and Image_Area, then fills both from the document in one pass. The tree
        /// is cleared here as well, because every caller expects the tree to be rebuilt from
        /// scratch.
        /// </summary>
        private bool XmlDocumentToTree(XmlDocument xdoc)
        {
            nodesManager.Init();
            Image_Area.Initialization();
            treeView_Nodes.Nodes.Clear();
            try
            {
                XmlNodeList nodelist = nodesManager.GetXMLChildNodes(xdoc, "root", "modbus", 0, 0);
                // CreateNodes is a lazy iterator, so the model is changed only as this loop
                // enumerates it. Any exception it throws surfaces here and is caught below.
                foreach (TreeNode n in CreateNodes(nodelist, xdoc, 0, 0))
                {

                    treeView_Nodes.Nodes.Add(n);
                }
                fa.ReFlashAreas();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

        }
        /// <summary>
        /// Recursive iterator that both creates model nodes and returns matching TreeNodes.
        /// index_this counts siblings at this level, and index_parent is the parent's sibling
        /// index. Each element's leading leaf children are written as values in order. The first
        /// child that has its own children is read either as a sub-list or as a DL/T645 table, and
        /// ends that element.
        /// </summary>
        private IEnumerable<TreeNode> CreateNodes(XmlNodeList nodelist, XmlDocument xdoc, int level, int index_parent)
        {

            int index_this = 0;

            foreach (XmlElement childnode in nodelist)
            {
                ValueInfo m_val;
                // Root elements already exist in the model after Init, so only deeper elements ask
                // the parent to add a child. For a slave under COM1 (level 1, index_parent 1) the
                // parent index is {Nodeindex 1, Nodelevel 0, NodeParentindex -1}. For a command
                // under slave 3 (level 2) it is {Nodeindex 3, Nodelevel 1, NodeParentindex 1},
                // because commands exist only under the COM1 root.
                if (level != 0)
                {
                    NodeIndex m_index;

                    m_index.Nodeindex = index_parent;
                    m_index.Nodelevel = level - 1;
                    if (level == 2)
                        m_index.NodeParentindex = 1;
                    else
                        m_index.NodeParentindex = -1;
                    nodesManager.AddChildNode( m_index);
                }
                // Each struct field is assigned before use, which C# requires for a local struct
                // used without a constructor.
                m_val.Nodeindex.Nodeindex = index_this;
                m_val.Nodeindex.Nodelevel = level;
                m_val.Nodeindex.NodeParentindex = index_parent;


                string str = childnode.GetAttribute("NickName");
                TreeNode m_TreeNode = new TreeNode(str);
                nodesManager.SetNickName(m_val.Nodeindex, str);
                int line = 0;
                foreach (XmlElement thenode in childnode.ChildNodes)
                {
                    // An element with children marks where the nested data starts. The break after
                    // handling it means later elements of this node are not read.
                    if (thenode.HasChildNodes)
                    {
                        XmlNodeList xmlnodelist = nodesManager.GetXMLChildNodes(xdoc, childnode.Name, thenode.Name, level + 1, index_this);
                        // A null list is taken as a DL/T645 point table: each child carries a
                        // decimal Num and a hexadecimal Value, so "1A" becomes 26.
                        if (xmlnodelist == null)
                        {
                            List<ValuesCheck> valuesCheck = new List<ValuesCheck>();
                            ValuesCheck _temp;
                            foreach (XmlElement child_node in thenode.ChildNodes)
                            {
                                _temp.num = Convert.ToInt32(child_node.Attributes["Num"].Value);
                                _temp.Value = Convert.ToInt32(child_node.Attributes["Value"].Value, 16);
                                // The last argument is 2 when the DL/T645 data type is
                                // single-precision float and 4 otherwise.
                                Image_Area.GetSpecialArea(3, _temp.Value, nodesManager.DL_T645.dt_T645_Spec.data_type == Data_type.单精度浮点型 ? 2 : 4);
                                valuesCheck.Add(_temp);
                            }
                            nodesManager.SetDT_645TableInfo(m_val.Nodeindex, valuesCheck);
                            break;

                        }
                        foreach (TreeNode n in CreateNodes(xmlnodelist, xdoc, level + 1, index_this))
                        {
                            m_TreeNode.Nodes.Add(n);
                        }
                        break;
                    }
                    // Valueindex is the value's position, so the XML must list the values in the
                    // same order as the model and the grid rows.
                    m_val.Valueindex = line;
                    m_val.Value = childnode.ChildNodes[line].Attributes["Value"].Value;
                    nodesManager.ModifyNodes(m_val);
                    line++;

                }
                // Incremented before yielding, so the next sibling gets the next index, matching
                // the order in which the caller adds nodes.
                index_this++;
                yield return m_TreeNode;
            }
        }
        //datagridview--------------

        //接受输入后--
        private void dataGridView_Config_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }
        // 写表格数据到内存图
        private void dataGridView_Config_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView_Config.CurrentCell is DataGridViewComboBoxCell)
            {
                // The cell text is compared with the slave-mode member's name. Leaving master mode
                // while COM1 slaves exist asks for confirmation first. No redraws the grid from
                // the unchanged model, which restores the old selection. Yes clears the slave
                // nodes from the tree.
                if (dataGridView_Config.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == Serial1_Mode_Type.Modbus_RTU_SlaveMode从站模式.ToString()
                    && treeView_Nodes.Nodes[1].Nodes.Count > 0)
                {
                    if (GlobalClass.Language == "zh")
                    {
                        if (MessageBox.Show("从站模式会删除所有从站，是否继续？", "警告", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            DataGridViewShowConfig(nodesManager.ShowNodes(GetTreeNodeIndex()));
                            dataGridView_Config.Rows[e.RowIndex].Cells[0].Selected = true;
                            return;
                        }
                        else
                            treeView_Nodes.Nodes[1].Nodes.Clear();
                    }
                    else
                    {
                        if (MessageBox.Show("Modbus RTU slave mode will removes all slaves，whether or not to continue？", "Warning", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            DataGridViewShowConfig(nodesManager.ShowNodes(GetTreeNodeIndex()));
                            dataGridView_Config.Rows[e.RowIndex].Cells[0].Selected = true;
                            return;
                        }
                        else
                            treeView_Nodes.Nodes[1].Nodes.Clear();
                    }
                }
                ValueInfo value;
                string cmbItem = dataGridView_Config.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                value.Valueindex = e.RowIndex;
                // Converts the displayed text back to the stored member name. For example, if row
                // 2 shows "Some text" for member Foo, then EnumValue[2]["Some text"] gives "Foo".
                if (EnumValue.ContainsKey(e.RowIndex))
                    value.Value = EnumValue[e.RowIndex][cmbItem];
                else
                    value.Value = cmbItem;
                value.Nodeindex = GetTreeNodeIndex();
                try
                {
                    nodesManager.ModifyNodes(value);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // The areas window is refreshed only for command nodes or the COM1 root, whose
            // settings are the ones that can change it.
            if (treeView_Nodes.SelectedNode.Level == 2 || treeView_Nodes.SelectedNode == treeView_Nodes.Nodes[1])
                fa.ReFlashAreas();
            FileSaved = false;
            // The grid is redrawn after this handler returns. Clearing the rows while the grid is
            // still inside its own change event can raise a reentrancy exception. Reselecting the
            // first cell of the edited row keeps the user's place.
            BeginInvoke(new Action(() => { DataGridViewShowConfig(nodesManager.ShowNodes(GetTreeNodeIndex()));
            dataGridView_Config.Rows[e.RowIndex].Cells[0].Selected = true; }));


        }


        // 获取当前点击节点在树结构中的位置
        private NodeIndex GetTreeNodeIndex()
        {
            if (treeView_Nodes.SelectedNode == null && hisNode != null)
                GetHisNode(hisNode);
            NodeIndex treenodeindex;
            treenodeindex.Nodeindex = treeView_Nodes.SelectedNode.Index;
            treenodeindex.Nodelevel = treeView_Nodes.SelectedNode.Level;
            if (treeView_Nodes.SelectedNode.Level == 0)
                treenodeindex.NodeParentindex = -1;
            else
                treenodeindex.NodeParentindex = treeView_Nodes.SelectedNode.Parent.Index;
            return treenodeindex;
        }
        /// <summary>
        /// Looks for a node matching the remembered one, first among the roots by text, index and
        /// level, then among their direct children by parent text, index and level. Deeper nodes
        /// are not searched. With no match, the first root is selected so callers always have a
        /// selection.
        /// </summary>
        public void GetHisNode(TreeNode hisNode)
        {
            for(int i = 0; i < treeView_Nodes.Nodes.Count; i++)
            {
                if(treeView_Nodes.Nodes[i].Text != null && treeView_Nodes.Nodes[i].Text.Equals(hisNode.Text) && treeView_Nodes.Nodes[i].Index == hisNode.Index && treeView_Nodes.Nodes[i].Level == hisNode.Level)
                {
                    treeView_Nodes.SelectedNode = treeView_Nodes.Nodes[i];
                    SetToolsItemsState(treeView_Nodes.Nodes[i]);
                    return;
                }
                for(int j = 0; j < treeView_Nodes.Nodes[i].Nodes.Count; j++)
                {
                    if(treeView_Nodes.Nodes[i].Nodes[j].Parent.Text != null && hisNode.Parent != null && treeView_Nodes.Nodes[i].Nodes[j].Parent.Text.Equals(hisNode.Parent.Text) && treeView_Nodes.Nodes[i].Nodes[j].Index == hisNode.Index && treeView_Nodes.Nodes[i].Nodes[j].Level == hisNode.Level)
                    {
                        treeView_Nodes.SelectedNode = treeView_Nodes.Nodes[i].Nodes[j];
                        SetToolsItemsState(treeView_Nodes.Nodes[i].Nodes[j]);
                        break;
                    }
                }
            }
            if (treeView_Nodes.SelectedNode == null)//记住的节点已不在树中（如根节点改了名）时选中第一个根节点
            {
                treeView_Nodes.SelectedNode = treeView_Nodes.Nodes[0];
                SetToolsItemsState(treeView_Nodes.Nodes[0]);
            }
        }

        //datagridview点击事件
        private void dataGridView_Config_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {



            // Clicks on the column header give row -1, and there is no remark for them.
            if (e.RowIndex == -1) return;
            ShowItemRemark(e.RowIndex);


        }
        /// <summary>
        /// Grid rows and remark entries share the same index, because both come from the ItemsInfo
        /// last shown.
        /// </summary>
        private void ShowItemRemark(int index)
        {
            textBox_Remark.Text = itemsinfo_temp.remark[index];
        }

        // 编辑 点名
        private void treeView_Nodes_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            if (e.Button == MouseButtons.Right) return;
            if (e.Node.Level == 1 && e.Node.Parent.Index == 2 )
            {
                treeView_Nodes.SelectedNode = e.Node;
                DT_645TableInfo info = nodesManager.GetDT_645TableInfo(GetTreeNodeIndex());
                Form_DL_T fr = new Form_DL_T(nodesManager.GetNickName(GetTreeNodeIndex()), info, nodesManager);
                if (fr.ShowDialog() == DialogResult.OK)
                {
                    // The edited list is compared entry by entry. If it has the same count and the
                    // same num and Value at each position, i reaches the count and the method
                    // returns without touching the model. For example, two unchanged three-entry
                    // lists end with i == 3. Any difference breaks early and the new list is
                    // saved.
                    if (info.valuesList.Count == fr.values_Return.Count)
                    {
                        int i = 0;
                        for (i = 0; i < info.valuesList.Count; i++)
                        {
                            if (info.valuesList[i].num != fr.values_Return[i].num || info.valuesList[i].Value != fr.values_Return[i].Value)
                                break;
                        }
                        if (i == info.valuesList.Count)
                            return;
                    }
                    nodesManager.SetDT_645TableInfo(GetTreeNodeIndex(), fr.values_Return);
                    fa.ReFlashAreas();
                    FileSaved = false;
                }
            }
        }

        private void 关于软件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_About about = new Form_About();
            about.ShowDialog();
        }

        //修改节点名称-----
        private void treeView_Nodes_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
        }

        /// <summary>
        /// Label is null when the edit is cancelled or leaves the text unchanged, and then the
        /// model is left alone. Otherwise the tree applies the new text itself once this handler
        /// returns.
        /// </summary>
        private void treeView_Nodes_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null) return;
            nodesManager.SetNickName(GetTreeNodeIndex(), e.Label);
            FileSaved = false;
        }

        /// <summary>
        /// Writes edited values to the model before the grid commits them. Only the value column is
        /// handled. Empty input and unchanged values are skipped. Enum rows are mapped back to
        /// member names through EnumValue. Model errors are shown in a message box.
        /// </summary>
        private void dataGridView_Config_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 1) return;
            if (e.FormattedValue == null || string.IsNullOrEmpty(e.FormattedValue.ToString())) return;
            if(dataGridView_Config.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.Equals( e.FormattedValue)) return;

            ValueInfo value;
            string cmbItem = e.FormattedValue.ToString();
            value.Valueindex = e.RowIndex;
            if (EnumValue.ContainsKey(e.RowIndex))
                value.Value = EnumValue[e.RowIndex][cmbItem];
            else
                value.Value = cmbItem;
            value.Nodeindex = GetTreeNodeIndex();
            try
            {
                nodesManager.ModifyNodes(value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The field is set again from CreateForm each time, and the window opens modeless and is
        /// brought to the front.
        /// </summary>
        private void 查看地址映射表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fa = Form_Areas.CreateForm();
            fa.Show();
            fa.BringToFront();
        }
        /// <summary>
        /// Endpoint used by upload and download. It starts from the IPaddress and Port app settings
        /// and changes only through the endpoint dialog.
        /// </summary>
        IPEndPoint ipEndPoint;
        int iPort;
        private void 下载配置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_IPConfig fi = new Form_IPConfig(ipEndPoint);
            // Any result other than Cancel takes the endpoint from the dialog.
            if (fi.ShowDialog() != DialogResult.Cancel)
            {
                ipEndPoint = fi.ipEndPoint;
            }
        }
        private void 保存文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no current file yet, saving asks for a path through Save As.
            if (filePath == "")
            {
                另存为ToolStripMenuItem_Click(sender, e);
                return;
            }
            nodesManager.SaveFileToXml(filePath);
            FileSaved = true;
        }
        private void 下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A background thread keeps the UI responsive during the network exchange and does not
            // keep the process alive after the form closes.
            Thread thread = new Thread(Thread_DownLoad)
            {
                IsBackground = true
            };
            thread.Start();

        }
        //上传数据
        private void Up_Load_Click(object sender, EventArgs e)
        {
            Thread thread = new Thread(Thread_UpLoad)
            {
                IsBackground = true
            };
            thread.Start();
        }
        /// <summary>
        /// Runs itself again on the UI thread when called from a worker. Invoke blocks until it
        /// finishes. It then rebuilds the model and the tree from the model's own XML, so the tree
        /// shows what was just received.
        /// </summary>
        public void OutIn()
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new Action(() => { OutIn(); }));
                return;
            }
            XmlDocumentToTree(nodesManager.ToXmlDocument());
        }
        /// <summary>
        /// Steps: reset the bar, disable the download and endpoint controls, and start a 200 ms
        /// timer that moves the bar. Then connect, read the configuration, disconnect, reset
        /// Image_Area, load the bytes into the model and refresh the areas window. Finally set the
        /// bar to 100 and rebuild the tree. Each failure path stops the timer, re-enables the
        /// controls, resets the bar and returns.
        /// </summary>
        private void Thread_UpLoad()
        {
            #region Bind
            this.Invoke(progressBarSet, 0);
            if (GlobalClass.Language == "zh")
                this.Invoke(toolStripStatu, "正在连接");
            else
                this.Invoke(toolStripStatu, "Connecting...");
            this.Invoke(connectState, true);
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
            // TimerProgressBar also goes through Invoke.
            System.Timers.Timer time = new System.Timers.Timer(200);
            time.Elapsed += TimerProgressBar;

            time.AutoReset = true;
            #endregion
            #region Connect
            NetManager netManager = new NetManager();
            netManager.Language = GlobalClass.Language;
            try
            {
                if (GlobalClass.Language == "zh")
                    this.Invoke(toolStripStatu, "正在尝试连接。。。");
                else
                    this.Invoke(toolStripStatu, "trying to connect...");
                time.Start();
                if (netManager.MGWServerConnect(ipEndPoint))
                {
                    if (GlobalClass.Language == "zh")
                        this.Invoke(toolStripStatu, "连接成功");
                    else
                        this.Invoke(toolStripStatu, "The connection is successful");
                }
            }
            catch (Exception ex)
            {
                time.Stop();
                if (GlobalClass.Language == "zh")
                    this.Invoke(toolStripStatu, "n请检查检查配置及网线连接。。。");
                else
                    this.Invoke(toolStripStatu, "Please check your configuration and the network cable connections...");

                this.Invoke(connectState, false);
                if (GlobalClass.Language == "zh")
                    MessageBox.Show(ex.Message + "\n请检查检查配置及网线连接");
                else
                    MessageBox.Show(ex.Message + "\n Please check your configuration and the network cable connections");
                // After a failed connection the endpoint dialog opens so the address can be
                // corrected before trying again.
                下载配置ToolStripMenuItem_Click(new object(), new EventArgs());
                this.Invoke(progressBarSet, 0);
                return;
            }
            #endregion
            byte[] getData;
            try
            {
                getData = netManager.GetDatas();
                netManager.MGWServerDisConnect();
                this.Invoke(connectState, false);

                // Image_Area is reset before the model takes the received bytes.
                Image_Area.Initialization();
                nodesManager.SetDatas(getData);
                fa.ReFlashAreas();
                if (GlobalClass.Language == "zh")
                    this.Invoke(toolStripStatu, "上传成功！");
                else
                    this.Invoke(toolStripStatu, "successful to upload data！");

            }
            catch (Exception ex)
            {
                if (GlobalClass.Language == "zh")
                    this.Invoke(toolStripStatu, "上传数据失败！");
                else
                    this.Invoke(toolStripStatu, "Failure to upload data！");
                time.Stop();
                this.Invoke(connectState, false);
                MessageBox.Show(ex.Message);
                this.Invoke(progressBarSet, 0);
                netManager.MGWServerDisConnect();
                return;
            }
            this.Invoke(progressBarSet, 100);
            time.Stop();
            #region Save
            if (GlobalClass.Language == "zh")
                this.Invoke(toolStripStatu, "上传数据完成！正在解析数据。。。");
            else
                this.Invoke(toolStripStatu, "Successfully upload！Save configuration...");
            OutIn();
            #endregion
            if (GlobalClass.Language == "zh")
                this.Invoke(toolStripStatu, "上传数据完成!");
            else
                this.Invoke(toolStripStatu, "Successfully upload！");
        }
        /// <summary>
        /// Same connection setup as the upload. It then serialises the model, prefixes a length and
        /// sends it, and waits for a reply. RecvDatas returning true or false decides which status
        /// is shown. Every exit after a successful connection disconnects and re-enables the
        /// controls.
        /// </summary>
        private void Thread_DownLoad()
        {
            #region Bind
            this.Invoke(progressBarSet, 0);
            if (GlobalClass.Language == "zh")
                this.Invoke(toolStripStatu, "正在连接");
            else
                this.Invoke(toolStripStatu, "Connecting...");
            this.Invoke(connectState, true);
            System.Timers.Timer time = new System.Timers.Timer(200);
            time.Elapsed += TimerProgressBar;

            time.AutoReset = true;
            #endregion
            #region Connect
            NetManager netManager = new NetManager();
            netManager.Language = GlobalClass.Language;
            try
            {
                if (GlobalClass.Language == "zh")
                    this.Invoke(toolStripStatu, "正在尝试连接。。。");
                else
                    this.Invoke(toolStripStatu, "trying to connect...");

                time.Start();
                if (netManager.MGWServerConnect(ipEndPoint))
                {
                    if (GlobalClass.Language == "zh")
                        this.Invoke(toolStripStatu, "连接成功");
                    else
                        this.Invoke(toolStripStatu, "The connection is successful");
                }
            }
            catch (Exception ex)
            {
                time.Stop();
                if (GlobalClass.Language == "zh")
                    this.Invoke(toolStripStatu, "等待下载。。。");
                else
                    this.Invoke(toolStripStatu, "Waiting for download...");

                this.Invoke(connectState, false);
                if (GlobalClass.Language == "zh")
                    MessageBox.Show(ex.Message + "\n请检查检查配置及网线连接");
                else
                    MessageBox.Show(ex.Message + "\n Please check your configuration and the network cable connections");
                下载配置ToolStripMenuItem_Click(new object(), new EventArgs());
                this.Invoke(progressBarSet, 0);
                return;
            }
            #endregion
            if (GlobalClass.Language == "zh")
                this.Invoke(toolStripStatu, "正在发送数据。。。");
            else
                this.Invoke(toolStripStatu, "Sending data...");
            byte[] sendData = nodesManager.GetDatas();
            // The prefix keeps the two low bytes of the Int32 length in the machine's byte order,
            // which is little-endian on x86 and x64. For 300 bytes (0x012C) the prefix is 2C 01
            // and 302 bytes are sent. Only 16 bits are kept, so the length is taken modulo 65536.
            byte[] leng = new byte[2];
            byte[] buf = BitConverter.GetBytes(sendData.Length);
            leng[0] = buf[0]; leng[1] = buf[1];
            sendData = leng.Concat(sendData).ToArray();
            try
            {
                netManager.SendDatas(sendData);
            }
            catch (Exception ex)
            {
                if (GlobalClass.Language == "zh")
                    this.Invoke(toolStripStatu, "发送数据失败！");
                else
                    this.Invoke(toolStripStatu, "Failure to send data！");
                time.Stop();
                this.Invoke(connectState, false);
                MessageBox.Show(ex.Message);
                this.Invoke(progressBarSet, 0);
                netManager.MGWServerDisConnect();
                return;
            }
            this.Invoke(progressBarSet, 100);
            time.Stop();
            #region Save
            if (GlobalClass.Language == "zh")
                this.Invoke(toolStripStatu, "发送数据完成！正在保存配置。。。");
            else
                this.Invoke(toolStripStatu, "Successfully sent！Save configuration...");
            try
            {
                // The reply after sending tells whether the configuration was stored. The status
                // line reports either case.
                if (netManager.RecvDatas())
                {
                    if (GlobalClass.Language == "zh")
                        this.Invoke(toolStripStatu, "配置保存成功！");
                    else
                        this.Invoke(toolStripStatu, "Configuration saved successfully！");
                }

                else
                {
                    if (GlobalClass.Language == "zh")
                        this.Invoke(toolStripStatu, "配置保存失败！");
                    else
                        this.Invoke(toolStripStatu, "Configuration save failed！");
                }
                netManager.MGWServerDisConnect();
                this.Invoke(connectState, false);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                netManager.MGWServerDisConnect();

                this.Invoke(connectState, false);
                if (GlobalClass.Language == "zh")
                    this.Invoke(toolStripStatu, "配置保存失败");
                else
                    this.Invoke(toolStripStatu, "Configuration save failed");
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                netManager.MGWServerDisConnect();
                this.Invoke(connectState, false);
                if (GlobalClass.Language == "zh")
                    this.Invoke(toolStripStatu, "配置保存失败");
                else
                    this.Invoke(toolStripStatu, "Configuration save failed");
                MessageBox.Show(ex.Message);
            }
            #endregion
        }


        /// <summary>
        /// Advances the bar by 1 on each 200 ms tick and stops at 95, so only the worker's final
        /// set to 100 completes it. Starting from 0, it reaches 95 after about 19 seconds. The
        /// value is read and changed through Invoke because ticks arrive on pool threads.
        /// </summary>
        private void TimerProgressBar(object sender, System.Timers.ElapsedEventArgs e)
        {

            if ((int)this.Invoke(progressBarGet, null) == 95)
                return;
            this.Invoke(progressBarAdd, 1);
        }


        /// <summary>
        /// Only file drops are accepted. Other data shows the no-drop cursor.
        /// </summary>
        private void splitContainer1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Uses the same unsaved-changes prompt as opening a file. Only the first dropped file is
        /// opened, and the current path changes only when the open succeeds.
        /// </summary>
        private void splitContainer1_DragDrop(object sender, DragEventArgs e)
        {
            if (!FileSaved)
            {
                if (GlobalClass.Language == "zh")
                {
                    DialogResult result = MessageBox.Show("当前文件没有保存,是否保存？", "退出提示", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                        另存为ToolStripMenuItem_Click(sender, e);
                    else if (result == DialogResult.Cancel)
                        return;
                }
                else
                {
                    DialogResult result = MessageBox.Show("The current file is not saved,whether or not to save？", "Exit", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                        另存为ToolStripMenuItem_Click(sender, e);
                    else if (result == DialogResult.Cancel)
                        return;
                }
            }
            if (OpenNewFile(((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString()))
                filePath = ((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
        }

        /// <summary>
        /// On OK the chosen path becomes the current file and FileSaved becomes true. On cancel
        /// FileSaved keeps its value, and the closing handler relies on that.
        /// </summary>
        private void 另存为ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlgSaveFile = new SaveFileDialog();
            dlgSaveFile.Filter = "XML文件|*.xml";
            if (GlobalClass.Language == "zh")
                dlgSaveFile.Title = "选择保存文件路径、、、";
            else
                dlgSaveFile.Title = "Please select a file path...";
            dlgSaveFile.FileName = "MGS2Config";
            if (dlgSaveFile.ShowDialog() == DialogResult.OK)
            {
                filePath = dlgSaveFile.FileName;
                nodesManager.SaveFileToXml(filePath);
                FileSaved = true;
            }
        }

        private void 关闭退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Yes runs Save As, and the close goes ahead only if the save actually happened. Cancel
        /// keeps the form open. No closes without saving.
        /// </summary>
        private void Form_Config_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!FileSaved)
            {
                if (GlobalClass.Language == "zh")
                {
                    DialogResult result = MessageBox.Show("当前文件没有保存,是否保存？", "退出提示", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                    {
                        另存为ToolStripMenuItem_Click(sender, e);
                        e.Cancel = !FileSaved;
                        return;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;

                    }
                }
                else
                {
                    DialogResult result = MessageBox.Show("The config file have not saved,save it？", "Exit", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                    {
                        另存为ToolStripMenuItem_Click(sender, e);
                        e.Cancel = !FileSaved;
                        return;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;

                    }
                }
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            保存文件ToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            另存为ToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            打开文件ToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            下载ToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            下载配置ToolStripMenuItem_Click(sender, e);
        }

        private void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnRename(sender, e);
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            OnRename(sender, e);
        }


        private void 添加串口2从站ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NodeIndex index;
            index.Nodelevel = 0;
            index.Nodeindex = 2;
            index.NodeParentindex = -1;
            string AddNodename = nodesManager.AddChildNode(index);
            if (AddNodename == null)
            {
                if (GlobalClass.Language == "zh")
                    MessageBox.Show("添加从站失败。。");
                else
                    MessageBox.Show("Add slave failed...");
                return;
            }
            FileSaved = false;
            TreeNode n1 = new TreeNode(AddNodename);
            treeView_Nodes.Nodes[2].Nodes.Add(n1);
            treeView_Nodes.Nodes[2].Expand();
            treeView_Nodes.SelectedNode = treeView_Nodes.Nodes[2];
            hisNode = treeView_Nodes.Nodes[2];
            SetToolsItemsState(treeView_Nodes.Nodes[2]);
        }

        private void 添加串口1从站ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NodeIndex index;
            index.Nodelevel = 0;
            index.Nodeindex = 1;
            index.NodeParentindex = -1;
            string AddNodename = nodesManager.AddChildNode(index);
            if (AddNodename == null)
            {
                if (GlobalClass.Language == "zh")
                    MessageBox.Show("添加从站失败。。");
                else
                    MessageBox.Show("Add slave failed...");
                return;
            }
            FileSaved = false;
            TreeNode n1 = new TreeNode(AddNodename);
            treeView_Nodes.Nodes[1].Nodes.Add(n1);
            treeView_Nodes.Nodes[1].Expand();
            treeView_Nodes.SelectedNode = treeView_Nodes.Nodes[1];
            hisNode = treeView_Nodes.Nodes[1];
            SetToolsItemsState(treeView_Nodes.Nodes[1]);
        }

        private void 添加串口1从站命令ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NodeIndex index = GetTreeNodeIndex();
            if (index.Nodelevel != 1 || index.NodeParentindex != 1) return;
            string AddNodename = nodesManager.AddChildNode(index);
            if (AddNodename == null)
            {
                if (GlobalClass.Language == "zh")
                    MessageBox.Show("添加从站失败。。");
                else
                    MessageBox.Show("Add slave failed...");
                return;
            }
            FileSaved = false;
            TreeNode n1 = new TreeNode(AddNodename);
            treeView_Nodes.SelectedNode.Nodes.Add(n1);
            treeView_Nodes.SelectedNode.Expand();
            fa.ReFlashAreas();
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            添加串口1从站ToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            添加串口2从站ToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            添加串口1从站命令ToolStripMenuItem_Click(sender, e);
        }


        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            查看地址映射表ToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Commits a combo choice as soon as it is picked, so CellValueChanged writes it to the
        /// model at once instead of when the cell loses focus. Text cells are left to
        /// CellValidating.
        /// </summary>
        private void dataGridView_Config_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (!(dataGridView_Config.CurrentCell is DataGridViewComboBoxCell)) return;
            if (dataGridView_Config.IsCurrentCellDirty)
            {
                dataGridView_Config.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// KeyPreview is on in the designer code, so the form sees these keys before the focused
        /// control. Ctrl+S saves, and F8 switches between normal and maximized. A minimized window
        /// is ignored.
        /// </summary>
        private void Form_Config_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.S)
            {
                保存文件ToolStripMenuItem_Click(sender, new EventArgs());
                return;
            }
            else if(e.KeyCode == Keys.F8)
            {
                switch (WindowState)
                {
                    case FormWindowState.Normal:
                        WindowState = FormWindowState.Maximized;
                        break;
                    case FormWindowState.Maximized:
                        WindowState = FormWindowState.Normal;
                        break;
                    default:
                        break;

                }
            }
        }
        #region 系统全局变量

        /// <summary>
        /// Methods and delegate types that worker threads pass to Invoke so the status bar,
        /// progress bar and menu states change only on the UI thread.
        /// </summary>
        public void SetStripStatu(string str) { toolStripStatusLabel1.Text = str; }
        private delegate void ToolStripStatuDelegate(string str);
        public int GetProgressBarValue() { return toolStripProgressBar1.Value; }
        private delegate int ProgressBarGetDelegate();

        public void SetProgressBarValue(int Value) { toolStripProgressBar1.Value = Value; }
        private delegate void ProgressBarSetDelegate(int value);

        /// <summary>
        /// Stops adding once the value reaches 100.
        /// </summary>
        public void AddProgressBarValue(int value)
        {
            if (toolStripProgressBar1.Value < 100)
            {
                toolStripProgressBar1.Value += value;
            }
        }
        private delegate void ProgressBarAddDelegate(int value);

        /// <summary>
        /// While connecting, the download and endpoint items, on both menu and toolbar, are
        /// disabled so no second exchange can start. False enables them again.
        /// </summary>
        public void SetConnectState(bool connecting)
        {
            if (connecting)
            {
                下载ToolStripMenuItem.Enabled = false;
                下载配置ToolStripMenuItem.Enabled = false;
                toolStripButton7.Enabled = false;
                toolStripButton8.Enabled = false;
            }
            else
            {
                下载ToolStripMenuItem.Enabled = true;
                下载配置ToolStripMenuItem.Enabled = true;
                toolStripButton7.Enabled = true;
                toolStripButton8.Enabled = true;
            }
        }
        private delegate void ConnectStateDelegate(bool connecting);

        #endregion

        /// <summary>
        /// Writes the choice into the settings document and saves it as Config.xml in the working
        /// directory, creating the file if it came from the embedded copy. The change takes effect
        /// on the next start, since the culture is applied only in Initialization.
        /// </summary>
        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GlobalClass.Language != "zh")
            {
                docTemp.Root.Element("language").Value = "zh";
                docTemp.Save("Config.xml");
                MessageBox.Show("请重启软件");
            }
        }

        /// <summary>
        /// Same as the Chinese item, with "en". Nothing is written when English is already the
        /// current language.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GlobalClass.Language != "en")
            {
                docTemp.Root.Element("language").Value = "en";
                docTemp.Save("Config.xml");
                MessageBox.Show("Please restart the software");
            }
        }
    }
}
