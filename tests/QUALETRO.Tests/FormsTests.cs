using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MG_S2BLL;
using MG_S2MOD;
using Xunit;
using static QUALETRO.Tests.FormConfigTests;
using static QUALETRO.Tests.GatewayTests;

namespace QUALETRO.Tests
{
    public class FormsTests
    {
        public FormsTests()
        {
            // Image_Area keeps its address ranges in static state. xUnit builds a new instance for
            // each test, so every test starts with the ranges reset.
            Image_Area.Initialization();
        }

        // Answers the modal dialogs (message boxes, file dialogs) that a call opens, in order.
        internal static Timer Answer(params DialogResult[] answers)
        {
            // Answers are used in order, one per dialog. A dialog left over once the queue is
            // empty stays open.
            Queue<DialogResult> queue = new Queue<DialogResult>(answers);
            // A Windows Forms timer ticks on the UI thread. It still fires while a modal dialog
            // runs its own message loop, and that is what lets it answer the dialog. The caller
            // must dispose it so that it stops answering later dialogs.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // Only the last visible modal form is answered, which is the one currently
                // blocking the call.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || queue.Count == 0) return;
                DialogResult answer = queue.Dequeue();
                if (answer == DialogResult.OK && dialog.AcceptButton != null) dialog.AcceptButton.PerformClick(); // a file dialog takes its name on its own button
                // The accept button may already have closed the dialog with its own result; that
                // result is then kept.
                if (dialog.DialogResult == DialogResult.None) dialog.DialogResult = answer;
            };
            timer.Start();
            return timer;
        }

        internal static object Call(object form, string method, params object[] args)
        {
            // An exception thrown by the called method reaches the test wrapped in a
            // TargetInvocationException.
            return form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        // The address map's rows, each as "area start end".
        internal static IEnumerable<string> MapRows(Form_Areas map)
        {
            return Field<ListView>(map, "listView_Areas").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.SubItems[2].Text);
        }

