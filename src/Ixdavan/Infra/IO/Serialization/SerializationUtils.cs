using System.IO;
using System.Runtime.Serialization;

namespace Ixdavan.Infra.IO.Serialization
{
    /// <summary>
    /// Writes and reads data-contract XML. Clone is a round trip through it, so the copy shares
    /// nothing with the original.
    /// </summary>
    public static class SerializationUtils
    {
        /// <summary>
        /// Returns a stream positioned at its start.
        /// </summary>
        public static Stream DataContractSerialize<T>(T obj)
        {
            var stream = new MemoryStream();
            new DataContractSerializer(typeof(T)).WriteObject(stream, obj);
            stream.Position = 0;
            return stream;
        }

        public static T DataContractDeserialize<T>(Stream stream)
        {
            return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
        }

        public static T Clone<T>(this T obj)
        {
            using (Stream stream = DataContractSerialize(obj))
            {
                return DataContractDeserialize<T>(stream);
            }
        }
    }
}
