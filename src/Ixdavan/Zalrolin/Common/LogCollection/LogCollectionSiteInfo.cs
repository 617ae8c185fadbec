/*
 * A serializable record of one site offered for log collection: its identifier, display name,
 * availability, local and public-cloud flags, public-cloud log size in KB and its hosts, written
 * and read as data-contract XML.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    /// <summary>
    /// The empty namespace puts the XML elements in no namespace, so readers and writers of this
    /// data must match it.
    /// </summary>
    [DataContract(Namespace = "")]
    public class LogCollectionSiteInfo
    {
        [DataMember]
        public SiteIdentifier SiteId { get; set; }

        [DataMember]
        public string SiteDisplayName { get; set; }

        [DataMember]
        public bool IsSiteAvailable { get; set; }

        /// <summary>
        /// True for the site of the virtual manager that the wizard is connected to.
        /// </summary>
        [DataMember]
        public bool IsLocal { get; set; }

        [DataMember]
        public bool IsPublicCloud { get; set; }

        [DataMember]
        public long PublicCloudLogsSizeInKb { get; set; }

        [DataMember]
        public List<LogCollectionHostInfo> Hosts { get; set; }
    }
}
