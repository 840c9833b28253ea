using System.Reflection;
using System.Windows.Forms;
using QUALETRO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUALETRO.Tests
{
    public class FormConfigTests
    {
        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void Start_ShowsTheThreeRootNodesAndTheModbusTcpSettings()
        {
            using (Form_Config form = new Form_Config())
            {
                TreeView tree = Field<TreeView>(form, "treeView_Nodes");
                DataGridView grid = Field<DataGridView>(form, "dataGridView_Config");

                Assert.Equal(new[] { "Modbus-TCP Server", "Modbus-RTU(COM1)", "DL/T645(COM2)" },
                    new[] { tree.Nodes[0].Text, tree.Nodes[1].Text, tree.Nodes[2].Text });
                Assert.Equal(7, grid.Rows.Count);
                Assert.Equal("192.168.1.254", grid.Rows[1].Cells[1].Value);
                Assert.Equal("1024", grid.Rows[5].Cells[1].Value);
            }
        }
    }
}
