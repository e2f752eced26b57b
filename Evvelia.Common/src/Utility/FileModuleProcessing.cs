using System;
using System.IO;

namespace Evvelia.Common.Utility
	{
	public static class FileModuleProcessing
		{
		public static void EncodeBinaryFile(String xmlFilePathName)
			{
			String LZMAEncodedMaskedFileName = Path.ChangeExtension(xmlFilePathName, "dat");
			String LZMAEncodedFileName = Path.ChangeExtension(xmlFilePathName, "bin");

			// Old .dat and .bin outputs are removed first, so the results come only from this run.
			if (File.Exists(LZMAEncodedMaskedFileName))
				File.Delete(LZMAEncodedMaskedFileName);
			if (File.Exists(LZMAEncodedFileName))
				File.Delete(LZMAEncodedFileName);

			SevenZip.Compression.LZMA.SevenZipHelper.CompressFile(xmlFilePathName);
			// The 0xFF mask key must match the one used in DecodeBinaryFile.
			Encryption.MaskFile(LZMAEncodedMaskedFileName, 0xFF);
			}

		/// <summary>
		/// Reverses EncodeBinaryFile: unmasks with key 0xFF, then LZMA-decompresses. The caller
		/// owns the returned stream.
		/// </summary>
		public static MemoryStream DecodeBinaryFile(String pathFileName)
			{
			MemoryStream outStream = new MemoryStream();

			byte[] file = File.ReadAllBytes(pathFileName);
			using (var inStream = new System.IO.MemoryStream(file))
				{
				using (var decodeStream = (MemoryStream)Encryption.MaskFile(inStream, 0xFF))
					{
					byte[] newFile = decodeStream.ToArray();
					SevenZip.Compression.LZMA.SevenZipHelper.Decompress(newFile, outStream);
					}
				}

			outStream.Position = 0;
			return outStream;
			}
		}
	}
