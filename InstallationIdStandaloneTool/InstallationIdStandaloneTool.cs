/*
 * Shows this machine's installation id next to the product and tool versions, and copies them to
 * the clipboard as one text block with the name, company and location typed into the window. The
 * constructor fills the id and version labels once at startup. GetResults reads every field only
 * when the copy button is clicked, so edits made before clicking are included.
 */
namespace InstallationIdStandaloneTool
{
    public partial class App : System.Windows.Application
    {
    }
}


namespace InstallationIdStandaloneTool
{
    public partial class MainWindow : System.Windows.Window
    {
        private string mCurrentToolVersion = "20200623B";
        public MainWindow()
        {
            this.InitializeComponent();
            this.InstallationId.Text = ToolControlOperations.LicensingHelper.GetInstallationId(false);
            // The product version comes first and the tool build string is appended after the
            // slash, so both reach the vendor in one line.
            this.SoftwareVersion.Text = ToolControlSystem.LocalizedText.GUIStrings.SoftwareVersion + ": " + ToolControlSystem.ToolControlConsts.SoftwareVersion + " / " + mCurrentToolVersion;
        }
        private string GetResults()
        {
            // Each entry becomes one "label: value" line joined by CRLF, and the installation id
            // comes last. The version line already carries its own label.
            return this.SoftwareVersion.Text + "\r\n" +
                ToolControlSystem.LocalizedText.GUIStrings.Name + ": " + this.Name.Text + "\r\n" +
                ToolControlSystem.LocalizedText.GUIStrings.Company + ": " + this.Company.Text + "\r\n" +
                ToolControlSystem.LocalizedText.GUIStrings.Location + ": " + this.Location.Text + "\r\n" +
                ToolControlSystem.LocalizedText.GUIStrings.InstallationId + ": " + this.InstallationId.Text;
        }

        private void CopyToClipboard_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Clipboard.SetText(this.GetResults());
            System.Windows.MessageBox.Show("Results Copied to Clipboard");
        }
        private void SendEmail_Click(object sender, System.Windows.RoutedEventArgs e) { }
    }
}
