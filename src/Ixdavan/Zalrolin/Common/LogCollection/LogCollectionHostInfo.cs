/*
 * A host as the wizard lists it: its identifier, its site, a display name and whether a VRA is
 * installed. It is serialized as a DataContract with no XML namespace.
 */
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    [DataContract(Namespace = "")]
    public class LogCollectionHostInfo
    {
        /// <summary>
        /// HostIdentifier compares by MoRefId, so this Id matches the host keys in VraList and
        /// EsxHosts of the user choices.
        /// </summary>
        [DataMember]
        public HostIdentifier Id { get; set; }

        [DataMember]
        public SiteIdentifier SiteId { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// True when a VRA is installed on the host.
        /// </summary>
        [DataMember]
        public bool IsInstalled { get; set; }
    }
}
