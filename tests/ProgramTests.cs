/*
 * Runs the program's entry point in this process with the given arguments and returns what it
 * printed. The tests cover the banner and usage text, switch errors, splitting with -s, merging
 * with -o and -m, and jobs read from -c configuration files. Console.Out and the current folder
 * are shared by the whole process, so these tests rely on the parallel runs being turned off for
 * the assembly.
 */
using System;
using System.IO;
using Xunit;

namespace RentaTix.TiffMS.Tests
{
    /// <summary>
    /// The command-line jobs, run through the program's entry point.
    /// </summary>
    public class ProgramTests
    {
        private readonly string dir = TestTiff.NewDir();

        private static string Run(params string[] args)
        {
            // The original writer is kept so that the finally block restores it even when the
            // entry point throws; otherwise later tests would print into a stale StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // The argument array is passed as the single parameter of the entry point; an
                // exception inside it reaches the test wrapped in TargetInvocationException.
                typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>
        /// Writes an appSettings file with SrcDir set to the test folder, DestDir set to its out
        /// subfolder and InputFiles set to a.tif;b.tif. A null outputFile leaves the OutputFile key
        /// out entirely, while an empty string keeps the key with an empty value.
        /// </summary>
        private string WriteConfig(string action, string outputFile)
        {
            string fileName = Path.Combine(dir, "test.config");
            File.WriteAllText(fileName, "<configuration><appSettings>" +
                $"<add key=\"Action\" value=\"{action}\" /><add key=\"SrcDir\" value=\"{dir}\" />" +
                $"<add key=\"DestDir\" value=\"{Path.Combine(dir, "out")}\" /><add key=\"InputFiles\" value=\"a.tif;b.tif\" />" +
                (outputFile == null ? "" : $"<add key=\"OutputFile\" value=\"{outputFile}\" />") +
                "</appSettings></configuration>");
            return fileName;
        }

        [Fact]
        public void NoArgumentsPrintsBannerAndUsage()
        {
            string output = Run();
            Assert.Contains("Tiff Merge/Split Utility.", output);
            Assert.Contains("Usage: TiffMS", output);
        }

        [Fact]
        public void HelpPrintsUsageAndOtherSwitchAnError()
        {
            string help = Run("-h");
            // With -h the usage text comes first, with no error line before it.
            Assert.StartsWith("Usage: TiffMS", help);
            string invalid = Run("-x");
            // An unknown switch prints its error line first and then the usage text.
            Assert.StartsWith("*** ERROR ***: Invalid switch -x!", invalid);
            Assert.Contains("Usage: TiffMS", invalid);
        }

        [Fact]
        public void SplitWritesPagesIntoFolderOrCurrentFolder()
        {
            TestTiff.Write(Path.Combine(dir, "a.tif"), 10, 20);
            // Relative names such as a.tif and pages resolve against this folder.
            Environment.CurrentDirectory = dir;
            Run("-s", "a.tif");
            Run("-s", "a.tif", "pages");
            Assert.Equal("20", TestTiff.Pages(Path.Combine(dir, "a_2.tif")));
            Assert.Equal("10", TestTiff.Pages(Path.Combine(dir, "pages", "a_1.tif")));
            // A two-page input gives only a_1.tif and a_2.tif, and each keeps the input's .tif
            // extension.
            Assert.False(File.Exists(Path.Combine(dir, "a_3.tif")));
        }

        [Fact]
        public void MergeWritesAllPagesInOrderOrPrintsInvalidOptions()
        {
            TestTiff.Write(Path.Combine(dir, "a.tif"), 10, 20);
            TestTiff.Write(Path.Combine(dir, "b.tif"), 30);
            string outFile = Path.Combine(dir, "out.tif");
            // -o without -m is rejected before any file is written.
            Assert.StartsWith("*** ERROR ***: Invalid switch options!", Run("-o", outFile, Path.Combine(dir, "a.tif")));
            Assert.False(File.Exists(outFile));
            // Listing a.tif before b.tif gives the pages 10, 20, 30.
            Run("-o", outFile, "-m", Path.Combine(dir, "a.tif"), Path.Combine(dir, "b.tif"));
            Assert.Equal("10 20 30", TestTiff.Pages(outFile));
        }

        [Fact]
        public void ConfigSplitsEachFileIntoItsFolderAndMerges()
        {
            TestTiff.Write(Path.Combine(dir, "a.tif"), 10, 20);
            TestTiff.Write(Path.Combine(dir, "b.tif"), 30);
            // A successful split prints nothing, and each input file gets its own subfolder of
            // DestDir named after it.
            Assert.Equal("", Run("-c", WriteConfig("SPLIT", "")));
            Assert.Equal("20", TestTiff.Pages(Path.Combine(dir, "out", "a", "a_2.tif")));
            Assert.Equal("30", TestTiff.Pages(Path.Combine(dir, "out", "b", "b_1.tif")));
            // The merged file is written into DestDir under the name given by OutputFile.
            Run("-c", WriteConfig("MERGE", "all.tif"));
            Assert.Equal("10 20 30", TestTiff.Pages(Path.Combine(dir, "out", "all.tif")));
        }

        [Fact]
        public void ConfigErrorsArePrinted()
        {
            TestTiff.Write(Path.Combine(dir, "a.tif"), 10);
            TestTiff.Write(Path.Combine(dir, "b.tif"), 30);
            Assert.StartsWith("*** ERROR ***: Configuration File none.config does not exist.", Run("-c", "none.config"));
            // Any argument after the configuration file name is rejected.
            Assert.StartsWith("*** ERROR ***: Invalid switch options!", Run("-c", WriteConfig("SPLIT", ""), "extra"));
            // The action is matched case-sensitively, so lower-case split is not accepted.
            Assert.StartsWith("*** ERROR ***: Unrecognized configuration key split.", Run("-c", WriteConfig("split", "")));
            // A missing key is reported, and the job goes on with an empty value.
            Assert.StartsWith("*** ERROR ***: Configuration key OutputFile is missing.", Run("-c", WriteConfig("SPLIT", null)));
            // b_1.tif in out/b shows that the split ran through the second input file despite the
            // reported error.
            Assert.True(File.Exists(Path.Combine(dir, "out", "b", "b_1.tif")));
        }
    }
}
