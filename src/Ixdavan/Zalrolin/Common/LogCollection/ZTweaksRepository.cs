using Ixdavan.Infra.Tweak;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    /// <summary>
    /// The support servers that take bundles over FTP or HTTPS, one per region.
    /// </summary>
    public class ZTweaksRepository
    {
        public Tweak<string> LogUpload_UsMirrorAddress { get; } = new Tweak<string>("LogUpload_UsMirrorAddress", "ftp-us.logs.example");
        public Tweak<string> LogUpload_EmeaMirrorAddress { get; } = new Tweak<string>("LogUpload_EmeaMirrorAddress", "ftp-emea.logs.example");
    }
}
