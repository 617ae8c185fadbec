/*
 * Collects the bundle's save path and upload choices for the log collection wizard, and checks
 * disk space and the case number before moving on. StartStep fills the controls from the shared
 * LogCollectionGuiContext, then enables or disables them; every edit, browse or checkbox change
 * goes through EvaluateButtons again. Next runs the space check, the large-size warning and, when
 * uploading, the case number prompt. If none of these stops it, SaveData writes the controls back
 * into the context and the wizard moves forward. Prev also saves, so choices survive going back.
 * The Tweaks flags decide which upload options show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Ixdavan.Infra.IO.Serialization;
using InstallerInfra;
using Ixdavan.Infra;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Managers.Support.LogCollector;
using Ixdavan.Zalrolin.Services.LogCollector.LogUpload;
using Microsoft.VisualBasic;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace LogCollectorGui
{
    public partial class LogCollectorCollectionDetailsStep : UserControl, IGuiWizardStep, IWizardActions
    {
        IWizardActions m_wizardActions;
        readonly LogCollectionGuiContext m_data;
        Button m_nextButton;
        /// <summary>
        /// Takes the sites and the megabytes needed, and returns an empty string when there is
        /// room, or else a message to show.
        /// </summary>
        Func<List<SiteIdentifier>, int, string> m_validateEnoughSpaceInDisk;
        static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        readonly ToolTip m_toolTip;

        public LogCollectorCollectionDetailsStep(LogCollectionGuiContext data, Func<List<SiteIdentifier>, int, string> validateEnughSpaceInDisk)
        {
            InitializeComponent();
            // When S3 is off, the server host names are added to the site labels. The method click
            // handlers are wired only when the protocol box is shown.
            if (Tweaks.Get<LogCollectionTweaksRepository>().IsS3UploadOn.Value)
            {
                UploadToS3RadioButton.Visible = true;
            }
            else
            {
                europeFtpRadio.Text += " (ftp-emea.logs.example)";
                usFtpRadio.Text += " (ftp-us.logs.example)";
            }

            if (Tweaks.Get<LogCollectionTweaksRepository>().IsFtpUploadSupported.Value)
            {
                protocolGroupBox.Visible = true;
                FtpProtocolRadioButton.Click += FtpProtocolRadioButton_Click;
                httpProtocolRadioButton.Click += FtpProtocolRadioButton_Click;
                UploadToS3RadioButton.Click += UploadToS3RadioButton_Click;
            }
            

            m_data = data;
            m_toolTip = new ToolTip { InitialDelay = 50 };
            m_validateEnoughSpaceInDisk = validateEnughSpaceInDisk;
        }

        private void UploadToS3RadioButton_Click(object sender, EventArgs e)
        {
            ApjRadioButton.Visible = true;
        }

        /// <summary>
        /// Both FTP and HTTPS use this handler. A checked APJ moves back to US before it is hidden,
        /// so a hidden button is never the site that SaveData reads. UploadToS3RadioButton_Click
        /// shows APJ again.
        /// </summary>
        private void FtpProtocolRadioButton_Click(object sender, EventArgs e)
        {
            if (ApjRadioButton.Checked)
            {
                ApjRadioButton.Checked = false;
                usFtpRadio.Checked = true;
            }

            ApjRadioButton.Visible = false;
        }

        public void Next()
        {
            // Any message from the space checks returns before the size warning or case prompt.
            // Both checks ask for 3000 MB above the estimate, so a 250 MB estimate needs 3250 MB
            // free.
            var expectedCollectionSizeInMB = CollectionSizeCalculator.GetExpectedCollectionSizeInMB(m_data.UserData, 0);
            try
            {
                string validateString = string.Empty;
                // A single site with an empty Guid is checked against the local disk; any other
                // site list goes to the injected check.
                if (m_data.UserData.SitesToCollectFrom != null && m_data.UserData.SitesToCollectFrom.Count == 1 && m_data.UserData.SitesToCollectFrom[0].SiteGuid == Guid.Empty)
                {
                    if (!LogCollectionUtils.ValidateEnoughFreeSpace(expectedCollectionSizeInMB + 3000))
                    {
                        validateString = "Not enough disk space to perform log collection on: lochalhost";
                    }
                }
                else
                {
                    validateString = m_validateEnoughSpaceInDisk(m_data.UserData.SitesToCollectFrom, expectedCollectionSizeInMB + 3000);
                }
                if (validateString != string.Empty)
                {
                    s_logger.Info(validateString);
                    var messageResult = MessageBox.Show(validateString, "", MessageBoxButtons.OK);
                    if (messageResult == DialogResult.OK)
                        return;
                }
            }
            catch (Exception e)
            {
                s_logger.Info(e, "Validation Enough space in the disk failed");
            }

            // Estimates of 1000 MB or more ask for confirmation, and Cancel keeps the user on this
            // step.
            if (expectedCollectionSizeInMB >= 1000)
            {
                DialogResult result = MessageBox.Show(string.Format("The Expected collection size of {0}MB may be too large to collect. It is recommended to select only the relevant entities", expectedCollectionSizeInMB), "", MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                    return;
            }

            while (uploadToRemoteFileServerCheckBox.Checked)
            {
                // A valid case number has exactly six digits, 100000 to 999999. A stored 12345
                // fails the length test and triggers the prompt.
                if (m_data.UserData.CaseNumber <= 0 || m_data.UserData.CaseNumber.ToString().Length != 6)
                {

                    string response = Interaction.InputBox("When uploading logs to Ixdavan server the bundle must have a valid case number entered, " +
                        "\nthe current case number is - " + m_data.UserData.CaseNumber.ToString() +
                        " " +
                        "\nPlease enter a valid case number and click 'Ok'," +
                        "\nor click on Cancel and uncheck 'Automatically upload files to Ixdavan Server' checkbox", "Case Number is incorrect", "Case Number", -1, -1);
                    // This returns 0 for null, empty, any non-digit input or a number too large for
                    // a uint, and 0 never has six digits.
                    var caseInput = CheckStringAndReturnCaseNum(response);
                    // Input "012345" parses to 12345, which has five digits, so it is rejected and
                    // the user is asked again.
                    if (caseInput.ToString().Length == 6)
                    {
                        m_data.UserData.CaseNumber = caseInput;
                        break;
                    }

                    // InputBox returns an empty string when cancelled, so this leaves Next without
                    // saving.
                    if (string.IsNullOrEmpty(response))
                    {
                        return;
                    }

                    var responseResult = MessageBox.Show(string.Format("Case number - '{0}' is invalid please try again, " +
                        "\nCase number should consist of 6 digits and contain only numbers", response), "", MessageBoxButtons.RetryCancel);
                    if (responseResult == DialogResult.Retry)
                    {
                        continue;
                    }
                    else
                    {
                        if (responseResult == DialogResult.Cancel)
                            return;
                    }
                }
                // Reached when the stored case number is already valid, so no prompt is shown.
                break;
            }
            

            SaveData();
            m_wizardActions.Next();
        }

        private void SaveData()
        {
            // A null FtpSite is the marker for "save locally only"; FillButtons and the finished
            // step both test it.
            if (uploadToRemoteFileServerCheckBox.Checked == false)
            {
                m_data.UserData.FtpSite = null;
            }
            else
            {
                // Any site other than the US button records Europe. The exact choice is kept by
                // its Tag in SelectedS3TargetRegion.
                m_data.UserData.FtpSite = usFtpRadio.Checked ? LogBundleFtpSite.US : LogBundleFtpSite.Europe;

                var selectedFtpRadioButton = ftpSiteGroupBox.Controls.OfType<RadioButton>()
               .FirstOrDefault(r => r.Checked);
                m_data.UserData.SelectedS3TargetRegion = selectedFtpRadioButton.Tag.ToString();

                var selectedProtocolRadioButton = protocolGroupBox.Controls.OfType<RadioButton>()
                    .FirstOrDefault(r => r.Checked);
                m_data.UserData.SelectedUploadServerType = selectedProtocolRadioButton.Tag.ToString();

                if (Tweaks.Get<LogCollectionTweaksRepository>().IsS3UploadOn.Value)
                {
                    m_data.UserData.UseS3Upload = UploadToS3RadioButton.Checked;
                    // The S3 region is looked up from the selected site's Tag, such as "APJ".
                    m_data.UserData.S3Region = S3RegionBucketResolver.GetRegionSystemName(m_data.UserData.SelectedS3TargetRegion);
                    m_data.UserData.S3Path = "";
                }
            }

            // The protocol is written even when upload is off, so it is still there when the user
            // comes back.
            m_data.UserData.UploadProtocol = (httpProtocolRadioButton.Checked ? LogBundleUploadProtocol.HTTPS : LogBundleUploadProtocol.FTP);
            m_data.LocalFileLocation = fileNameTextBox.Text;
        }

        public void Prev()
        {
            SaveData();
            m_wizardActions.Prev();
        }

        public void Cancel()
        {
            m_wizardActions.Cancel();
        }

        /// <summary>
        /// m_nextButton must be set before FillButtons, because setting the text box raises
        /// TextChanged, which runs EvaluateButtons.
        /// </summary>
        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions,
            InstallerWizardDirection installerWizardDirection)
        {
            m_wizardActions = wizardActions;
            m_nextButton = wizardButtons.Next;
            FillButtons();
            EvaluateButtons();
        }

        private void FillButtons()
        {
            string fileLocation = m_data.LocalFileLocation;
            // An empty stored location means no path was chosen yet, so a default name is made and
            // stored.
            if (fileLocation.Equals(""))
            {
                fileLocation = CreateInitialCollectionFileName();
                m_data.LocalFileLocation = fileLocation;
            }
            fileNameTextBox.Text = fileLocation;

            if (m_data.UserData.FtpSite == null)
            {
                uploadToRemoteFileServerCheckBox.Checked = false;
            }
            else
            {
                var ftpSite = m_data.UserData.FtpSite.Value;
                uploadToRemoteFileServerCheckBox.Checked = true;
                // A preset server with no button of its own (LogUploadServer, Z4) starts on US.
                usFtpRadio.Checked = ftpSite != LogBundleFtpSite.Europe;
                europeFtpRadio.Checked = ftpSite == LogBundleFtpSite.Europe;
                // Site buttons share one group box, so checking APJ here unchecks the US or Europe
                // button set just above.
                ApjRadioButton.Checked = m_data.UserData.SelectedS3TargetRegion != null && S3SupportedRegions.APJ.ToString().Equals(m_data.UserData.SelectedS3TargetRegion);
            }

            // Setting HTTPS to false leaves the FTP button, checked in the designer, as the chosen
            // method.
            httpProtocolRadioButton.Checked = m_data.UserData.UploadProtocol == LogBundleUploadProtocol.HTTPS;

            if (Tweaks.Get<LogCollectionTweaksRepository>().IsS3UploadOn.Value)
            {
                UploadToS3RadioButton.Checked = m_data.UserData.SelectedUploadServerType != null && LogBundleSupportedUploadServer.S3.ToString().Equals(m_data.UserData.SelectedUploadServerType);
            }
        }

        private string CreateInitialCollectionFileName()
        {
            // The hh and tt format gives 12-hour time with an AM/PM mark.
            string timestamp = $"{DateTime.Now:yyyy-MM-dd_hh-mm-ss-tt}";
            // For organization "A&B" and case 123456 the name ends with "_A_B_123456.zip". Percent
            // escapes in the built path are decoded.
            return Uri.UnescapeDataString($"{ Environment.GetFolderPath(Environment.SpecialFolder.Desktop)}\\Ixdavan_SupportLogs_{timestamp}_{ConvertToValidPathString(m_data.UserData.Organization)}{GetCaseNumberString(m_data.UserData.CaseNumber)}.zip");
        }

        private string GetCaseNumberString(uint caseNumber)
        {
            // Case 0 means no case number, so no suffix is added.
            return caseNumber > 0 ? "_" + caseNumber.ToString() : "";
        }

        /// <summary>
        /// Each character that is not a letter or digit becomes an underscore, so "A&amp;B Ltd"
        /// gives "A_B_Ltd"; an empty string stays empty.
        /// </summary>
        private static string ConvertToValidPathString(string origString)
        {
            string s = "";
            foreach (var c in origString)
            {
                if (Char.IsLetter(c) || Char.IsDigit(c))
                {
                    s += c;
                }
                else
                {
                    s += "_";
                }
            }
            return s;
        }

        private void EvaluateButtons()
        {
            // The server panel is usable only while auto-upload is checked.
            m_nextButton.Enabled = CheckNextEnablement();
            ftpSelectionPanel.Enabled = uploadToRemoteFileServerCheckBox.Checked;

            // The size text is computed from the result of SerializationUtils.Clone, not from
            // m_data.UserData directly.
            var data = SerializationUtils.Clone(m_data.UserData);
            expectedSizeLabel.Text = CollectionSizeCalculator.GetExpectedString(data, 0);
            // The tooltip shows the full path, which can be longer than the 331 px box.
            m_toolTip.SetToolTip(fileNameTextBox, fileNameTextBox.Text);
        }

        private bool CheckNextEnablement()
        {
            if (fileNameTextBox.Text.Equals("")) return false;

            return true;
        }

        public UserControl GetView()
        {
            return this;
        }

        public string GetOptionalStepName()
        {
            return "Save Logs Destinations";
        }

        void uploadToRemoteFileServer_CheckedChanged(object sender, EventArgs e)
        {
            EvaluateButtons();
        }

        void browseButton_Click(object sender, EventArgs e)
        {
            using var saveFileDialog = new SaveFileDialog
            {
                Title = "Select log package location",
                AddExtension = true,
                DefaultExt = "zip"
            };

            // The dialog opens on the current file and folder. Cancel leaves the text unchanged,
            // and AddExtension adds ".zip" when it is left off.
            string currentFilename = fileNameTextBox.Text;
            saveFileDialog.FileName = Path.GetFileName(currentFilename);
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(currentFilename);

            DialogResult res = saveFileDialog.ShowDialog();
            if (res == DialogResult.OK)
            {
                fileNameTextBox.Text = saveFileDialog.FileName;
            }
            EvaluateButtons();
        }

        void fileNameTextBox_TextChanged(object sender, EventArgs e)
        {
            EvaluateButtons();
        }
        
        private uint CheckStringAndReturnCaseNum(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return 0;
            }
            else
            {
                // This ASCII digit check rejects signs and whitespace before uint.TryParse sees
                // them. "+12345" gives 0 here, though TryParse alone would accept it.
                foreach (char chrInChar in input)
                {
                    if (chrInChar < '0' || chrInChar > '9')
                        return 0;
                }
                // Digit-only input above uint.MaxValue fails TryParse and gives 0.
                return uint.TryParse(input, out var caseNumber) ? caseNumber : 0;
            }
        }
    }
}
