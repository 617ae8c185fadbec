/*
 * xUnit facts for library code the GUI depends on: the collection size estimate, S3 region and
 * bucket resolution, the file-transfer client factory, and saving and reading the user's choices.
 * Each fact builds its inputs directly and checks the returned values. The storage fact points the
 * localappdata variable at a new temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixdavan.Infra.Communication.FileTransferClients;
using Ixdavan.Infra.FileTransferClients;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Platform.PublicCloud.AwsProxy.Implementation;
using Ixdavan.Zalrolin.Services.LogCollector.LogUpload;
using Xunit;

namespace LogCollectorGui.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SizeEstimateCapsTheHoursAndSumsSitesVrasHostsAndCloudLogs()
        {
            // Starts from fresh choices and adds two sites, three VRA hosts over both sites, one
            // ESX host and vCenter logs, with ESX logs still off.
            var choices = LogCollectorGuiUserChoices.InitializeNewChoices(null);
            choices.SitesToCollectFrom.AddRange(new[] { TestSupport.LocalSite, TestSupport.RemoteSite });
            choices.VraList[TestSupport.LocalSite] = new List<HostIdentifier> { new HostIdentifier("a"), new HostIdentifier("b") };
            choices.VraList[TestSupport.RemoteSite] = new List<HostIdentifier> { new HostIdentifier("c") };
            choices.EsxHosts[TestSupport.LocalSite] = new List<HostIdentifier> { new HostIdentifier("a") };
            choices.IncludeVcenterLogs = true;

            Assert.Equal(1180, CollectionSizeCalculator.GetExpectedCollectionSizeInMB(choices));
            choices.NumberOfHoursToCollect = 72;
            // After the hours are set to 72, the expected size is written as a sum that comes to
            // 2260 MB.
            Assert.Equal(100 + 5 * 48 * 9, CollectionSizeCalculator.GetExpectedCollectionSizeInMB(choices));
            choices.IncludeEsxLogs = true;
            // Turning ESX logs on changes the estimate, which is checked here through the
            // formatted text.
            Assert.Equal("Expected Size: 2437MB", CollectionSizeCalculator.GetExpectedString(choices, 2048));
        }

        [Fact]
        public void S3RegionsParseWithoutCaseAndFallBackToUs()
        {
            // Region names match without regard to case, as "emea" and "Emea" on the line below
            // both show.
            Assert.Equal(S3SupportedRegions.EMEA, S3RegionBucketResolver.GetS3SupportedRegion("emea"));
            // An unknown name and null both resolve to US.
            Assert.Equal(S3SupportedRegions.US, S3RegionBucketResolver.GetS3SupportedRegion("Mars"));
            Assert.Equal(S3SupportedRegions.US, S3RegionBucketResolver.GetS3SupportedRegion(null));
            Assert.Equal("support-logs-apj", S3RegionBucketResolver.GetBucketName(S3SupportedRegions.APJ));
            Assert.Equal("eu-central-1", S3RegionBucketResolver.GetRegionSystemName("Emea"));
            // An enum value with no named member still maps to the US system name.
            Assert.Equal("us-east-1", S3RegionBucketResolver.GetRegionSystemName((S3SupportedRegions)7));
        }

        [Fact]
        public void FactoryMatchesMethodNamesWithoutCaseAndRefusesOthers()
        {
            Assert.IsType<FtpClient>(FileTransferClientFactory.GetFileTransferClient("ftp"));
            Assert.IsType<HttpFileTransferClient>(FileTransferClientFactory.GetFileTransferClient("HTTP"));
            Assert.IsType<S3FileTransferClient>(FileTransferClientFactory.GetFileTransferClient("s3"));
            // Assert.Throws wants exactly Exception and not a subclass, so a more specific
            // exception type would fail this fact.
            Assert.Throws<Exception>(() => FileTransferClientFactory.GetFileTransferClient("sftp"));
        }

        [Fact]
        public void SavedChoicesReadBackAndIncompleteOnesAreIgnored()
        {
            string dataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Each run gets its own new folder, so the first read below is expected to find no
            // saved file.
            Environment.SetEnvironmentVariable("localappdata", dataFolder);
            var storage = new LogCollectorClientStorage();
            var choices = LogCollectorGuiUserChoices.InitializeNewChoices(LogBundleFtpSite.Europe);
            choices.Organization = "Acme";
            choices.VraList[TestSupport.RemoteSite] = new List<HostIdentifier> { new HostIdentifier("host-21") };

            Assert.Null(storage.TryReadLogCollectionData());
            storage.SaveLogCollectionData(choices);
            LogCollectorGuiUserChoices read = storage.TryReadLogCollectionData();
            Assert.Equal("Acme", read.Organization);
            Assert.Equal(LogBundleFtpSite.Europe, read.FtpSite);
            // The key is a new SiteIdentifier built from the same Guid, so the read-back
            // dictionary has to match keys by value.
            Assert.Equal(new[] { new HostIdentifier("host-21") }, read.VraList[new SiteIdentifier(TestSupport.RemoteSite.SiteGuid)]);

            // Overwrites the saved file with an empty root element that has none of the choices,
            // and the storage must then give null instead of partial choices.
            File.WriteAllText(Path.Combine(dataFolder, "IxdavanLogCollector", "SavedData.xml"), "<LogCollectorGuiUserChoices xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" />");
            Assert.Null(storage.TryReadLogCollectionData());
        }
    }
}
