using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    /// <summary>
    /// Asks for the logs of the VCD server at Ip.
    /// </summary>
    [DataContract(Namespace = "")]
    public class VcdLogCollectionRequest
    {
        [DataMember]
        public string Ip { get; set; }
    }
}
