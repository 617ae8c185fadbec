/*
 * The kinds of server a log bundle can be uploaded to.
 */
namespace Ixdavan.Zalrolin.Common.LogCollection
{
    public enum LogBundleSupportedUploadServer
    {
        LogUploadServer,
        S3,
        Ixdavan
    }
}
