using System.Reflection;
using System.Windows.Forms;

namespace QUALETRO
{
    /// <summary>
    /// 关于软件
    /// </summary>
    public partial class Form_About : Form
    {
        public Form_About()
        {
            InitializeComponent();
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            if (GlobalClass.Language == "zh")
            {
                this.Text = "关于软件";
                label_Version.Text = "版本：" + version;
                button_OK.Text = "确定";
            }
            else
            {
                this.Text = "About";
                label_Version.Text = "Version: " + version;
                button_OK.Text = "OK";
            }
        }
    }
}
