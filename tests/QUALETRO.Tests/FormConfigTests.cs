using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QUALETRO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUALETRO.Tests
{
    public class FormConfigTests
    {
        /// <summary>
        /// Reads a private instance field by its name. A renamed or misspelt field makes GetField
        /// return null, so the test fails with a NullReferenceException instead of passing.
        /// </summary>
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

        [Theory]
        [InlineData("en", "File", "Item")]
        [InlineData("zh", "文件", "项目")]
        public void Language_InConfigXml_ChoosesTheMenusAndTheGridHeadings(string language, string fileMenu, string heading)
        {
            // Saved so that the finally block can restore it, because building the form in Chinese
            // can change the thread's UI culture.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // Written before the form is built, since the menu and heading texts checked below are
            // already set when the constructor returns.
            File.WriteAllText("Config.xml", "<root><language>" + language + "</language></root>");
            try
            {
                using (Form_Config form = new Form_Config())
                {
                    Assert.Equal(fileMenu, Field<ToolStripMenuItem>(form, "文件ToolStripMenuItem").Text);
                    Assert.Equal(heading, Field<DataGridView>(form, "dataGridView_Config").Columns[0].HeaderText);
                }
            }
            finally
            {
                // Config.xml, the culture and GlobalClass.Language are shared by every test, which
                // is why parallel runs are disabled for the assembly; later tests expect English.
                File.Delete("Config.xml");
                Thread.CurrentThread.CurrentUICulture = culture;
                GlobalClass.Language = "en";
            }
        }
    }
}
