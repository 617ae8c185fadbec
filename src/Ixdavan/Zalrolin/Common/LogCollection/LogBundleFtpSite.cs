/*
 * The site that UploadLogs passes to UploadBundle when S3 upload is off.
 */
namespace Ixdavan.Zalrolin.Common.LogCollection
{
    public enum LogBundleFtpSite
    {
        US,
        Europe,
        LogUploadServer,
        Z4
    }
}
