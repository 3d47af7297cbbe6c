/*
 * Turns a string into compressed Base64 text and back. The public pair runs UTF-8 encoding, CLZF2
 * compression and Base64 in that order, and the reverse undoes those steps in the opposite order.
 * The CLZF path catches its own exceptions, logs the message as a warning and returns null, so
 * callers get null rather than an exception. A GZip pair of helpers does the same byte round trip
 * with System.IO.Compression.
 */
using UnityEngine;
using System.IO;
using System.IO.Compression;
using System;
using System.Text;


public class CompressText : MonoBehaviour
{
    //テキストファイルからテキストを読み込んで圧縮,Base64変換する。
    public static string GetCompressedBase64String(string text)
    {
        try
        {
            // If CompressCLZF fails it returns null, so Convert.ToBase64String throws and the
            // catch below turns that into a null result.
            byte[] compressed = CompressCLZF(text);
            string base64 = Convert.ToBase64String(compressed);

            // text.Length counts UTF-16 chars, while the next two lines log a byte count and a
            // Base64 character count, so the three figures are not in the same unit.
            Logger.Log("Original   : " + text.Length);
            Logger.Log("Compressed : " + compressed.Length);
            Logger.Log("Base64     : " + base64.Length);
            return base64;
        }
        catch (System.Exception e)
        {
            Logger.LogWarning(e.Message);
            return null;
        }
    }

    //Base64テキストを解凍し、テキストを読み込む。
    public static string GetTextFromCompressedBase64String(string text)
    {
        try
        {
            byte[] compressed = Convert.FromBase64String(text);
            string decompressed = DecompressCLZF(compressed);
            Logger.Log("Decompressed : " + decompressed.Length);

            return decompressed;
        }
        catch (System.Exception e)
        {
            Logger.LogWarning(e.Message);
            return null;
        }
    }

    private static byte[] CompressCLZF(string text)
    {
        try
        {
            byte[] src = Encoding.UTF8.GetBytes(text);
            byte[] compressed = CLZF2.Compress(src);
            return compressed;
        }
        catch (System.Exception e)
        {
            Logger.LogWarning(e.Message);
            return null;
        }
    }

    private static string DecompressCLZF(byte[] compressed)
    {
        try
        {
            byte[] decompressed = CLZF2.Decompress(compressed);
            string text = Encoding.UTF8.GetString(decompressed);
            return text;
        }
        catch (System.Exception e)
        {
            Logger.LogWarning(e.Message);
            return null;
        }
    }

    private static byte[] Compress(string text)
    {
        byte[] src = Encoding.UTF8.GetBytes(text);

        using (MemoryStream buff = new MemoryStream())
        {
            using (GZipStream gzip = new GZipStream(buff, CompressionMode.Compress))
            {
                gzip.Write(src, 0, src.Length);
            }
            // The inner using has already closed the GZipStream, which writes the compressed
            // trailer on dispose; ToArray still works after the MemoryStream is closed.
            return buff.ToArray();
        }
    }

    private static string Decompress(byte[] compressed)
    {
        using (MemoryStream buff = new MemoryStream(compressed))
        using (GZipStream gzip = new GZipStream(buff, CompressionMode.Decompress))
        {

            StringBuilder builder = new StringBuilder();
            byte[] tmpBuffer = new byte[4096];    //テンポラリ
            Decoder decoder = Encoding.UTF8.GetDecoder();
            char[] charBuffer = new char[Encoding.UTF8.GetMaxCharCount(tmpBuffer.Length)];

            int readSize = 0;
            // The Decoder keeps state across reads, so a multi-byte UTF-8 character split between
            // two 4096-byte chunks still decodes correctly; charBuffer is sized by GetMaxCharCount
            // so one chunk always fits.
            while ((readSize = gzip.Read(tmpBuffer, 0, tmpBuffer.Length)) > 0)
            {
                //解凍した分だけビルダーへ詰める
                int charCount = decoder.GetChars(tmpBuffer, 0, readSize, charBuffer, 0);
                builder.Append(charBuffer, 0, charCount);
            }

            return builder.ToString();
        }
    }
}
