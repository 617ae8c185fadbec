using System;
using System.IO;
using System.Linq;
using InstallerInfra.ActionStep;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Services.LogCollector.LogUpload;
using Xunit;

namespace LogCollectorGui.Tests
{
    /// <summary>
    /// The wizard's upload callback against the FTP, HTTP and S3 stand-ins that .ci/start-stand-ins
    /// runs, checking what landed in their folders.
    /// </summary>
    public class UploadTests : IGuiProgressView
    {
        private const string c_standIns = "/tmp/logcollector-stubs";
        private readonly string m_bundle = Path.Combine(Path.GetTempPath(), "bundle_" + Guid.NewGuid().ToString("N") + ".zip");
        private readonly byte[] m_bundleBytes = Enumerable.Range(0, 200000).Select(i => (byte)i).ToArray();
        private readonly LogCollectionGuiContext m_context;
        private ulong m_reportedBytes;

        public UploadTests()
        {
            File.WriteAllBytes(m_bundle, m_bundleBytes);
            m_context = new LogCollectionGuiContext(LogCollectorGuiUserChoices.InitializeNewChoices(LogBundleFtpSite.US)) { LocalFileLocation = m_bundle };
            m_context.UserData.CaseNumber = 123456;
        }

        void IGuiProgressView.ReportProgress(ulong done, ulong total)
        {
            m_reportedBytes = done;
        }

        [Fact]
        public void FtpUploadOfANameAlreadyThereLandsUnderTheNextSuffix()
        {
            LogCollectionCallbacks.UploadLogs(this, m_context);
            LogCollectionCallbacks.UploadLogs(this, m_context);

            string suffixedName = Path.GetFileNameWithoutExtension(m_bundle) + "1.zip";
            Assert.EndsWith("\nBundle uploaded as " + Path.Combine(Path.GetTempPath(), suffixedName), m_context.CollectionResultFromServer);
            Assert.Equal(m_bundleBytes, File.ReadAllBytes(Path.Combine(c_standIns, "ftp", "incoming", suffixedName)));
            Assert.Equal((ulong)m_bundleBytes.Length, m_reportedBytes);
        }

        [Fact]
        public void FtpUploadGivesUpOnceEveryAllowedNameIsTaken()
        {
            for (int i = 0; i < 5; i++)
            {
                LogBundleUploadUtil.UploadBundle(m_bundle, LogBundleFtpSite.US, LogBundleUploadProtocol.FTP, null);
            }

            var failure = Assert.Throws<LogUploadException>(() => LogBundleUploadUtil.UploadBundle(m_bundle, LogBundleFtpSite.US, LogBundleUploadProtocol.FTP, null));
            Assert.Equal("Error ID FTPLUFEX: Failed to upload log bundle after 5 attempts", failure.Message);
        }

        [Fact]
        public void HttpsUploadStoresTheBundle()
        {
            m_context.UserData.FtpSite = LogBundleFtpSite.Europe;
            m_context.UserData.UploadProtocol = LogBundleUploadProtocol.HTTPS;

            LogCollectionCallbacks.UploadLogs(this, m_context);

            Assert.Equal(m_bundleBytes, File.ReadAllBytes(Path.Combine(c_standIns, "http", Path.GetFileName(m_bundle))));
        }

        [Fact]
        public void S3UploadPutsTheBundleUnderTheCaseNumberInTheRegionsBucket()
        {
            m_context.UserData.UseS3Upload = true;
            m_context.UserData.SelectedS3TargetRegion = "APJ";

            LogCollectionCallbacks.UploadLogs(this, m_context);

            string name = Path.GetFileName(m_bundle);
            Assert.EndsWith("\nBundle uploaded as http://127.0.0.1:4568/support-logs-apj/123456 " + name, m_context.CollectionResultFromServer);
            Assert.Equal(m_bundleBytes, File.ReadAllBytes(Path.Combine(c_standIns, "s3", "support-logs-apj", "123456", name + "._S3rver_object")));
        }
    }
}
