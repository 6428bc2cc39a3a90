using System;
using System.Text;
using XceedZipLib;
using System.Windows.Forms;

namespace ClientInterface
{
    public class ZipUnZip
    {

        XceedCompression xZip = new XceedCompression();
        public ZipUnZip()
        {
            xZip.License("XCEED-LICENSE-KEY-PLACEHOLDER");
        }
        /// <summary>
        /// Output is a five-character, zero-padded ASCII length followed by the compressed bytes.
        /// For example, 1234 compressed bytes give "01234" plus the data, 1239 bytes in all.
        /// Returns an empty array if compression fails or gives 100000 bytes or more, which five
        /// digits cannot frame.
        /// </summary>
        public byte[] DataCompress( object objData)
        {
            object objCompressedData;
            xcdCompressionError zipError = xZip.Compress(ref objData, out objCompressedData, true);
            if(zipError == xcdCompressionError.xceSuccess && ((byte[])objCompressedData).Length < 100000)
            {
                    byte[] zipedData = (byte[])objCompressedData;
                    byte[] sizeBytes;
                    byte[] b = new byte[5 + zipedData.Length];
                    sizeBytes = Encoding.UTF8.GetBytes(zipedData.Length.ToString("00000"));
                    
                    Array.Copy(sizeBytes, b, 5);
                    Array.Copy(zipedData, 0, b, 5, zipedData.Length);
                    return b;
            }
            else
            {
                return new Byte[0];
            }
        }

        /// <summary>
        /// Returns an empty array on failure, so callers cannot tell a failure from empty output.
        /// </summary>
        public byte[] DataUncompress(object bData)
        {
            object objUncompressedData;
            xcdCompressionError zipError = xZip.Uncompress(ref bData, out objUncompressedData, true);
            if (zipError == xcdCompressionError.xceSuccess)
            {
                return (byte[])objUncompressedData;
            }
            else
            {
                return new Byte[0];
            }
        }
    }
}
