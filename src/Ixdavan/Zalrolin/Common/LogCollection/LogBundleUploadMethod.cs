/*
 * The ways a bundle upload can travel: FTP, HTTP or S3.
 */
namespace Ixdavan.Zalrolin.Common.LogCollection
{
    public enum LogBundleUploadMethod
    {
        FTP,
        HTTP,
        S3
    }
}
