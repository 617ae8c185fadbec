/*
 * The upload region that UploadLogs resolves from the user's SelectedS3TargetRegion.
 */
namespace Ixdavan.Zalrolin.Common.LogCollection
{
    public enum S3SupportedRegions
    {
        US,
        EMEA,
        APJ
    }
}
