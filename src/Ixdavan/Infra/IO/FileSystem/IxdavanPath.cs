using System.IO;

namespace Ixdavan.Infra.IO.FileSystem
{
    public static class IxdavanPath
    {
        /// <summary>
        /// Puts the suffix between the file name and its extension: "a.zip" with "2" gives
        /// "a2.zip". An empty suffix keeps the path as it is.
        /// </summary>
        public static string AddSuffixToFileName(string filePath, string suffix)
        {
            if (string.IsNullOrEmpty(suffix))
            {
                return filePath;
            }
            string fileName = Path.GetFileNameWithoutExtension(filePath) + suffix + Path.GetExtension(filePath);
            return Path.Combine(Path.GetDirectoryName(filePath), fileName);
        }
    }
}
