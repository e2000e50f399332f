/*
 * Checks that merging keeps the order of the list and of the pages inside each file, that
 * splitting gives the pages back under numbered names, and that a missing file, a non-TIFF file
 * and an empty output path each surface as IOException.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RentaTix.TiffMS.Utils;
using Xunit;

namespace RentaTix.TiffMS.Tests
{
    /// <summary>
    /// The rules of merging and splitting that the program and the window rest on.
    /// </summary>
    public class MSUtilsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty temporary
        /// folder.
        /// </summary>
        private readonly string dir = TestTiff.NewDir();

        [Fact]
        public void MergeKeepsPagesInOrderAndSplitGivesThemBack()
        {
            TestTiff.Write(Path.Combine(dir, "one.tif"), 50);
            TestTiff.Write(Path.Combine(dir, "two.tif"), 100, 150);
            string merged = Path.Combine(dir, "merged.tiff");
            // two.tif is listed before one.tif, so the pages come out as 100, 150, 50 and not in
            // file-name order.
            new MSUtils().ConvertToMultiPageTiff(new List<string> { Path.Combine(dir, "two.tif"), Path.Combine(dir, "one.tif") }, merged);
            Assert.Equal("100 150 50", TestTiff.Pages(merged));

            new MSUtils().ConvertToSinglePageTiffs(merged, Path.Combine(dir, "split"));
            // The split names are the merged file's name plus _1 to _3 and its .tiff extension;
            // they are sorted because GetFiles gives no fixed order.
            Assert.Equal(new[] { "merged_1.tiff", "merged_2.tiff", "merged_3.tiff" },
                Directory.GetFiles(Path.Combine(dir, "split")).Select(Path.GetFileName).OrderBy(name => name));
            Assert.Equal("150", TestTiff.Pages(Path.Combine(dir, "split", "merged_2.tiff")));
            Assert.Equal("50", TestTiff.Pages(Path.Combine(dir, "split", "merged_3.tiff")));
        }

        [Fact]
        public void FailuresAreThrown()
        {
            string text = Path.Combine(dir, "text.tif");
            File.WriteAllText(text, "not a tiff");
            TestTiff.Write(Path.Combine(dir, "a.tif"), 50);
            MSUtils utils = new MSUtils();
            // Opening a missing file fails in the library, and the error handler set up by MSUtils
            // turns that into IOException.
            Assert.Throws<IOException>(() => utils.ConvertToSinglePageTiffs(Path.Combine(dir, "none.tif"), dir));
            Assert.Throws<IOException>(() => utils.ConvertToMultiPageTiff(new List<string> { text }, Path.Combine(dir, "out.tif")));
            // An empty output path cannot be opened for writing, and that too must end as
            // IOException.
            Assert.Throws<IOException>(() => utils.ConvertToMultiPageTiff(new List<string> { Path.Combine(dir, "a.tif") }, ""));
        }
    }
}
