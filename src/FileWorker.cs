/*
 * Loads a whole file into the shared GlobalData.FileContent, saves and restores a
 * semicolon-separated settings text for each log version, decodes integers from a byte buffer, and
 * writes an HTML report page. writeConfiguration builds
 * "#1;names;#CFG;flags;texts;#DIN;on:off;...#DOUT;on:off;" from the list box, check boxes, text
 * boxes and the digital channel groups 2 and 3 of GlobalData.DataArr. readConfiguration parses the
 * same layout back, so the two must keep the section markers and their order in step. The settings
 * path depends on globalData.LogVersion, which must be set before either call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Data2Graph_Converter
{
    class FileWorker
    {
        /// <summary>
        /// The shared instance through which FileContent and LogVersion are read and written.
        /// </summary>
        private GlobalData globalData = GlobalData.getInstance();
        /// <summary>
        /// Byte length of the last file opened by ReadFile, set from the stream length before
        /// reading.
        /// </summary>
        public int realFileSize;

             

        /// <summary>
        /// FileContent is cleared first, so a failed read leaves it null rather than holding an
        /// earlier file. Errors from opening or reading propagate to the caller; after a read that
        /// throws nothing it returns true, including for an empty file.
        /// </summary>
        public bool ReadFile(string filePath)
        {
            globalData.FileContent = null;
            
            FileStream f = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            byte[] byteArray = null;
            try
            {
               
                realFileSize = (int)f.Length;
                byteArray = new byte[realFileSize];
                int count;
                int sum = 0;
                // Stream.Read may return fewer bytes than asked, so reading repeats at offset sum
                // until it returns 0; a 10-byte file read as 6 then 4 fills the array, and the
                // next read asks for 0 bytes and gets 0.
                while ((count = f.Read(byteArray, sum, realFileSize - sum)) > 0)
                {
                    sum += count;
                }
                globalData.FileContent = byteArray;

            }
            finally
            {
                // Runs in finally so the file handle is released even when reading throws.
                f.Close();

            }

           
            if (byteArray != null)  
                return (true);
            return false;
        }

        /// <summary>
        /// Returns false only when write access is refused, after showing a warning; other IO
        /// errors propagate.
        /// </summary>
        public bool writeConfiguration(ListBox lb, CheckBox[] checkBoxes, TextBox[] textBoxes)
        {
            string configuration = "";
            int checkBoxflags = 0;
            string pressureConfig = "";

            if ((checkBoxes != null) && (textBoxes != null))
            {
                for (int i = 0; i < checkBoxes.Length; i++)
                {
                    // Bit i is set when checkBoxes[i] is checked; boxes 0 and 2 checked give 1 | 4
                    // = 5.
                    checkBoxflags |= checkBoxes[i].Checked == true ? (1 << i) : (0 << i);
                }

                // Reads exactly the first three text boxes, so a shorter array throws.
                pressureConfig = ";" + textBoxes[0].Text + ";" + textBoxes[1].Text + ";" + textBoxes[2].Text;
            }

            // With an empty list box nothing is built and an empty string is written, so no
            // sections are saved.
            if (lb.Items.Count != 0)
            {
                configuration = "#1;";
                foreach (var name in lb.Items)
                {
                    configuration += string.Format("{0};", name);
                }
                // Items "A" and "B", flags 5 and texts 1, 2, 3 give "#1;A;B;#CFG;5;1;2;3".
                configuration += string.Format("#CFG;{0}{1}", checkBoxflags, pressureConfig);

                if (GlobalData.DataArr[2] != null)
                {
                    // Each non-null channel adds "On:Off;", so the text ends with ';' and
                    // readConfiguration skips the empty last item this leaves.
                    configuration += ";#DIN;";
                    foreach (Defines.DigitalData btn in GlobalData.DataArr[2])
                    {
                        if (btn != null)
                            configuration += string.Format("{0}:{1};", btn.On, btn.Off);
                    }
                }
                if (GlobalData.DataArr[3] != null)
                {
                    // A #DIN section already ends with ';', so only the case without it needs a
                    // separator before #DOUT.
                    configuration += (GlobalData.DataArr[2] != null ? "" : ";") + "#DOUT;";
                    foreach (Defines.DigitalData btn in GlobalData.DataArr[3])
                    {
                        if (btn != null)
                            configuration += string.Format("{0}:{1};", btn.On, btn.Off);
                    }
                }
            }

            try
            {
                // LogVersion indexes FILE_NAMES; readConfiguration reads back the same path.
                System.IO.File.WriteAllText(Defines.CONFIG_FILE_PATCH + Defines.FILE_NAMES[globalData.LogVersion], configuration);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(Defines.STRG_MESSAGE_4, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Mirror of writeConfiguration: the names between #1 and #CFG go into lb, the #CFG values
        /// are passed over, and the On:Off pairs after #DIN and #DOUT are set, in order, on the
        /// non-null channels of groups 2 and 3. Without a settings file the version's defaults
        /// from GetDefaultCfgStr are read.
        /// </summary>
        public void readConfiguration(ListBox lb)
        {
            string filePath = Defines.CONFIG_FILE_PATCH + Defines.FILE_NAMES[globalData.LogVersion];
            string configuration;

            if (System.IO.File.Exists(filePath))
            {
                configuration = System.IO.File.ReadAllText(filePath);
            }
            else
            {
                Defines.CommonData[] defParArr;
                switch (globalData.LogVersion)
                {
                    case 2:
                        defParArr = Defines.C5_DEFAULT_PAR_ARR;
                        break;
                    case 3:
                        defParArr = Defines.CAREL_DEFAULT_PAR_ARR;
                        break;
                    case Defines.TRV_VER:
                        defParArr = Defines.TRV_DEFAULT_PAR_ARR;
                        break;
                    case 100:
                        defParArr = Defines.C6_100_DEFAULT_PAR_ARR;
                        break;
                    case 101:
                        defParArr = Defines.C6_101_DEFAULT_PAR_ARR;
                        break;
                    default: // Defines.C8_LOG_VER; no other version has a file name above
                        defParArr = Defines.C8_DEFAULT_PAR_ARR;
                        break;
                }
                configuration = Defines.GetDefaultCfgStr(defParArr, GlobalData.DataArr);
            }

            string section = "";
            // Pairs are matched to channels by position: the non-null channels of a group are
            // queued when its marker appears, and each following pair takes the next one, so more
            // pairs than channels make Dequeue throw.
            Queue<Defines.DigitalData> digitals = new Queue<Defines.DigitalData>();

            // Cleared first so the loaded names replace the current list instead of adding to it.
            lb.Items.Clear();
            foreach (string item in configuration.Split(';'))
            {
                if (item.StartsWith("#"))
                {
                    section = item;
                    if ((section == "#DIN") || (section == "#DOUT"))
                    {
                        foreach (Defines.DigitalData btn in GlobalData.DataArr[section == "#DIN" ? 2 : 3])
                        {
                            if (btn != null)
                                digitals.Enqueue(btn);
                        }
                    }
                }
                else if (section == "#1")
                {
                    lb.Items.Add(item);
                }
                // The saved text ends with ';', so the last item is empty.
                else if ((section != "#CFG") && (item.Length != 0))
                {
                    // "12:3" sets On to 12 and Off to 3; byte.Parse throws on text that is not a
                    // number from 0 to 255.
                    string[] levels = item.Split(':');
                    Defines.DigitalData btn = digitals.Dequeue();
                    btn.On = byte.Parse(levels[0]);
                    btn.Off = byte.Parse(levels[1]);
                }
            }
        }

        /// <summary>
        /// Joins the values with ':' and ends with ','; {1, 2, 3} appended to "x" gives "x1:2:3,",
        /// and an empty array returns config unchanged.
        /// </summary>
        private string appendData(string config, int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (i == values.Length - 1)
                    config += values[i].ToString() + ",";
                else
                    config += values[i].ToString() + ":";
            }
            return config;
        }

        /// <summary>
        /// Decodes with BitConverter, so the machine's byte order applies.
        /// </summary>
        public int getData(byte[] myBuffer, int placeInArray, int byteCount)
        {
            // At least four bytes so ToInt32 always has four to read when byteCount is 3; with
            // more than four bytes, only the first four are used.
            byte[] tmpArr = new byte[Math.Max(byteCount, 4)];
            // Three or more bytes are read as a 4-byte int (three bytes are zero-extended). Two
            // bytes are read as a sign-extended short, and fewer than two return 0.
            if (byteCount > 2)
            {
                Buffer.BlockCopy(myBuffer, placeInArray, tmpArr, 0, byteCount);
                // On a little-endian machine bytes 01 02 03 give 0x030201 = 197121.
                return (BitConverter.ToInt32(tmpArr, 0));
            }
            else if (byteCount == 2)
            {
                Buffer.BlockCopy(myBuffer, placeInArray, tmpArr, 0, byteCount);
                // On a little-endian machine bytes FF FF give -1.
                return (BitConverter.ToInt16(tmpArr, 0));
            }
            return (0);
        }

        /// <summary>
        /// Writes a fixed HTML page into the settings folder; the images are referenced by relative
        /// names, so they appear only if they sit beside the saved file.
        /// </summary>
        public void createReportFile(string fileName, string date)    //Report
        {
            string filePath = Defines.CONFIG_FILE_PATCH + fileName;
            // An error while creating the file is passed over; one while writing it is shown in
            // a message.
            if (!System.IO.File.Exists(filePath))
            {
                try
                {
                    FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
                    fs.Close();
                }
                catch { }
            }
            // date is inserted as given, once in the header row and once in the footer.
            string str = "<HTML><HEAD><TITLE>Raport</TITLE>\r\n</HEAD><BODY>\r\n<table border =\"0\" width=\"100%\">\r\n" +
"  <tr>\r\n    <td width=\"1\"><IMG src=\"img_log_ploter.png\" style=\"width:30px;height:30px;\"></td>\r\n" +
"    <td style =\"font-family: Calibri; font-size: 22px;\">LogPlotter</td>\r\n    <td width=\"15\"><IMG src=\"obrobex_logo.png\"></td>\r\n  </tr>\r\n" +
"  <tr>\r\n    <td colspan = \"3\"><hr></hr></td>\r\n  </tr>\r\n  <tr>\r\n    <td colspan = \"3\" style = \"font-family: Calibri; font-size: 12px;\">Date: " + date + "</td>\r\n" +
"  </tr>\r\n  <tr>\r\n    <td colspan = \"3\" align=\"center\"></BR><IMG src=\"image.png\"></BR></BR></td>\r\n  </tr>\r\n  <tr>\r\n    <td colspan = \"3\"><hr></hr></td>" +
"  </tr>\r\n  <tr>\r\n    <td colspan = \"2\" style = \"font-family: Calibri; font-size: 12px;\">Obrobex UAB, Sample str. 1, 00000 Sampletown, Phone: +000 0 000 00 00, www.obrobex.example</td>\r\n" +
"    <td style = \"font-family: Calibri; font-size: 12px; text-align:right;\">LogPlotter " + date + "</td>" + "\r\n  </tr>\r\n</table>\r\n</BODY>\r\n</HTML>\r\n";
            try
            {
                // Overwrites any earlier report with the same name.
                System.IO.File.WriteAllText(filePath, str);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
