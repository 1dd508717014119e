/*
 * Checks the settings file that writeConfiguration writes for log version 100, and the integer
 * reads of getData. Each write test sets LogVersion and GlobalData.DataArr itself, since the file
 * name and the #DIN and #DOUT parts come from them, and deletes the file in finally so later tests
 * see the defaults.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Data2Graph_Converter.Tests
{
    public class FileWorkerTests
    {
        [Fact]
        public void WriteConfiguration_WritesVersionFileLayout()
        {
            GlobalData globalData = GlobalData.getInstance();
            Defines.ResetDataArr();
            globalData.LogVersion = 100;
            // The version picks CFG_C6_FILE_NAME as the target, and these tables supply the #DIN
            // and #DOUT pairs.
            GlobalData.DataArr = Defines.C6_100_DataArr;
            ListBox lb = new ListBox();
            lb.Items.Add("A");
            lb.Items.Add("B");
            CheckBox[] checkBoxes = { new CheckBox { Checked = true }, new CheckBox(), new CheckBox { Checked = true } };
            TextBox[] textBoxes = { new TextBox { Text = "10" }, new TextBox { Text = "20" }, new TextBox { Text = "30" } };

            try
            {
                // 5 is 1 + 4, bit 0 and bit 2 for the first and third boxes, the checked ones; the
                // three text values follow in order.
                Assert.True(new FileWorker().writeConfiguration(lb, checkBoxes, textBoxes));

                // The null slot at the end of the digital outputs writes no pair.
                Assert.Equal("#1;A;B;#CFG;5;10;20;30;#DIN;1:0;2:0;3:0;4:0;5:0;#DOUT;5:0;6:0;7:0;8:0;9:0;10:0;11:0;12:0;13:0;14:0;15:0;16:0;",
                    File.ReadAllText(Defines.CONFIG_FILE_PATCH + Defines.CFG_C6_FILE_NAME));
            }
            finally
            {
                LogFile.DeleteSettings(100);
            }
        }

        [Fact]
        public void WriteConfiguration_SeparatesOutputsWithoutInputs()
        {
            GlobalData globalData = GlobalData.getInstance();
            Defines.ResetDataArr();
            globalData.LogVersion = 100;
            Defines.CommonData[][] dataArr = Defines.C6_100_DataArr;
            // Group 2 is null and group 3 keeps only its first entry, so #DOUT follows #CFG
            // directly with a single pair.
            GlobalData.DataArr = new Defines.CommonData[][] { dataArr[0], dataArr[1], null, new Defines.CommonData[] { dataArr[3][0] } };
            ListBox lb = new ListBox();
            lb.Items.Add("A");

            try
            {
                // Null check boxes and text boxes are accepted; the #CFG part then holds a 0 with
                // no values after it.
                Assert.True(new FileWorker().writeConfiguration(lb, null, null));
                Assert.Equal("#1;A;#CFG;0;#DOUT;5:0;", File.ReadAllText(Defines.CONFIG_FILE_PATCH + Defines.CFG_C6_FILE_NAME));
            }
            finally
            {
                LogFile.DeleteSettings(100);
            }
        }

        [Fact]
        public void GetData_ReadsIntShortOrZero()
        {
            byte[] buffer = { 0xAA, 0x01, 0x02, 0x03, 0x04, 0xFF, 0xFF };
            FileWorker fileWorker = new FileWorker();

            // Four bytes from offset 1 are read little-endian: 01 02 03 04 gives 0x04030201.
            Assert.Equal(0x04030201, fileWorker.getData(buffer, 1, 4));
            Assert.Equal(0x030201, fileWorker.getData(buffer, 1, 3));
            // Length 2 reads a signed short: 0xFFFF gives -1, not 65535.
            Assert.Equal(-1, fileWorker.getData(buffer, 5, 2));
            // Length 1 is not decoded; the 0xAA byte still gives 0.
            Assert.Equal(0, fileWorker.getData(buffer, 0, 1));
        }
    }
}
