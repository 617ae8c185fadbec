using System;

namespace Ixdavan.Infra.Communication.FileTransferClients
{
    /// <summary>
    /// Uploads a file into a bucket of a storage region, under remoteDir and the file's own name.
    /// </summary>
    public interface IFileUploader
    {
        void UploadFile(string filePath, Action<ulong, ulong> statusNotification, string region, string bucketName, string licenseKeyHash, string remoteDir);
    }
}
