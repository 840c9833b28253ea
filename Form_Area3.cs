using System;
using System.Windows.Forms;

namespace QUALETRO
{
    /// <summary>
    /// DL/T645 数据采集项编辑时 3x 区已占用的地址段
    /// </summary>
    public partial class Form_Area3 : Form
    {
        private static Form_Area3 instance;

        private Form_DL_T owner;

        private Form_Area3(Form_DL_T owner)
        {
            InitializeComponent();
            this.owner = owner;
            if (GlobalClass.Language == "zh")
                this.Text = "3区地址映射表";
            else
                this.Text = "3x area address mapping";
            Form_Areas.InitColumns(listView_Area3);
        }

        public static Form_Area3 CreateForm(Form_DL_T owner)
        {
            // A new window is built when none exists, when the last one was closed and disposed,
            // or when a different Form_DL_T asks, so each editor lists its own data.
            if (instance == null || instance.IsDisposed || instance.owner != owner)
            {
                instance = new Form_Area3(owner);
            }
            return instance;
        }

        public void ReFlashArea3()
        {
            if (IsDisposed) return;
            listView_Area3.BeginUpdate();
            listView_Area3.Items.Clear();
            // Rows come from the owner's list_Temp and are all labelled 3x.
            Form_Areas.AddAreaRows(listView_Area3, 3, owner.list_Temp);
            listView_Area3.EndUpdate();
        }
    }
}
