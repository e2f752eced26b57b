/*
 * Converts between a source file and its stored binary form. Encoding deletes stale .dat and .bin
 * siblings, LZMA-compresses the file, then masks the .dat path with 0xFF. Decoding reads a file,
 * masks it with the same value and decompresses into memory.
 */
using System;
using System.IO;

namespace Evvelia.Common.Utility
	{
	public static class FileModuleProcessing
		{
		public static void EncodeBinaryFile(String xmlFilePathName)
			{
			String lzmaFileName = Path.ChangeExtension(xmlFilePathName, "dat");
			String maskedFileName = Path.ChangeExtension(xmlFilePathName, "bin");

			if (File.Exists(lzmaFileName))
				File.Delete(lzmaFileName);
			if (File.Exists(maskedFileName))
				File.Delete(maskedFileName);

			SevenZip.Compression.LZMA.SevenZipHelper.CompressFile(xmlFilePathName);
			Encryption.MaskFile(lzmaFileName, 0xFF);
			}

		public static MemoryStream DecodeBinaryFile(String pathFileName)
			{
			MemoryStream outStream = new MemoryStream();

			byte[] file = File.ReadAllBytes(pathFileName);
			using (var inStream = new System.IO.MemoryStream(file))
				{
				using (var decodeStream = Encryption.MaskFile(inStream, 0xFF))
					{
					byte[] newFile = decodeStream.ToArray();
					SevenZip.Compression.LZMA.SevenZipHelper.Decompress(newFile, outStream);
					}
				}

			// Rewound so the caller reads the decompressed data from the start; the caller owns
			// the returned stream.
			outStream.Position = 0;
			return outStream;
			}
		}
	}
