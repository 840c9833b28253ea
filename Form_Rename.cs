using System;
using System.Windows.Forms;

namespace QUALETRO
{
    /// <summary>
    /// 重命名节点
    /// </summary>
    public partial class Form_Rename : Form
    {
        public string strNewName;

        public Form_Rename(string oldName)
        {
            InitializeComponent();
            if (GlobalClass.Language == "zh")
            {
                this.Text = "重命名";
                label1.Text = "新名称：";
                button_OK.Text = "确定";
                button_Cancel.Text = "取消";
            }
            else
            {
                this.Text = "Rename";
                label1.Text = "New name:";
                button_OK.Text = "OK";
                button_Cancel.Text = "Cancel";
            }
            textBox_Name.Text = oldName;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            strNewName = textBox_Name.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
