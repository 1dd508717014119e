using System.Windows.Forms;
using Data2Graph_Converter.Properties;

namespace Data2Graph_Converter
{
    /// <summary>
    /// Start-up window with the program's version. Defines reads lbl_version for its messages.
    /// </summary>
    public class SplashScreen : Form
    {
        public Label lbl_version;

        public SplashScreen()
        {
            lbl_version = new Label();
            lbl_version.AutoSize = true;
            lbl_version.Text = string.Format(Resources.ABOUT_LABEL_VERSION, Application.ProductVersion);
            Controls.Add(lbl_version);
        }
    }
}
