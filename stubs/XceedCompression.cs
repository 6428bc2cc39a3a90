// Stand-in for the Xceed Zip Compression COM component (XceedZipLib.XceedCompression), which
// can't be had here. It is compiled into ClientInterface beside the component's error enum and
// does one-shot raw Deflate with System.IO.Compression: each call compresses or expands one
// whole message, keeps no state, and so serves every thread at once. License keeps the call as
// ZipUnZip makes it; this is not the licensed component and checks or makes no key.
using System;
using System.IO;
using System.IO.Compression;

namespace XceedZipLib
{
    public class XceedCompression
    {
        public void License(string licenseKey)
        {
        }

        public xcdCompressionError Compress(ref object source, out object compressed, bool endOfData)
        {
            compressed = null;
            byte[] data = source as byte[];
            if (data == null)
                return xcdCompressionError.xceCompression;
            using (MemoryStream output = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
                    deflate.Write(data, 0, data.Length);
                compressed = output.ToArray();
            }
            return xcdCompressionError.xceSuccess;
        }

        public xcdCompressionError Uncompress(ref object source, out object uncompressed, bool endOfData)
        {
            uncompressed = null;
            byte[] data = source as byte[];
            if (data == null)
                return xcdCompressionError.xceCompression;
            try
            {
                using (DeflateStream inflate = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
                using (MemoryStream output = new MemoryStream())
                {
                    inflate.CopyTo(output);
                    uncompressed = output.ToArray();
                }
                return xcdCompressionError.xceSuccess;
            }
            catch (IOException)
            {
                return xcdCompressionError.xceCompression;
            }
        }
    }
}
