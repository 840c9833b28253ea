using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MG_S2MOD;

namespace QUALETRO
{
    /// <summary>
    /// 地址映射表：0x、1x、3x、4x 区已占用的地址段
    /// </summary>
    public partial class Form_Areas : Form
    {
        private static Form_Areas instance;

        private Form_Areas()
        {
            InitializeComponent();
            if (GlobalClass.Language == "zh")
                this.Text = "地址映射表";
            else
                this.Text = "Address mapping table";
            InitColumns(listView_Areas);
            ReFlashAreas();
        }

        public static Form_Areas CreateForm()
        {
            // There is one shared instance. Closing the window disposes it, so the next call
            // builds a fresh one.
            if (instance == null || instance.IsDisposed)
            {
                instance = new Form_Areas();
            }
            return instance;
        }

        public void ReFlashAreas()
        {
            // Calls on a closed window are ignored, so callers holding an old reference do not
            // throw.
            if (IsDisposed) return;
            // This may be called from a transfer worker thread, so it marshals onto the UI thread
            // before touching the list.
            if (InvokeRequired)
            {
                Invoke(new Action(ReFlashAreas));
                return;
            }
            listView_Areas.BeginUpdate();
            listView_Areas.Items.Clear();
            // Only the 0x, 1x, 3x and 4x areas are listed, in that order.
            foreach (int num in new int[] { 0, 1, 3, 4 })
            {
                AddAreaRows(listView_Areas, num, Image_Area.GetAreaList(num));
            }
            listView_Areas.EndUpdate();
        }

        internal static void InitColumns(ListView list)
        {
            if (GlobalClass.Language == "zh")
            {
                list.Columns.Add("区域", 100);
                list.Columns.Add("起始地址", 140);
                list.Columns.Add("结束地址", 140);
            }
            else
            {
                list.Columns.Add("Area", 100);
                list.Columns.Add("Start address", 140);
                list.Columns.Add("End address", 140);
            }
        }

        internal static void AddAreaRows(ListView list, int num, List<AreaNode> areas)
        {
            foreach (AreaNode area in areas)
            {
                // Addresses print as at least four hex digits, e.g. start 10 gives 0x000A. Values
                // above 0xFFFF print wider.
                list.Items.Add(new ListViewItem(new string[] { num + "x", "0x" + area.start.ToString("X4"), "0x" + area.end.ToString("X4") }));
            }
        }
    }
}
