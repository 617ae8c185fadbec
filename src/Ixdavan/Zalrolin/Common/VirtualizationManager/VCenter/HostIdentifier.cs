using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Equal when the MoRefId values are equal, so it serves as a key and in Contains.
    /// </summary>
    [DataContract(Namespace = "")]
    public class HostIdentifier
    {
        [DataMember]
        public string MoRefId { get; private set; }

        public HostIdentifier(string moRefId)
        {
            MoRefId = moRefId;
        }

        public override bool Equals(object obj)
        {
            return obj is HostIdentifier other && MoRefId == other.MoRefId;
        }

        public override int GetHashCode()
        {
            return MoRefId?.GetHashCode() ?? 0;
        }
    }
}