        [Theory]
        [InlineData(Data_type.双精度浮点型, 4)]
        [InlineData(Data_type.单精度浮点型, 2)]
        public void DlT_TickedItemsGetSuggestedAddresses_ConflictsAreRefused_OkStoresThem(Data_type type, int interval)
        {
            NodesManager nodes = new NodesManager();
            // Adds a meter under the third root (level 0, index 2), the DL/T645 port.
            nodes.AddChildNode(Index(0, 2, -1));
            nodes.DL_T645.dt_T645_Spec.data_type = type;
            using (Form_DL_T form = new Form_DL_T("Meter", nodes.GetDT_645TableInfo(Index(1, 0, 2)), nodes))
            {
                DataGridView grid = Field<DataGridView>(form, "dataGridView1");
                grid.Rows[0].Cells[0].Value = true;
                grid.Rows[3].Cells[0].Value = true;
                // A ticked item gets the next free address after the previous item. A double takes
                // 4 registers and a single float takes 2, so row 3 gets 0x0004 or 0x0002.
                Assert.Equal(new object[] { "0x0000", "0x" + interval.ToString("X4") }, new[] { grid.Rows[0].Cells[7].Value, grid.Rows[3].Cells[7].Value });
                // This event-args type has no public constructor, so it is built by reflection.
                // The arguments are column 7, row 3, and half the interval, which falls inside row
                // 0's range 0..interval-1.
                DataGridViewCellValidatingEventArgs conflict = (DataGridViewCellValidatingEventArgs)System.Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                    BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new object[] { 7, 3, "0x" + (interval / 2).ToString("X4") }, null);
                // Answers the message box that refuses the clashing address.
                using (Answer(DialogResult.OK))
                    Call(form, "dataGridView1_CellValidating", grid, conflict);
                Assert.True(conflict.Cancel);
                Assert.False(form.GetSpecialArea(interval, interval));

                // OK with a ticked item that has no address is refused; fixed, the items are stored once
                grid.Rows[3].Cells[7].Value = "";
                using (Answer(DialogResult.OK))
                    Call(form, "button1_Click", null, System.EventArgs.Empty);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                grid.Rows[3].Cells[7].Value = "0x" + interval.ToString("X4");

                Call(form, "button1_Click", null, System.EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new[] { 0, 3 }, form.values_Return.Select(v => v.num));
                Assert.Equal(new[] { 0, interval }, form.values_Return.Select(v => v.Value));
                // Each stored item holds interval registers. For single floats that gives ranges
                // 0..1 and 2..3, so the ranges end at 1 and 3.
                Assert.Equal(new[] { interval - 1, 2 * interval - 1 }, Image_Area.GetAreaList(3).Select(a => a.end));
            }
        }

        [Fact]
        public void AddressMap_ListsTheOccupiedRanges_AndAClosedMapIsNotRefreshed()
        {
            Image_Area.GetInitArea(0);
            // Reserves 10 registers from 0x10, so the range ends at 0x10 + 10 - 1 = 0x19.
            Image_Area.GetSpecialArea(4, 0x10, 10);
            Form_Areas map = Form_Areas.CreateForm();
            map.ReFlashAreas();
            Assert.Equal(new[] { "0x 0x0000 0x0000", "4x 0x0010 0x0019" }, MapRows(map));

            map.Close();
            map.Dispose();
            // Refreshing a map that has been disposed must not throw, and CreateForm must then
            // build a new form rather than hand back the disposed one.
            map.ReFlashAreas();
            Form_Areas reopened = Form_Areas.CreateForm();
            Assert.NotSame(map, reopened);
            // a map opened afresh lists the ranges held at that moment
            Assert.Equal(new[] { "0x 0x0000 0x0000", "4x 0x0010 0x0019" }, MapRows(reopened));
        }

        [Fact]
        public void SaveThenOpen_RebuildsTheTreeAndTheSameConfiguration()
        {
            using (Form_Config form = new Form_Config())
            {
                NodesManager nodes = Configuration(Field<NodesManager>(form, "nodesManager"));
                nodes.ModifyNodes(new ValueInfo { Nodeindex = Index(1, 0, 2), Valueindex = 1, Value = "版本1997" });
                nodes.DL_T645.dt_T645_Spec.data_type = Data_type.单精度浮点型;
                // These two single-float ranges (0..1 and 8..9) match the addresses 0 and 8 given
                // to the items just below.
                Image_Area.GetSpecialArea(3, 0, 2);
                Image_Area.GetSpecialArea(3, 8, 2);
                nodes.SetDT_645TableInfo(Index(1, 0, 2), new List<ValuesCheck> { new ValuesCheck { num = 0, Value = 0 }, new ValuesCheck { num = 30, Value = 8 } });
                nodes.SetNickName(Index(1, 0, 2), "Meter B");
                // Captured before saving, so the reopened model can be compared with it byte for
                // byte.
                byte[] expected = nodes.GetDatas();
                string path = Path.GetTempFileName();
                nodes.SaveFileToXml(path);

                TreeView tree = Field<TreeView>(form, "treeView_Nodes");
                // Selects the third root, so that the selection can be checked after opening.
                Call(form, "treeView_Nodes_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[2], MouseButtons.Left, 1, 0, 0));
                // A stray 0x range is shown on the map and then Image_Area is cleared. The map
                // after opening must therefore come only from the file.
                Image_Area.GetSpecialArea(0, 5, 1);
                Form_Areas map = Field<Form_Areas>(form, "fa");
                map.ReFlashAreas();
                Image_Area.Initialization();
                Assert.True((bool)Call(form, "OpenNewFile", path));

                // the address map lists the opened configuration's ranges and no others
                Assert.Equal(new[] { "1x 0x0000 0x0000", "3x 0x0000 0x0001", "3x 0x0008 0x0009", "4x 0x0000 0x0009" }, MapRows(map));

                // the selected root is named otherwise in the file: the first root is selected
                Assert.Equal("DT/T645 (COM2)", tree.Nodes[2].Text);
                Assert.Equal(0, ((NodeIndex)Call(form, "GetTreeNodeIndex")).Nodeindex);
                Assert.Equal(2, tree.Nodes[1].Nodes[0].Nodes.Count);
                Assert.Equal("Meter B", tree.Nodes[2].Nodes[0].Text);
                Assert.Equal(expected, nodes.GetDatas());
                Assert.Equal(new[] { 1, 9 }, Image_Area.GetAreaList(3).Select(a => a.end));
                Assert.Equal(new[] { 0 }, Image_Area.GetAreaList(4).Select(a => a.start));

                // a file that is no XML or no configuration is refused and the one in use stays
                foreach (string bad in new[] { "not xml", "<a><b/></a>" })
                {
                    // Each bad file also brings up an error box, which is answered with OK.
                    File.WriteAllText(path, bad);
                    using (Answer(DialogResult.OK))
                        Assert.False((bool)Call(form, "OpenNewFile", path));
                    Assert.Equal(2, tree.Nodes[1].Nodes[0].Nodes.Count);
                    Assert.Equal(expected, nodes.GetDatas());
                    Assert.Equal(new[] { 1, 9 }, Image_Area.GetAreaList(3).Select(a => a.end));
                }
                File.Delete(path);

                // the configuration stays in the model when the file cannot be read
                Assert.ThrowsAny<System.Exception>(() => nodes.OpenFileInXml(path));
                Assert.Equal(expected, nodes.GetDatas());
            }
        }

        [Fact]
        public void Close_WithUnsavedEdits_SavingThemClosesCancellingTheSaveDoesNot()
        {
            using (Form_Config form = new Form_Config())
            {
                // FileSaved is private; setting it to false stands for unsaved edits.
                typeof(Form_Config).GetProperty("FileSaved", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, false);
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // Yes to saving, then Cancel in the save dialog: the close must be cancelled.
                using (Answer(DialogResult.Yes, DialogResult.Cancel))
                    Call(form, "Form_Config_FormClosing", form, closing);
                Assert.True(closing.Cancel);

                closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // OK in the save dialog accepts the name it offers, so the file is written and the
                // close goes ahead.
                using (Answer(DialogResult.Yes, DialogResult.OK))
                    Call(form, "Form_Config_FormClosing", form, closing);
                Assert.False(closing.Cancel);
                string saved = Field<string>(form, "filePath");
                Assert.True(File.Exists(saved));
                // Removed so the test leaves no file behind.
                File.Delete(saved);
            }
        }

        [Fact]
        public void Open_CancelledAfterNotSaving_LeavesTheEditsUnsaved()
        {
            using (Form_Config form = new Form_Config())
            {
                PropertyInfo saved = typeof(Form_Config).GetProperty("FileSaved", BindingFlags.NonPublic | BindingFlags.Instance);
                saved.SetValue(form, false);
                // No to saving, then Cancel in the open dialog: nothing is opened and the edits
                // stay marked unsaved.
                using (Answer(DialogResult.No, DialogResult.Cancel))
                    Call(form, "打开文件ToolStripMenuItem_Click", null, System.EventArgs.Empty);
                Assert.False((bool)saved.GetValue(form));
            }
        }
    }
}
