namespace Ixdavan.Infra.DataStructures
{
    /// <summary>
    /// A size in bytes; 1 KB is 1024 bytes and 1 MB is 1024 KB.
    /// </summary>
    public struct Size
    {
        private const long c_bytesInKB = 1024;
        private readonly long m_bytes;

        private Size(long bytes)
        {
            m_bytes = bytes;
        }

        public static Size FromKB(long kiloBytes)
        {
            return new Size(kiloBytes * c_bytesInKB);
        }

        public double TotalMB
        {
            get { return (double)m_bytes / (c_bytesInKB * c_bytesInKB); }
        }
    }
}
