using System.IO;
namespace DataGatherer
{
    /// <summary>
    /// GZip helpers; CompressFile does nothing.
    /// </summary>
    class Compression
    {
        public static void CompressFile(string filename)
        {
        }
        public static MemoryStream CompressBytes(byte[] buffer)
        {
            MemoryStream destination = new MemoryStream();
            System.IO.Compression.GZipStream cs = new System.IO.Compression.GZipStream(
                destination, System.IO.Compression.CompressionMode.Compress, true);
            cs.Write(buffer, 0, buffer.Length);
            cs.Close();
            // Position is at the end; rewind before reading.
            return destination;
        }
        /// <summary>
        /// Returns the raw file bytes unchanged, not unzipped, and leaves the file stream open.
        /// </summary>
        public static MemoryStream DecompressFile(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            byte[] data = new byte[fs.Length];
            fs.Read(data, 0, data.Length);

            MemoryStream ms = new MemoryStream(data);
            return ms;
        }
    }
}
