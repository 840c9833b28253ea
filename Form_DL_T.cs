/*
 * Lets the user choose which data items of a 645 protocol table to collect and give each chosen
 * item a start address in the 3XXXX mapping area. Each grid row is one row of
 * tableInfo.versionTable: column 0 marks the item as chosen and column 7 holds its address.
 * list_Temp is a working list of occupied address ranges. Every check, uncheck or address edit
 * reserves or releases a range of AddressInterval addresses in it through GetSpecialArea,
 * IsAddressUsed and ReturnArea, so conflicts are caught while editing. The grid, header checkbox
 * and row header handlers keep CheckedNum, its label and the three-state header box in step. The
 * OK button turns the checked rows into values_Return, passes each address to Image_Area for area
 * 3, and returns the addresses of saved items that are no longer selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MG_S2MOD;
using MG_S2BLL;

namespace QUALETRO
{
    public partial class Form_DL_T : Form
    {
        /// <summary>
        /// Source of the grid: versionTable gives one row per data item, and valuesList gives the
        /// items already chosen with their addresses. These are ticked when the form opens and
        /// compared against when OK is pressed.
        /// </summary>
        private DT_645TableInfo tableInfo;
        /// <summary>
        /// Filled by button1_Click with one entry per checked row, holding the row index and the
        /// address parsed from column 7.
        /// </summary>
        public List<ValuesCheck> values_Return;

        /// <summary>
        /// Occupied 3XXXX ranges. Nodes are inserted at the index IsAddressUsed returns, so the
        /// list stays in ascending start order if it begins that way. All reservations and releases
        /// made while editing change only this list.
        /// </summary>
        public List<AreaNode> list_Temp;
        /// <summary>
        /// Address-area view, refreshed after changes; replaced in button2_Click and disposed when
        /// this form closes.
        /// </summary>
        private Form_Area3 formArea3;

        /// <summary>
        /// Count of checked rows. Zero makes the header box Unchecked, the full row count makes it
        /// Checked, and anything in between makes it Indeterminate.
        /// </summary>
        private int CheckedNum;

        /// <summary>
        /// Decimal address parsed in CellValidating and read afterwards by CellValueChanged to
        /// write it back as hex. For example, typing 16 ends as "0x0010".
        /// </summary>
        private  int ivalueSetTemp;

        private NodesManager _nodesManager;


        /// <summary>
        /// Addresses taken by one data item: a row starting at S occupies S through S +
        /// AddressInterval - 1.
        /// </summary>
        int AddressInterval = 4;

        public Form_DL_T(string tablename, DT_645TableInfo tableInfo,NodesManager nodesManager)
        {
            InitializeComponent();

            _nodesManager = nodesManager;


            // Set before any range is reserved, because every range size below comes from it.
            // Data_type.单精度浮点型 takes 2 addresses and every other type takes 4.
            if (_nodesManager.DL_T645.dt_T645_Spec.data_type == Data_type.单精度浮点型)
            {
                AddressInterval = 2;
            }
            else
            {
                AddressInterval = 4;
            }

            this.AcceptButton = button1;

            CheckedNum = 0;
            // ToList gives this form its own list, so unconfirmed edits do not reach Image_Area.
            // AreaNode is a struct, so the nodes are copies as well.
            list_Temp = Image_Area.GetAreaList(3).ToList();
            formArea3 = Form_Area3.CreateForm(this);

            // Lets the header box show Indeterminate. Its clicks are handled in checkBox1_Click,
            // because AutoCheck is off in the designer.
            checkBox1.ThreeState = true;
            
            values_Return = new List<ValuesCheck>();
            this.tableInfo = tableInfo;

            // The title names the table and the protocol year, in Chinese when
            // GlobalClass.Language is "zh".
            if (tableInfo._versionType == Version_Type.版本1997)
            {
                if (GlobalClass.Language == "zh")
                    this.Text = tablename + " 1997协议数据采集项";
                else 
                     this.Text = tablename + " 1997 protocol data";
               
            }
            else
            {
                if (GlobalClass.Language == "zh")
                    this.Text = tablename + " 2007协议数据采集项";
                else
                    this.Text = tablename + " 2007 protocol data";
            }
            Init();




            // These are hooked only after Init. Otherwise the values written while ShowTableinfo
            // fills and ticks rows would run CellValueChanged, which would change CheckedNum and
            // reserve addresses a second time.
            dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(dataGridView1_CurrentCellDirtyStateChanged);
            dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView1_CellDoubleClick);
            dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_RowHeaderMouseClick);
            dataGridView1.RowStateChanged += new DataGridViewRowStateChangedEventHandler(dataGridView1_RowStateChanged);
        }


        /// <summary>
        /// Builds the columns that the rest of the form reaches by index: 0 check, 1 No, 2 Name, 3
        /// Identifier, 4 Data_format, 5 Length, 6 Unit, 7 mapped address. It then fills the rows.
        /// </summary>
        private void Init()
        {
            DataGridViewCheckBoxColumn dgvc = new DataGridViewCheckBoxColumn();
            dgvc.DataPropertyName = "check";
            dgvc.HeaderText = "";
            dgvc.FalseValue = false;
            dgvc.TrueValue = true;
            // With IndeterminateValue false, a check cell only ever holds true or false, which the
            // (bool) casts in the handlers rely on.
            dgvc.IndeterminateValue = false;
            dataGridView1.Columns.Add(dgvc);

            if (GlobalClass.Language == "zh")
            {
                dataGridView1.Columns.Add("No", "序号");
                dataGridView1.Columns.Add("Name", "数据项名称");
                dataGridView1.Columns.Add("Identifier", "标识符");
                dataGridView1.Columns.Add("Data_format", "数据格式");
                dataGridView1.Columns.Add("Length", "数据长度");
                dataGridView1.Columns.Add("Unit", "单位");
                dataGridView1.Columns.Add("Image_Area", "(3XXXX区)映射地址");
            }
            else 
            {
                dataGridView1.Columns.Add("No", "No");
                dataGridView1.Columns.Add("Name", "Data item name");
                dataGridView1.Columns.Add("Identifier", "Identifier");
                dataGridView1.Columns.Add("Data_format", "Data format");
                dataGridView1.Columns.Add("Length", "Length");
                dataGridView1.Columns.Add("Unit", "Unit");
                dataGridView1.Columns.Add("Image_Area", "(3XXXX)Address");
            }

            dataGridView1.Columns[0].Width = 30;
            dataGridView1.Columns[0].MinimumWidth = 30;
            dataGridView1.Columns[1].Width = 60;
            dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns[2].Width = 250;
            dataGridView1.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns[3].Width = 60;
            dataGridView1.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns[4].Width = 60;
            dataGridView1.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns[5].Width = 60;
            dataGridView1.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns[6].Width = 60;
            dataGridView1.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns[7].Width = 150;
            // Columns 1 to 6 are fixed. Column 7 is locked or unlocked per cell by InitSetRowCheck
            // and SetRowCheck, so only checked rows accept an address.
            dataGridView1.Columns[1].ReadOnly = true;
            dataGridView1.Columns[2].ReadOnly = true;
            dataGridView1.Columns[3].ReadOnly = true;
            dataGridView1.Columns[4].ReadOnly = true;
            dataGridView1.Columns[5].ReadOnly = true;
            dataGridView1.Columns[6].ReadOnly = true;

            // The Length column is hidden but still filled by ShowTableinfo.
            dataGridView1.Columns[5].Visible = false;


            ShowTableinfo();

            // Needs at least one row; Rows[0] throws on an empty table.
            dataGridView1.Rows[0].Cells[0].Selected = true;
        }


        private void dataGridView1_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
        }



        /// <summary>
        /// Confirms the selection. Checked rows become values_Return and are passed to Image_Area
        /// for area 3, then saved items that are no longer present are returned.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            values_Return.Clear();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // Each check cell holds a bool, because ShowTableinfo passes every row through
                // InitSetRowCheck.
                if ((bool)row.Cells[0].Value)
                {
                    ValuesCheck valueCheck;
                    valueCheck.num = row.Index;

                    // A checked row without an address stops the confirmation. The message names
                    // the item and the address cell is opened for editing. DialogResult stays
                    // unset, so the form stays open, while entries and Image_Area calls already
                    // made for earlier rows remain.
                    if (row.Cells[7].Value == null || row.Cells[7].Value.ToString() == "")
                    {
                        if (GlobalClass.Language == "zh")
                            MessageBox.Show(row.Cells[2].Value.ToString() + "的映射地址没有设置数据。");
                        else
                             MessageBox.Show(row.Cells[2].Value.ToString() + "mapping address data is not set."); 
                        dataGridView1.Rows[row.Index].Cells[7].Selected = true;
                        dataGridView1.BeginEdit(true);

                        return;
                    }
                    // Base-16 parsing accepts both "0x0010", written by the edit handlers, and
                    // "0010", written by ShowTableinfo; both give 16.
                    valueCheck.Value = Convert.ToInt32(row.Cells[7].Value.ToString(), 16);
                    values_Return.Add(valueCheck);
                    Image_Area.GetSpecialArea(3, valueCheck.Value, AddressInterval);
                }
            }
            // ValuesCheck values are compared field by field, so a saved item whose row or address
            // changed counts as gone, and its old address is returned to area 3.
            foreach(ValuesCheck selVal in tableInfo.valuesList)
            {
                if(!values_Return.Contains(selVal))
                {
                    Image_Area.ReturnArea(3, selVal.Value);
                }
            }
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        #region 函数

        /// <summary>
        /// Adds one row per versionTable row, copying table columns 0 to 4 into cells 2 to 6 and
        /// the row index into cell 1. Every row starts unchecked and grey. Saved items are then
        /// ticked and shown with four hex digits and no prefix, so 16 becomes "0010". No range is
        /// reserved here.
        /// </summary>
        private void ShowTableinfo()
        {

            for (int i = 0; i < tableInfo.versionTable.GetLength(0); i++)
            {
                dataGridView1.Rows.Add();
                dataGridView1.Rows[i].Cells[1].Value = i;
                dataGridView1.Rows[i].Cells[2].Value = tableInfo.versionTable[i, 0];
                dataGridView1.Rows[i].Cells[3].Value = tableInfo.versionTable[i, 1];
                dataGridView1.Rows[i].Cells[4].Value = tableInfo.versionTable[i, 2];
                dataGridView1.Rows[i].Cells[5].Value = tableInfo.versionTable[i, 3];
                dataGridView1.Rows[i].Cells[6].Value = tableInfo.versionTable[i, 4];
                
                InitSetRowCheck(i, false);
            }

            for (int i = 0; i < tableInfo.valuesList.Count; i++)
            {
                dataGridView1.Rows[tableInfo.valuesList[i].num].Cells[0].Value = true;
                dataGridView1.Rows[tableInfo.valuesList[i].num].Cells[7].Value = tableInfo.valuesList[i].Value.ToString("X4");
                InitSetRowCheck(tableInfo.valuesList[i].num, true);
            }

            // Header state follows the count: all rows give Checked, some give Indeterminate, and
            // none keeps the designer default.
            if (tableInfo.valuesList.Count == tableInfo.versionTable.GetLength(0))
            {
                checkBox1.CheckState = CheckState.Checked;
            }
            else if (tableInfo.valuesList.Count > 0)
            {
                checkBox1.CheckState = CheckState.Indeterminate;
            }

            CheckedNum = tableInfo.valuesList.Count;
            label_CheckNum.Text = CheckedNum.ToString();
        }



        /// <summary>
        /// Display-only counterpart of SetRowCheck, used while loading. It sets the check value,
        /// the text colour and the lock on the address cell, but never touches list_Temp.
        /// </summary>
        private void InitSetRowCheck(int RowIndex, bool Checked)
        {

            if (Checked)
            {
                dataGridView1.Rows[RowIndex].Cells[0].Value = true;
                dataGridView1.Rows[RowIndex].Cells[1].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[2].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[3].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[4].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[5].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[6].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[7].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[7].ReadOnly = false;

            }
            else
            {
                dataGridView1.Rows[RowIndex].Cells[0].Value = false;
                dataGridView1.Rows[RowIndex].Cells[1].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[2].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[3].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[4].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[5].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[6].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[7].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[7].ReadOnly = true;
            }

        }


        /// <summary>
        /// Checks or unchecks a row and reserves or releases its address range. The two handlers
        /// are detached first, so these writes do not re-enter CellValueChanged and CellValidating.
        /// They are reattached at the end.
        /// </summary>
        private void SetRowCheck(int RowIndex, bool Checked)
        {

            dataGridView1.CellValueChanged -= dataGridView1_CellValueChanged;
            dataGridView1.CellValidating -= dataGridView1_CellValidating;
            if (Checked)
            {
                dataGridView1.Rows[RowIndex].Cells[0].Value = true;
                dataGridView1.Rows[RowIndex].Cells[1].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[2].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[3].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[4].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[5].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[6].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[7].Style.ForeColor = Color.Black;
                dataGridView1.Rows[RowIndex].Cells[7].ReadOnly = false;

                // The suggested start is one past the end of the last node, which is the highest
                // range when the list is sorted. For example, a last node {0,3} with interval 4
                // gives "0x0004" and reserves 4 to 7. An empty list gives "0x0000" and the range 0
                // to AddressInterval - 1.
                string ss;
                if (list_Temp.Count == 0)
                {
                    ss = "0";
                }
                else
                {
                    ss = (list_Temp[list_Temp.Count - 1].end + 1).ToString();
                }
                //智能建议地址
                if (list_Temp.Count == 0)
                {
                    dataGridView1.Rows[RowIndex].Cells[7].Value = "0x" + ss.Replace("0X", "").PadLeft(4, '0');
                }
                else
                {
                    dataGridView1.Rows[RowIndex].Cells[7].Value = "0x" + (list_Temp[list_Temp.Count - 1].end + 1).ToString("X4").PadLeft(4, '0');

                }
                if (list_Temp.Count > 0)
                {
                    AreaNode dl_TIdAddress;
                    dl_TIdAddress.start = list_Temp[list_Temp.Count - 1].end + 1;
                    dl_TIdAddress.end = list_Temp[list_Temp.Count - 1].end + AddressInterval;
                    //查看是否有空位。
                    int index = IsAddressUsed(list_Temp, dl_TIdAddress.start, AddressInterval);
                    list_Temp.Insert(index, dl_TIdAddress);
                }
                else
                {
                    AreaNode dl_TIdAddress;
                    dl_TIdAddress.start = 0;
                    dl_TIdAddress.end =AddressInterval -1;
                    list_Temp.Insert(0, dl_TIdAddress);
                }
            }
            else
            {
                dataGridView1.Rows[RowIndex].Cells[0].Value = false;
                dataGridView1.Rows[RowIndex].Cells[1].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[2].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[3].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[4].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[5].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[6].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[7].Style.ForeColor = Color.Gray;
                dataGridView1.Rows[RowIndex].Cells[7].ReadOnly = true;
                // Releases the range whose start equals the address in cell 7; the cell must hold
                // a parsable hex address here.
                ReturnArea(Convert.ToInt32(dataGridView1.Rows[RowIndex].Cells[7].Value.ToString(), 16));
            }
            dataGridView1.CellValidating += dataGridView1_CellValidating;
            dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
        }

        void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Normalises the address column to "0x" plus at least four hex digits. Prefixed input
            // keeps its digits, so "0x1a" becomes "0x001A". Unprefixed input was decimal, so the
            // value comes from ivalueSetTemp, and "26" also becomes "0x001A". The handler detaches
            // itself while it writes.
            if (e.ColumnIndex == 7)
            {
                if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "")
                {
                    return;
                }
                string ss = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().ToUpper();

                dataGridView1.CellValueChanged -= dataGridView1_CellValueChanged;
                if (ss.IndexOf("0X") == 0)
                {
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0x" + ss.Replace("0X", "").PadLeft(4, '0');
                }
                else
                {
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0x" + ivalueSetTemp.ToString("X4").PadLeft(4, '0');
                }
                dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
            }


            if (e.ColumnIndex == 0)
            {
                // The row still needs updating only when the check value equals the address cell's
                // lock: a checked row that is still locked, or an unchecked row that is still
                // open. Otherwise SetRowCheck has already been applied.
                if ((bool)dataGridView1.Rows[e.RowIndex].Cells[0].Value != dataGridView1.Rows[e.RowIndex].Cells[7].ReadOnly) return; //勾选状态未变
                SetRowCheck(e.RowIndex, (bool)dataGridView1.Rows[e.RowIndex].Cells[0].Value);
                if (!(bool)dataGridView1.Rows[e.RowIndex].Cells[0].Value)
                {
                    // Unchecking lowers the count and moves the header box to Unchecked or
                    // Indeterminate.
                    CheckedNum--;
                    label_CheckNum.Text = CheckedNum.ToString();
                    if (CheckedNum == 0)
                    {
                        checkBox1.CheckState = CheckState.Unchecked;
                    }
                    else
                    {
                        checkBox1.CheckState = CheckState.Indeterminate;
                    }

                    // A row without an address has nothing to release.
                    if (dataGridView1.Rows[e.RowIndex].Cells[7].Value == null) return;
                    if (dataGridView1.Rows[e.RowIndex].Cells[7].Value.ToString() == "") return;
                    //删除时地址要归位
                    ReturnArea(Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[7].Value.ToString(), 16));
                    // Clears the address so the unchecked row shows none.
                    dataGridView1.Rows[e.RowIndex].Cells[7].Value = "";
                    
                    formArea3.ReFlashArea3();

                }
                else
                {
                    // After ticking, the count and header are updated and the cursor goes into the
                    // address cell holding SetRowCheck's suggestion, so the user can accept or
                    // change it.
                    CheckedNum++;
                    label_CheckNum.Text = CheckedNum.ToString();
                    if (CheckedNum == (tableInfo.versionTable.GetLength(0)))
                    {
                        checkBox1.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        checkBox1.CheckState = CheckState.Indeterminate;
                    }

                    dataGridView1.Rows[e.RowIndex].Cells[7].Selected = true;
                    dataGridView1.BeginEdit(true);
                }
            }
            else
            {
                // Changes in any other column, including the address rewrite above, refresh the
                // area view.
                formArea3.ReFlashArea3();
            }
        }

        /// <summary>
        /// Clicking a row header ticks an unticked row as a check-box click would, reserving the
        /// suggested address. A row already ticked is left alone. EditedFormattedValue reads the
        /// pending value of the cell, and row -1 is the column header.
        /// </summary>
        private void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (!(bool)(dataGridView1.Rows[e.RowIndex].Cells[0] as DataGridViewCheckBoxCell).EditedFormattedValue)
            {
                  SetRowCheck(e.RowIndex, true);
                checkBox1.CheckState = CheckState.Indeterminate;
                dataGridView1.Rows[e.RowIndex].Cells[7].Selected = true;
                CheckedNum++;
                label_CheckNum.Text = CheckedNum.ToString();
                if (CheckedNum == (tableInfo.versionTable.GetLength(0)))
                {
                    checkBox1.CheckState = CheckState.Checked;
                }
                else
                {
                    checkBox1.CheckState = CheckState.Indeterminate;
                }
            }
        }


        /// <summary>
        /// 设置地址，同时要检查重复性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Checks a new address before it is committed. It releases the row's old range, tries
            // to reserve the new one, and cancels the edit on a conflict or bad input. Only the
            // address column of data rows is handled.
            if (e.ColumnIndex != 7 | e.RowIndex == -1) return;
            if (e.FormattedValue == null) return; //如果文本为空，表示一来进页面时没选择，所以直接退出验证

            //如果输入值不变，则返回
            if (e.FormattedValue.Equals(this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)) return;
            try
            {
                //如果是设置为空
                if (e.FormattedValue.ToString() == "")
                {
                    //如果以前就为空，则返回
                    if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) return;
                    // Clearing an address releases its range and unchecks the row.
                    // SetRowCheck(false) locks the cell, and the count and header box are then
                    // lowered.
                    if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "") return;
                    int ivalue = Convert.ToUInt16(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), 16);
                    ReturnArea(ivalue);

                    SetRowCheck(e.RowIndex, false);
                    formArea3.ReFlashArea3();
                    CheckedNum--;
                    label_CheckNum.Text = CheckedNum.ToString();
                    if (CheckedNum == 0)
                    {
                        checkBox1.CheckState = CheckState.Unchecked;
                    }
                    else
                    {
                        checkBox1.CheckState = CheckState.Indeterminate;
                    }
                    return;
                }

                // Input with "0x" is read as hex and anything else as decimal. ToUInt16 limits
                // both to 0 to 65535, so larger values raise OverflowException and non-digits
                // raise FormatException. The decimal value is kept in ivalueSetTemp for
                // CellValueChanged.
                int itmpvalue;
                if (e.FormattedValue.ToString().ToLower().IndexOf("0x") == 0)
                {
                    itmpvalue = Convert.ToUInt16(e.FormattedValue.ToString().ToLower().Replace("0x", ""), 16);
                }
                else
                {
                    itmpvalue = Convert.ToUInt16(e.FormattedValue.ToString(), 10);
                    ivalueSetTemp = itmpvalue;
                }

                // The old range is released before the check, so a row can move onto addresses it
                // held itself. For example, with interval 4, a row at 0x0004 moving to 0x0006 is
                // tested without its own range 4 to 7.
                if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "")
                    {
                        int ivalue = Convert.ToUInt16(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), 16);
                        ReturnArea(ivalue);
                    }
                }

                // On a conflict the old address is reserved again and the edit is cancelled, so
                // the cell keeps its old value.
                if (!GetSpecialArea(itmpvalue, AddressInterval))
                {
                    if (GlobalClass.Language == "zh")
                        MessageBox.Show("地址冲突！请重新设置");
                    else
                        MessageBox.Show("The address conflict! Please reset");
                    //取消输入，旧地址重新占用
                    object oldValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (oldValue != null && oldValue.ToString() != "") GetSpecialArea(Convert.ToUInt16(oldValue.ToString(), 16), AddressInterval);
                    e.Cancel = true;
                }
               
            }
            catch (ArgumentException ee)
            {
                // Also catches the ArgumentOutOfRangeException that IsAddressUsed throws when a
                // range would pass 65535, for example 0xFFFE with interval 4.
                MessageBox.Show(ee.Message);
                e.Cancel = true;

            }
            catch (System.FormatException)
            {
                if (GlobalClass.Language == "zh")
                    MessageBox.Show("地址格式错误");
                else
                     MessageBox.Show("The address format error");
                e.Cancel = true;
            }
            catch (System.OverflowException)
            {
                if (GlobalClass.Language == "zh")
                    MessageBox.Show("地址范围在（0000-FFFF）之间");
                else
                    MessageBox.Show("The address range between (0000 - FFFF)");
                e.Cancel = true;
            }
           
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // CreateForm supplies the view that is shown; its result replaces the stored
            // reference.
            formArea3 = Form_Area3.CreateForm(this);
            formArea3.Show();
            formArea3.ReFlashArea3();
            formArea3.BringToFront();

        }


        /// <summary>
        /// Double-clicking the address cell of an unchecked row ticks it, reserves the suggested
        /// address and opens the editor. Checked rows just get normal editing.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            if (e.ColumnIndex == 7)
            {
                if ((bool)dataGridView1.Rows[e.RowIndex].Cells[0].Value)
                {
                    return;
                }
                
                SetRowCheck(e.RowIndex, true);
                CheckedNum++;
                label_CheckNum.Text = CheckedNum.ToString();
                if (CheckedNum == (tableInfo.versionTable.GetLength(0)))
                {
                    checkBox1.CheckState = CheckState.Checked;
                }
                else
                {
                    checkBox1.CheckState = CheckState.Indeterminate;
                }

                dataGridView1.BeginEdit(true);
            } 
        }

        #endregion

        #region 判断地址是否可用
        /// <summary>  
        /// 判断是否有此空间地址段，是否可以用
        /// </summary>  
        /// <param name="listArea"></param> 
        /// <param name="Start_Addr"></param> 
        /// <param name="length"></param> 
        /// <returns>可用返回插入索引，不可用返回-1</returns>  
        private int IsAddressUsed(List<AreaNode> listArea,int Start_Addr, int length)
        {
            //地址异常
            if (Start_Addr < 0 || length < 0 || Start_Addr + length > 65535) throw new ArgumentOutOfRangeException(); 

            //如果没人用该区域，则直接返回0
            if (listArea.Count == 0) return 0;

            // Returns the index at which the range keeps the list in ascending order, or -1 on
            // overlap. Starts below 0, negative lengths and ranges passing 65535 throw. The scan
            // stops at the first node that starts after the requested end, and the range fits only
            // if it also starts after the previous node's end. With nodes {0,3} and {8,11}, start
            // 4 with length 4 gives {4,7} and index 1, while start 2 gives {2,5}, which overlaps
            // {0,3} and returns -1.
            int iIndex = -1;


            AreaNode tmpArea;
            tmpArea.start = Start_Addr;
            tmpArea.end = Start_Addr + length - 1;

            //比较 listArea中给定起始地址在什么范围
            int i = 0;
            for (i = 0; i < listArea.Count; i++)
            {
                //当该段起始值大于要求的结束值
                if (listArea[i].start > tmpArea.end)
                {
                    if (i == 0)
                    {
                        iIndex = 0;
                        break;
                    }
                    //且要大于前一个结束值
                    else if (tmpArea.start > listArea[i - 1].end)
                    {
                        iIndex = i;
                        //不是第一个则可以返回
                        break;
                    }
                    else
                    {
                        iIndex = -1; //说明有冲突，并跳出
                        break;
                    }

                }
            }

            //如果循环到最后都没有找到位置，则与最后一个比较
            if (i == listArea.Count)
            {
                //如果前一个结束地址小于要比较的起始地址，则可以加入
                if (listArea[i - 1].end < tmpArea.start)
                {
                    // When no node starts after the requested end, the range fits only past the
                    // last node's end; Count is then returned so the node is appended.
                    iIndex = i;
                }
                else
                {
                    iIndex = -1; //说明有冲突，并跳出
                }
            }

            return iIndex;
        }
        #endregion

        #region 设置区域
        /// <summary>  
        /// 判断是否有此空间地址段，是否可以用,如果可以用，则用
        /// </summary>  
        /// <param name="Start_Addr"></param> 
        /// <param name="length"></param> 
        /// <returns>可用返回True，不可用返回false</returns>  
        public bool GetSpecialArea(int Start_Addr, int length)
        {
            // Reserves Start_Addr to Start_Addr + length - 1 in list_Temp at its sorted position.
            // It returns false and changes nothing on overlap.
            AreaNode area;
            area.start = Start_Addr;
            area.end = Start_Addr + length - 1;
            //判断是否有空区域
            int iIndex = IsAddressUsed(list_Temp, Start_Addr, length);

            //如果该区域已被占用，则返回
            if (iIndex == -1) return false;

            list_Temp.Insert(iIndex, area); //插入成功

            return true;
        }
        #endregion

        #region 归还区域
        public void ReturnArea(int Start_Addr)
        {
            // Removes the first node whose start equals Start_Addr, so only a range's start
            // address releases it. If no node matches, nothing changes.
            for (int i = 0; i < list_Temp.Count; i++)
            {
                if (list_Temp[i].start == Start_Addr)
                {
                    list_Temp.RemoveAt(i);
                    return;
                }

            }
        }
        #endregion

        private void checkBox1_Click(object sender, EventArgs e)
        {
            // AutoCheck is off, so this handler cycles the state itself. Checked or Indeterminate
            // goes to Unchecked and clears rows and addresses; Unchecked goes to Checked for every
            // row.
            switch(checkBox1.CheckState)
            {            
                case CheckState.Checked:
                    checkBox1.CheckState = CheckState.Unchecked;
                    CheckedNum = 0;
                    label_CheckNum.Text = CheckedNum.ToString();
                    // Every row is unchecked, and its address is released and cleared.
                    for (int i = 0; i < tableInfo.versionTable.GetLength(0); i++)
                    {
                        SetRowCheck(i, false);

                        if (dataGridView1.Rows[i].Cells[7].Value != null)
                        {
                            if (dataGridView1.Rows[i].Cells[7].Value.ToString() != "")
                            {
                                //删除时地址要归位
                                ReturnArea(Convert.ToInt32(dataGridView1.Rows[i].Cells[7].Value.ToString(), 16));
                                dataGridView1.Rows[i].Cells[7].Value = "";
                            }
                        }
                    }
                    break;
                case CheckState.Indeterminate:
                    checkBox1.CheckState = CheckState.Unchecked;
                    CheckedNum = 0;
                    label_CheckNum.Text = CheckedNum.ToString();
                    // Only rows that are currently ticked go through SetRowCheck(false), which
                    // parses the address in cell 7.
                    for (int i = 0; i < tableInfo.versionTable.GetLength(0); i++)
                    {
                        if ((bool)dataGridView1.Rows[i].Cells[0].Value)
                        {
                            SetRowCheck(i, false);
                            if (dataGridView1.Rows[i].Cells[7].Value != null)
                            {
                                if (dataGridView1.Rows[i].Cells[7].Value.ToString() != "")
                                {
                                    //删除时地址要归位
                                    ReturnArea(Convert.ToInt32(dataGridView1.Rows[i].Cells[7].Value.ToString(), 16));
                                    dataGridView1.Rows[i].Cells[7].Value = "";
                                }
                            }
                        }
                    }

                    break;
                case CheckState.Unchecked:
                    checkBox1.CheckState = CheckState.Checked;
                    CheckedNum = tableInfo.versionTable.GetLength(0);
                    label_CheckNum.Text = CheckedNum.ToString();
                    // Each row gets the next suggestion past the highest range. With an empty list
                    // and interval 4, three rows receive 0x0000, 0x0004 and 0x0008.
                    for (int i = 0; i < tableInfo.versionTable.GetLength(0); i++)
                    {
                        SetRowCheck(i, true);
                    }
                    break;
            }
            // Refreshes the area view for all three cases.
            formArea3.ReFlashArea3();

        }


        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check-box edit at once, so CellValueChanged runs on the click rather than
            // when the cell loses focus.
            if (this.dataGridView1.CurrentCell.ColumnIndex == 0) // 选择列触发
            {
                if (this.dataGridView1.IsCurrentCellDirty)
                {
                    this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }



        private void Form_DL_T_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The area view is closed along with this form.
            formArea3.Dispose();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ends the edit on the check column so the click is committed straight away.
            if (e.ColumnIndex == 0) dataGridView1.EndEdit();
        }

    }
}
