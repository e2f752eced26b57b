// Stand-in for SevenZip.Compression.LZMA.SevenZipHelper (the LZMA SDK's helper, which is not
// served as a package). It hands on to the LzmaStream of SharpCompress and keeps the "LZMA alone"
// layout: 5 property bytes, the 8-byte uncompressed size, then the compressed stream.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    /// <summary>
    /// Compresses and decompresses module files with LZMA.
    /// </summary>
    public static class SevenZipHelper
    {
        #region Methods
        /// <summary>
        /// Compresses the file into a file of the same name with the extension .dat.
        /// </summary>
        public static void CompressFile(string inFileName)
        {
            using (FileStream input = File.OpenRead(inFileName))
            using (FileStream output = File.Create(Path.ChangeExtension(inFileName, "dat")))
            {
                using (LzmaStream encoder = new LzmaStream(new LzmaEncoderProperties(false), false, output))
                {
                    output.Write(encoder.Properties, 0, encoder.Properties.Length);
                    output.Write(BitConverter.GetBytes(input.Length), 0, 8);
                    input.CopyTo(encoder);
                }
            }
        }

        /// <summary>
        /// Decompresses the LZMA data into the output stream.
        /// </summary>
        public static void Decompress(byte[] inputBytes, Stream output)
        {
            byte[] properties = new byte[5];
            Array.Copy(inputBytes, properties, 5);
            long outSize = BitConverter.ToInt64(inputBytes, 5);

            using (MemoryStream input = new MemoryStream(inputBytes, 13, inputBytes.Length - 13))
            using (LzmaStream decoder = new LzmaStream(properties, input, input.Length, outSize))
            {
                decoder.CopyTo(output);
            }
        }
        #endregion
    }
}
