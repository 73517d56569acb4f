// Stand-in for the maker's service library (IVG.Libs): gzip helpers for text.

using System.IO.Compression;
using System.Text;

namespace IVG.Libs;

public static class GZip
{
    /// <summary>The UTF-8 bytes of the text, gzip-compressed.</summary>
    public static byte[] Compress(string text)
    {
        var bytes = Encoding.UTF8.GetBytes(text ?? "");
        using var output = new MemoryStream();
        using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
        {
            gzip.Write(bytes, 0, bytes.Length);
        }
        return output.ToArray();
    }

    /// <summary>The text that <see cref="Compress"/> made from these bytes.</summary>
    public static string DecompressToString(byte[] compressed)
    {
        using var input = new MemoryStream(compressed);
        using var gzip = new GZipStream(input, CompressionMode.Decompress);
        using var reader = new StreamReader(gzip, Encoding.UTF8);
        return reader.ReadToEnd();
    }
}
