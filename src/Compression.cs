using System.IO;
namespace DataGatherer
{
    /// <summary>
    /// GZip helpers; .dgz files are gzipped XML.
    /// </summary>
    class Compression
    {
        /// <summary>
        /// Replaces the plain file with its gzipped bytes, under the same name.
        /// </summary>
        public static void CompressFile(string filename)
        {
            MemoryStream ms = CompressBytes(File.ReadAllBytes(filename));
            File.WriteAllBytes(filename, ms.ToArray());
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
        /// Returns the unzipped XML, rewound for reading; the file is closed again.
        /// </summary>
        public static MemoryStream DecompressFile(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            System.IO.Compression.GZipStream gs = new System.IO.Compression.GZipStream(
                fs, System.IO.Compression.CompressionMode.Decompress);

            MemoryStream ms = new MemoryStream();
            gs.CopyTo(ms);
            gs.Close();
            ms.Position = 0;
            return ms;
        }
    }
}
