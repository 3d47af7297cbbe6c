// Stands in for the CLZF2 compression plugin (LZF); it hands on to .NET's DeflateStream.
using System.IO;
using System.IO.Compression;

public class CLZF2
{
	public static byte[] Compress(byte[] inputBytes)
	{
		using (MemoryStream output = new MemoryStream())
		{
			using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress))
			{
				deflate.Write(inputBytes, 0, inputBytes.Length);
			}
			return output.ToArray();
		}
	}

	public static byte[] Decompress(byte[] inputBytes)
	{
		using (MemoryStream input = new MemoryStream(inputBytes))
		using (DeflateStream deflate = new DeflateStream(input, CompressionMode.Decompress))
		using (MemoryStream output = new MemoryStream())
		{
			deflate.CopyTo(output);
			return output.ToArray();
		}
	}
}
