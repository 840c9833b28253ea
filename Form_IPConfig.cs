using System;
using System.Net;
using System.Windows.Forms;

namespace QUALETRO
{
    /// <summary>
    /// 下载设置：网关的IP地址及端口
    /// </summary>
    public partial class Form_IPConfig : Form
    {
        public IPEndPoint ipEndPoint;

        public Form_IPConfig(IPEndPoint ipEndPoint)
        {
            InitializeComponent();
            this.ipEndPoint = ipEndPoint;
            if (GlobalClass.Language == "zh")
            {
                this.Text = "下载设置";
                label_IP.Text = "网关IP地址：";
                label_Port.Text = "端口号：";
                button_OK.Text = "确定";
                button_Cancel.Text = "取消";
            }
            else
            {
                this.Text = "Download settings";
                label_IP.Text = "Gateway IP:";
                label_Port.Text = "Port:";
                button_OK.Text = "OK";
                button_Cancel.Text = "Cancel";
            }
            textBox_IP.Text = ipEndPoint.Address.ToString();
            textBox_Port.Text = ipEndPoint.Port.ToString();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            IPAddress ip;
            ushort port;
            if (!IPAddress.TryParse(textBox_IP.Text, out ip) || textBox_IP.Text.Split('.').Length != 4)
            {
                if (GlobalClass.Language == "zh")
                    MessageBox.Show("IP地址输入不正确！");
                else
                    MessageBox.Show("IP address of the input is not correct!");
                return;
            }
            if (!ushort.TryParse(textBox_Port.Text, out port))
            {
                if (GlobalClass.Language == "zh")
                    MessageBox.Show("端口范围在0-65535");
                else
                    MessageBox.Show("The port must between 0 and 65535");
                return;
            }
            ipEndPoint = new IPEndPoint(ip, port);
            this.DialogResult = DialogResult.OK;
        }
    }
}
