using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Common.SystemState.Alerts
{
    /// <summary>
    /// An alert that the virtual manager raised, with the protection groups it affects.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ZalrolinAlert
    {
        [DataMember]
        public string AlertLevel { get; set; }

        [DataMember]
        public string AlertEntity { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public List<ProtectionGroupIdentifier> AffectedPGs { get; set; }
    }
}
