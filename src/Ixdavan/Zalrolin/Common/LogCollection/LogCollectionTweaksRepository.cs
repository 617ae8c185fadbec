using Ixdavan.Infra.Tweak;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    public class LogCollectionTweaksRepository
    {
        public Tweak<int> MaxUploadRetries { get; } = new Tweak<int>("MaxUploadRetries", 5);
        public Tweak<bool> IsFtpUploadSupported { get; } = new Tweak<bool>("IsFtpUploadSupported", true);
        public Tweak<bool> IsS3UploadOn { get; } = new Tweak<bool>("IsS3UploadOn", true);
        /// <summary>
        /// Where this machine's own ZALROLIN logs lie, for the emergency collection.
        /// </summary>
        public Tweak<string> LocalZalrolinLogsFolder { get; } = new Tweak<string>("LocalZalrolinLogsFolder", @"C:\ProgramData\Ixdavan\Zalrolin\Logs");
    }
}
