using System.IO;

namespace Ixdavan.Zalrolin.Managers.Support.LogCollector
{
    public static class LogCollectionUtils
    {
        /// <summary>
        /// True when the drive that holds this machine's temporary folder has requiredMB free.
        /// </summary>
        public static bool ValidateEnoughFreeSpace(int requiredMB)
        {
            var drive = new DriveInfo(Path.GetPathRoot(Path.GetTempPath()));
            return drive.AvailableFreeSpace >= requiredMB * 1024L * 1024L;
        }
    }
}
