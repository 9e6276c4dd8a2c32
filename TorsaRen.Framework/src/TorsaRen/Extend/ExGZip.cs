using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace TorsaRen.Extend
{
    /// <summary>
    /// Binary-serialised objects in GZip, the packet format of the server's bulk calls.
    /// </summary>
    public static class ExGZip
    {
        public static byte[] SerializeObject(object value)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    new BinaryFormatter().Serialize(zip, value);
                }
                return ms.ToArray();
            }
        }

        public static object DeserializeObject(byte[] data)
        {
            if (data == null || data.Length == 0) return null;
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                return new BinaryFormatter().Deserialize(zip);
            }
        }
    }
}
