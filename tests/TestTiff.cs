using System.IO;
using BitMiracle.LibTiff.Classic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RentaTix.TiffMS.Tests
{
    /// <summary>
    /// Makes small grey TIFF files for the tests and reads them back.
    /// </summary>
    internal static class TestTiff
    {
        /// <summary>
        /// Writes a 4x2 grey TIFF file with one page a value, each page filled with its value.
        /// </summary>
        public static void Write(string fileName, params byte[] pageValues)
        {
            using (Tiff tiff = Tiff.Open(fileName, "w"))
            {
                foreach (byte value in pageValues)
                {
                    tiff.SetField(TiffTag.IMAGEWIDTH, 4);
                    tiff.SetField(TiffTag.IMAGELENGTH, 2);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                    tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                    tiff.SetField(TiffTag.COMPRESSION, Compression.LZW);
                    tiff.SetField(TiffTag.ROWSPERSTRIP, 2);
                    tiff.WriteEncodedStrip(0, new byte[] { value, value, value, value, value, value, value, value }, 8);
                    tiff.WriteDirectory();
                }
            }
        }

        /// <summary>
        /// Reads the first pixel of each page of a TIFF file.
        /// </summary>
        public static string Pages(string fileName)
        {
            string pages = "";
            using (Tiff tiff = Tiff.Open(fileName, "r"))
            {
                byte[] line = new byte[4];
                do
                {
                    tiff.ReadScanline(line, 0);
                    pages += line[0] + " ";
                } while (tiff.ReadDirectory());
            }
            return pages.Trim();
        }

        /// <summary>
        /// A new empty folder for one test.
        /// </summary>
        public static string NewDir()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }
    }
}
