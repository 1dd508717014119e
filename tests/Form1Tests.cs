/*
 * Drives Form1 end to end. Each test writes two-record log files to temporary paths, opens them
 * with openLogFile and uses the File menu as a user would. It then checks the channel list, the
 * curves and their points, the saved settings and the report files. Settings files are deleted
 * first where a test needs the version's default channel list, and the log files are removed in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace Data2Graph_Converter.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Single throws unless exactly one File menu item has this text, and PerformClick runs the
        /// same handler a user's click would.
        /// </summary>
        private static void ClickFileMenu(Form1 form, string text)
        {
            ((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        /// <summary>
        /// Version 2 with a 600 s save period, and two records 600 s apart, starting one day after
        /// the epoch.
        /// </summary>
        private static string C5Log()
        {
            // Air dampers (dout bit 7, On 30) is set in the even samples of both records.
            return LogFile.Write(LogFile.Build(2, 600,
                LogFile.C5Record(86400, 235, 0, 1 << 7, 0),
                LogFile.C5Record(87000, 240, 0, 1 << 7, 0)));
        }

        [Fact]
        public void OpenLogFile_PlotsDefaultChannelsAndReplacesCurves()
        {
            string c5Log = C5Log();
            // A version 100 log whose records hold 44 zero bytes between the timestamp and the
            // CRC; its header has no save period field, so the 0 is not written.
            string c6Log = LogFile.Write(LogFile.Build(100, 0,
                LogFile.Record(86400, w => w.Write(new byte[44])), LogFile.Record(86460, w => w.Write(new byte[44]))));
            LogFile.DeleteSettings(2);
            LogFile.DeleteSettings(100);

            try
            {
                using (Form1 form = new Form1())
                {
                    form.openLogFile(c5Log);

                    // Without a settings file, readConfiguration lists the version's defaults.
                    string[] names = { Defines.STRG_SUPP_AIR_TEMP, Defines.STRG_EXTR_AIR_TEMP, Defines.STRG_OUTDOOR_AIR_TEMP,
                        Defines.STRG_SUPP_FAN, Defines.STRG_EXHOUST_FAN, Defines.STRG_AIR_DUMPER, Defines.STRG_ALARM_INDI };
                    Assert.Equal(names, form.lb_params.Items.Cast<string>());
                    CurveList curves = form.zedGraph.GraphPane.CurveList;
                    Assert.Equal(names, curves.Select(c => c.Label.Text));
                    // The first three channels give one value per record, so 2 points; the other
                    // four give six samples per record, so 12 points.
                    Assert.Equal(new[] { 2, 2, 2, 12, 12, 12, 12 }, curves.Select(c => c.Points.Count));

                    // Six samples spread over the 600 s save period: 100 s apart.
                    Assert.Equal(new XDate(new DateTime(1970, 1, 2, 0, 1, 40)).XLDate, curves[3].Points[1].X);
                    // Air dampers has the Digital line type, so plotData draws it with forward
                    // steps.
                    Assert.Equal(StepType.ForwardStep, ((LineItem)curves[5]).Line.StepType);
                    // These are the first record's six samples, with bit 7 set only in the even
                    // dout words.
                    Assert.Equal(new double[] { 30, 0, 30, 0, 30, 0 }, form.paneFormatData[5].YAxisData.Take(6));

                    // Opening a version 100 file clears the C5 curves and plots only that
                    // version's three defaults.
                    form.openLogFile(c6Log);

                    Assert.Equal(new[] { Defines.STRG_C6_SUPPL_TEMP, Defines.STRG_C6_EXTR_TEMP, Defines.STRG_C6_OUTD_TEMP },
                        form.zedGraph.GraphPane.CurveList.Select(c => c.Label.Text));
                }
            }
            finally
            {
                File.Delete(c5Log);
                File.Delete(c6Log);
            }
        }

        [Fact]
        public void ReadConfiguration_ReadsBackSavedChannelsAndLevels()
        {
            string c5Log = C5Log();
            LogFile.DeleteSettings(2);

            try
            {
                using (Form1 form = new Form1())
                {
                    form.openLogFile(c5Log);
                    // The list is replaced by hand; the unknown name is kept and saved even though
                    // it never gets a curve.
                    form.lb_params.Items.Clear();
                    form.lb_params.Items.Add(Defines.STRG_AIR_DUMPER);
                    form.lb_params.Items.Add("No such channel");
                    ((Defines.DigitalData)GlobalData.DataArr[3][7]).On = 99;
                    ClickFileMenu(form, "Save settings");

                    // Opening again rebuilds the tables with On 30, and the saved 99 is set on
                    // them.
                    form.openLogFile(c5Log);

                    Assert.Equal(new[] { Defines.STRG_AIR_DUMPER, "No such channel" }, form.lb_params.Items.Cast<string>());
                    // Only one curve is drawn, because GetIndexes gives -1 for the unknown name
                    // and plotData skips it.
                    LineItem curve = (LineItem)form.zedGraph.GraphPane.CurveList.Single();
                    Assert.Equal(Defines.STRG_AIR_DUMPER, curve.Label.Text);
                    Assert.Equal(new double[] { 99, 0, 99, 0, 99, 0 }, form.paneFormatData[0].YAxisData.Take(6));
                }
            }
            finally
            {
                File.Delete(c5Log);
                LogFile.DeleteSettings(2);
            }
        }

        [Fact]
        public void Report_SavesGraphImageAndHtmlWithDate()
        {
            string c5Log = C5Log();
            string image = Defines.CONFIG_FILE_PATCH + "image.png", report = Defines.CONFIG_FILE_PATCH + "report.html";

            try
            {
                using (Form1 form = new Form1())
                {
                    form.openLogFile(c5Log);
                    // DateTime.Now.ToString drops the fraction of a second, so the parsed date can
                    // fall just before the click; one second of slack covers that.
                    DateTime before = DateTime.Now.AddSeconds(-1);
                    ClickFileMenu(form, "Report");

                    // The first four bytes are the PNG file signature.
                    Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(image).Take(4));
                    string html = File.ReadAllText(report);
                    Assert.Contains("<IMG src=\"image.png\">", html);
                    // The date is the text between "Date: " and the next tag.
                    string date = html.Split(new[] { "Date: " }, StringSplitOptions.None)[1].Split('<')[0];
                    Assert.InRange(DateTime.Parse(date), before, DateTime.Now);
                }
            }
            finally
            {
                File.Delete(c5Log);
                File.Delete(image);
                File.Delete(report);
            }
        }
    }
}
