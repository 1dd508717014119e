using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Data2Graph_Converter.Properties;
using new_ixnetix_180925;
using ZedGraph;

namespace Data2Graph_Converter
{
    /// <summary>
    /// Main window: opens a log file, lists the chosen channels and plots them over time.
    /// </summary>
    public class Form1 : Form
    {
        private GlobalData globalData = GlobalData.getInstance();
        private FileWorker fileWorker = new FileWorker();
        private DataWorker dataWorker = new DataWorker();

        internal ZedGraphControl zedGraph = new ZedGraphControl();
        /// <summary>
        /// Names of the plotted channels; this is the list that writeConfiguration saves.
        /// </summary>
        internal ListBox lb_params = new ListBox();
        internal List<Pane_Format_Data> paneFormatData = new List<Pane_Format_Data>();

        public Form1()
        {
            Text = Defines.FORM1_TEXT;
            ClientSize = new System.Drawing.Size(1000, 600);

            ToolStripMenuItem fileMenu = new ToolStripMenuItem(Resources.MAIN_WIN_TOOLSTRIP_FILE_TXT);
            fileMenu.DropDownItems.Add(Resources.MAIN_WIN_TOOLSTRIP_FILE_OFILE_TXT, null, openFile_Click);
            fileMenu.DropDownItems.Add("Save settings", null, saveSettings_Click);
            fileMenu.DropDownItems.Add("Report", null, report_Click);
            fileMenu.DropDownItems.Add(Resources.MAIN_WIN_TOOLSTRIP_FILE_EXIT_TXT, null, exit_Click);
            MenuStrip menuStrip = new MenuStrip();
            menuStrip.Items.Add(fileMenu);

            zedGraph.Dock = DockStyle.Fill;
            zedGraph.GraphPane.XAxis.Type = AxisType.Date;
            lb_params.Dock = DockStyle.Right;

            // The control added last is docked first, so the menu and the list take their edges
            // before the graph fills the rest.
            Controls.Add(zedGraph);
            Controls.Add(lb_params);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
        }

        private void openFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = Defines.OPEN_LOG_FILTER;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    openLogFile(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Loads a log file, reads its version's settings into the list and plots the listed
        /// channels. The curves of the file opened before are replaced.
        /// </summary>
        internal void openLogFile(string filePath)
        {
            // The table cache is shared by all versions, so it is cleared before the new file's
            // version picks its tables.
            Defines.ResetDataArr();
            fileWorker.ReadFile(filePath);

            if (!dataWorker.getHeader(globalData.FileContent))
                return;

            List<byte> recordsData = dataWorker.getRecordsData(globalData.FileContent);
            if (recordsData == null)
                return;

            dataWorker.prepareRecordsData(recordsData);
            fileWorker.readConfiguration(lb_params);
            plotData();
        }

        /// <summary>
        /// One curve per listed channel. A record's sample group is spread evenly over the save
        /// period after its timestamp; a single value is one point at the timestamp.
        /// </summary>
        private void plotData()
        {
            GraphPane pane = zedGraph.GraphPane;
            ColorSymbolRotator rotator = new ColorSymbolRotator();

            pane.CurveList.Clear();
            paneFormatData.Clear();

            foreach (var name in lb_params.Items)
            {
                int index1, index2;
                Defines.GetIndexes(GlobalData.DataArr, name.ToString(), out index1, out index2);
                if (index1 < 0)
                    continue;

                List<double> xData = new List<double>();
                List<double> yData = new List<double>();
                for (int k = 0; k < globalData.getRecordsCount(); k++)
                {
                    CommonRecordData record = globalData.getRecord(k);
                    object value = record[index1, index2];
                    double[] samples = value as double[];

                    if (samples != null)
                    {
                        for (int j = 0; j < samples.Length; j++)
                        {
                            xData.Add(new XDate(record.timeStamp.AddSeconds(j * (double)globalData.getSavePeriod() / samples.Length)));
                            yData.Add(samples[j]);
                        }
                    }
                    else
                    {
                        xData.Add(new XDate(record.timeStamp));
                        yData.Add(Convert.ToDouble(value));
                    }
                }

                Pane_Format_Data data = new Pane_Format_Data();
                data.AxisName = name.ToString();
                data.AxisType = Defines.GetLineType(index1);
                data.XAxisData = xData.ToArray();
                data.YAxisData = yData.ToArray();
                data.Pane = pane;
                data.LineGraph = pane.AddCurve(data.AxisName, data.XAxisData, data.YAxisData, rotator.NextColor, SymbolType.None);
                if (data.AxisType == "Digital")
                    data.LineGraph.Line.StepType = StepType.ForwardStep;
                paneFormatData.Add(data);
            }

            zedGraph.AxisChange();
            zedGraph.Invalidate();
        }

        private void saveSettings_Click(object sender, EventArgs e)
        {
            fileWorker.writeConfiguration(lb_params, null, null);
        }

        /// <summary>
        /// Saves the graph as the image that the report's HTML shows, then writes the report.
        /// </summary>
        private void report_Click(object sender, EventArgs e)
        {
            using (FileStream fs = new FileStream(Defines.CONFIG_FILE_PATCH + "image.png", FileMode.Create))
            {
                zedGraph.GetImage().Save(fs, ImageFormat.Png);
            }
            fileWorker.createReportFile("report.html", DateTime.Now.ToString());
        }

        private void exit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
