/*
 * PackString encodes the text as UTF-8, gzips it into memory and returns base64. UnPackString
 * reverses each step, so UnPackString(PackString(s)) gives back s.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ALTEVEL
{
	// Text packed as gzip in base64, and back.
	public static class TextCompressor
	{
		public static string PackString(string input)
		{
			using (MemoryStream output = new MemoryStream())
			{
				using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
				{
					byte[] bytes = Encoding.UTF8.GetBytes(input);
					zip.Write(bytes, 0, bytes.Length);
				}
				// Read after the GZipStream is disposed, because disposing flushes the last
				// compressed block; MemoryStream.ToArray still works once the stream is closed.
				return System.Convert.ToBase64String(output.ToArray());
			}
		}

		public static string UnPackString(string input)
		{
			using (GZipStream zip = new GZipStream(new MemoryStream(System.Convert.FromBase64String(input)), CompressionMode.Decompress))
			using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
