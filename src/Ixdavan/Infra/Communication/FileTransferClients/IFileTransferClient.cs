using System;

namespace Ixdavan.Infra.Communication.FileTransferClients
{
    /// <summary>
    /// Uploads a file to a server, under its own name with the suffix added before the
    /// extension. statusNotification gets the bytes sent and the total as the upload goes.
    /// </summary>
    public interface IFileTransferClient
    {
        void UploadFile(string filePath, string hostName, string userName, string password, Action<ulong, ulong> statusNotification, string remoteDir, string fileNameSuffix);
    }
}
