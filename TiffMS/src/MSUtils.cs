using System;
using System.Collections.Generic;
using System.IO;
using BitMiracle.LibTiff.Classic;

namespace RentaTix.TiffMS.Utils
{
    /// <summary>
    /// Splits multi-page TIFF files into single-page files and merges TIFF files into one
    /// multi-page file. Pages are copied with their compressed data unchanged.
    /// </summary>
    public class MSUtils
    {
        /// <summary>
        /// Tags that describe a page's image data; the compression comes before the tags of its codec.
        /// </summary>
        private static readonly TiffTag[] PageTags = {
            TiffTag.IMAGEWIDTH, TiffTag.IMAGELENGTH, TiffTag.BITSPERSAMPLE, TiffTag.SAMPLESPERPIXEL,
            TiffTag.COMPRESSION, TiffTag.PHOTOMETRIC, TiffTag.FILLORDER, TiffTag.ORIENTATION,
            TiffTag.PLANARCONFIG, TiffTag.ROWSPERSTRIP, TiffTag.TILEWIDTH, TiffTag.TILELENGTH,
            TiffTag.XRESOLUTION, TiffTag.YRESOLUTION, TiffTag.RESOLUTIONUNIT, TiffTag.COLORMAP,
            TiffTag.EXTRASAMPLES, TiffTag.SAMPLEFORMAT, TiffTag.YCBCRSUBSAMPLING, TiffTag.PREDICTOR,
            TiffTag.T4OPTIONS, TiffTag.T6OPTIONS, TiffTag.JPEGTABLES };

        /// <summary>
        /// Turns the errors of the TIFF library into exceptions, so callers see why a file failed.
        /// </summary>
        private class ThrowingErrorHandler : TiffErrorHandler
        {
            public override void ErrorHandler(Tiff tif, string method, string format, params object[] args)
            {
                throw new IOException(String.Format(format, args));
            }
        }

        static MSUtils()
        {
            Tiff.SetErrorHandler(new ThrowingErrorHandler());
        }

        /// <summary>
        /// Writes each page of fileName as its own single-page TIFF file into destDir:
        /// a.tiff gives a_1.tiff, a_2.tiff, ... The folder is created when it is missing.
        /// </summary>
        public void ConvertToSinglePageTiffs(string fileName, string destDir)
        {
            using (Tiff input = Tiff.Open(fileName, "r"))
            {
                Directory.CreateDirectory(destDir);
                string baseName = Path.Combine(destDir, Path.GetFileNameWithoutExtension(fileName)) + "_";
                int page = 0;
                do
                {
                    page++;
                    using (Tiff output = Tiff.Open(baseName + page + Path.GetExtension(fileName), "w"))
                    {
                        CopyPage(input, output);
                    }
                } while (input.ReadDirectory());
            }
        }

        /// <summary>
        /// Writes every page of every input file, in list order, into the multi-page TIFF file outFile.
        /// </summary>
        public void ConvertToMultiPageTiff(List<string> fileNames, string outFile)
        {
            using (Tiff output = Tiff.Open(outFile, "w"))
            {
                foreach (string fileName in fileNames)
                {
                    using (Tiff input = Tiff.Open(fileName, "r"))
                    {
                        do
                        {
                            CopyPage(input, output);
                        } while (input.ReadDirectory());
                    }
                }
            }
        }

        /// <summary>
        /// Appends the current page of input to output as a new page.
        /// </summary>
        private static void CopyPage(Tiff input, Tiff output)
        {
            foreach (TiffTag tag in PageTags)
            {
                FieldValue[] value = input.GetField(tag);
                if (value != null)
                {
                    output.SetField(tag, Array.ConvertAll(value, field => field.Value));
                }
            }
            bool tiled = input.IsTiled();
            long[] sizes = input.GetField(tiled ? TiffTag.TILEBYTECOUNTS : TiffTag.STRIPBYTECOUNTS)[0].TolongArray();
            for (int i = 0; i < sizes.Length; i++)
            {
                byte[] data = new byte[sizes[i]];
                if (tiled)
                {
                    output.WriteRawTile(i, data, input.ReadRawTile(i, data, 0, data.Length));
                }
                else
                {
                    output.WriteRawStrip(i, data, input.ReadRawStrip(i, data, 0, data.Length));
                }
            }
            output.WriteDirectory();
        }
    }
}
