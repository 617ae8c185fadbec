using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Ixdavan.Infra.IO.Serialization;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    /// <summary>
    /// What the user chose in the diagnostics wizard. It is saved between runs and sent to the
    /// virtual manager, which collects what it names.
    /// </summary>
    [DataContract(Namespace = "")]
    public class LogCollectorGuiUserChoices
    {
        private const int c_defaultZalrolinPort = 9080;
        private const int c_defaultNumberOfHoursToCollect = 24;

        [DataMember]
        public string ZalrolinAddress { get; set; }

        [DataMember]
        public int ZalrolinPort { get; set; }

        [DataMember]
        public string Organization { get; set; }

        [DataMember]
        public uint CaseNumber { get; set; }

        [DataMember]
        public int NumberOfHoursToCollect { get; set; }

        /// <summary>
        /// UTC, as is EndTime.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public List<ZalrolinAlert> Alerts { get; set; }

        [DataMember]
        public List<ProtectionGroupIdentifier> ProtectionGroups { get; set; }

        [DataMember]
        public List<SiteIdentifier> SitesToCollectFrom { get; set; }

        /// <summary>
        /// Per site, the hosts whose VRA diagnostics are collected.
        /// </summary>
        [DataMember]
        public Dictionary<SiteIdentifier, List<HostIdentifier>> VraList { get; set; }

        [DataMember]
        public bool IncludeVcenterLogs { get; set; }

        [DataMember]
        public bool IncludeEsxLogs { get; set; }

        /// <summary>
        /// Per site, the hosts whose full hypervisor logs are collected.
        /// </summary>
        [DataMember]
        public Dictionary<SiteIdentifier, List<HostIdentifier>> EsxHosts { get; set; }

        [DataMember]
        public bool CollectLocalVCDLogs { get; set; }

        [DataMember]
        public VcdLogCollectionRequest LocalVCDRequest { get; set; }

        [DataMember]
        public bool CollectRemoteVCDLogs { get; set; }

        [DataMember]
        public SiteIdentifier RemoteVCDSite { get; set; }

        [DataMember]
        public VcdLogCollectionRequest RemoteVCDRequest { get; set; }

        /// <summary>
        /// Null when the bundle is only saved locally.
        /// </summary>
        [DataMember]
        public LogBundleFtpSite? FtpSite { get; set; }

        [DataMember]
        public LogBundleUploadProtocol UploadProtocol { get; set; }

        [DataMember]
        public string SelectedS3TargetRegion { get; set; }

        [DataMember]
        public string SelectedUploadServerType { get; set; }

        [DataMember]
        public bool UseS3Upload { get; set; }

        [DataMember]
        public string S3Region { get; set; }

        [DataMember]
        public string S3Path { get; set; }

        public static LogCollectorGuiUserChoices InitializeNewChoices(LogBundleFtpSite? ftpSite)
        {
            return new LogCollectorGuiUserChoices
            {
                ZalrolinAddress = "localhost",
                ZalrolinPort = c_defaultZalrolinPort,
                Organization = "",
                NumberOfHoursToCollect = c_defaultNumberOfHoursToCollect,
                Alerts = new List<ZalrolinAlert>(),
                ProtectionGroups = new List<ProtectionGroupIdentifier>(),
                SitesToCollectFrom = new List<SiteIdentifier>(),
                VraList = new Dictionary<SiteIdentifier, List<HostIdentifier>>(),
                EsxHosts = new Dictionary<SiteIdentifier, List<HostIdentifier>>(),
                FtpSite = ftpSite
            };
        }

        /// <summary>
        /// A copy of the saved choices, so this run's edits never touch what was read.
        /// </summary>
        public static LogCollectorGuiUserChoices InitializeFromSavedChoices(LogCollectorGuiUserChoices savedChoices)
        {
            return savedChoices.Clone();
        }

        /// <summary>
        /// Throws when members that the wizard needs are missing, as in a file saved by another
        /// version.
        /// </summary>
        public void Validate()
        {
            if (ZalrolinAddress == null || Organization == null || EsxHosts == null || NumberOfHoursToCollect <= 0)
            {
                throw new InvalidDataException("The saved log collection choices are incomplete");
            }
        }
    }
}
