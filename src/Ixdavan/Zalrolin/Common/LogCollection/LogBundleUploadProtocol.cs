/*
 * The protocol that UploadLogs passes to UploadBundle for uploads that don't go to S3.
 */
namespace Ixdavan.Zalrolin.Common.LogCollection
{
    public enum LogBundleUploadProtocol
    {
        FTP,
        HTTPS
    }
}
