/*
 * Splits a multi-page TIFF into single-page files, or merges several TIFFs into one, driven either
 * by command-line switches or by a configuration file. Main creates a Program and passes the
 * arguments to ProcessCommandLine. ProcessCommandLine dispatches first on argument count and then
 * on the first switch. Conversion is delegated to MSUtils, and configuration files are read
 * through Config into a ConfigurationValues object whose fields pick the action, directories and
 * files.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using RentaTix.TiffMS.Utils;

namespace RentaTix.TiffMS
{
    public class Program
    {
        /// <summary>
        /// Builds the banner that is printed only when no arguments are given; the leading blank
        /// line separates it from earlier console output.
        /// </summary>
        private string CopyrightsStr()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine("*******************************************************");
            sb.AppendLine("Tiff Merge/Split Utility.");
            sb.AppendLine("Copyright (C) Sample Author, 2007. All rights reserved.");
            sb.AppendLine("This sofware is copyrighted under BSD license.");
            sb.AppendLine("*******************************************************");
            return sb.ToString();            
        }

        private string UsageStr()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Usage: TiffMS [-h|-s|-o -m] | [-c]");
            sb.AppendLine("\t-h show help");
            sb.AppendLine("\t-s split multi-page tiff file(s) into single-page tiff files");
            sb.AppendLine("\t-o output file name");
            sb.AppendLine("\t-m merge single-page tiff files into a single multi-page tiff file");
            sb.AppendLine("\t-c the configuration file name");
            sb.AppendLine();
            sb.AppendLine("Examples:");
            sb.AppendLine("\tTiffMS -s a.tiff");
            sb.AppendLine("\t\tsplit a.tiff into a_1.tiff a_2.tiff ...");
            sb.AppendLine("\tTiffMS -s a.tiff c:\\temp");
            sb.AppendLine("\t\tsplit a.tiff and put splitted files into c:\\temp.");
            sb.AppendLine("\tTiffMS -o out.tiff -m a.tiff b.tiff");
            sb.AppendLine("\t\tMerge a.tiff and b.tiff into a single tiff file out.tiff.");
            sb.AppendLine("\tTiffMS -c test.config");
            sb.AppendLine("\t\tMerge or split files according to settings in test.config");
            return sb.ToString();
        }

        /// <summary>
        /// Because dispatch starts with the argument count, a lone switch such as "-s" never
        /// reaches the conversion branches and only prints usage. Switches are compared after
        /// ToUpper and Trim, so "-s" and " -S" behave alike.
        /// </summary>
        private void ProcessCommandLine(string[] args)
        {
            MSUtils msUtils = new MSUtils();
            string invalidOptions = "*** ERROR ***: Invalid switch {0}!" + Environment.NewLine;
            switch (args.Length)
            {
                case 0:
                    Console.WriteLine(CopyrightsStr());
                    Console.WriteLine(UsageStr());
                    break;

                case 1:
                    // With one argument, "-h" in any case prints usage alone; any other argument
                    // prints the error line first and then usage.
                    if (args[0].ToUpper().Trim() != "-H")
                    {
                        Console.WriteLine(String.Format(invalidOptions, args[0]));
                    }
                    Console.WriteLine(UsageStr());
                    break;

                default:
                    switch (args[0].ToUpper().Trim())
                    {
                        case "-S":
                            // Without a third argument, split pages go to the working directory;
                            // "-s a.tiff c:\temp" sends them to c:\temp instead. Only the source
                            // path is trimmed.
                            string destDir = Environment.CurrentDirectory;
                            if (args.Length > 2)
                            {
                                destDir = args[2];
                            }
                            msUtils.ConvertToSinglePageTiffs(args[1].Trim(), destDir);
                            break;

                        case "-O":
                            // The layout is positional: in "-o out.tiff -m a.tiff" the output is
                            // args[1], "-m" must be args[2] and inputs start at index 3, so at
                            // least four arguments are needed.
                            if (args.Length < 4 || args[2].ToUpper().Trim() != "-M")
                            {
                                Console.WriteLine(String.Format(invalidOptions, "options"));
                                return;
                            }
                            string outFile = args[1].Trim();
                            List<string> inputFiles = new List<string>();
                            // Input paths are collected in command-line order and passed on
                            // without trimming.
                            for (int i = 3; i < args.Length; i++)
                            {
                                inputFiles.Add(args[i]);
                            }
                            msUtils.ConvertToMultiPageTiff(inputFiles, outFile);
                            break;
                        case "-C":
                            // The configuration form accepts only the file name, and the file must
                            // exist before it is parsed.
                            if (args.Length != 2)
                            {
                                Console.WriteLine(String.Format(invalidOptions, "options"));
                                return;
                            }
                            if (!File.Exists(args[1]))
                            {
                                Console.WriteLine($"*** ERROR ***: Configuration File {args[1]} does not exist.");
                                return;
                            }
                            Config cfg = new Config();
                            string error = String.Empty;
                            ConfigurationValues cfgValues = cfg.GetConfigurations(args[1], ref error);
                            // Error text from GetConfigurations is printed, but the returned
                            // values are still used below.
                            if (error != String.Empty)
                            {
                                Console.WriteLine(error);
                            }
                            // InputFiles is a semicolon-separated list; "a.tif;b.tif" yields two
                            // names, and each is combined with SrcDir.
                            string[] files = cfgValues.InputFiles.Split(';');
                            switch (cfgValues.Action)
                            {
                                case "SPLIT":
                                    foreach (string file in files)
                                    {
                                        // Each split source gets its own destination folder named
                                        // after it, so "a.tif" with DestDir "out" produces pages
                                        // under out\a.
                                        msUtils.ConvertToSinglePageTiffs(
                                            Path.Combine(cfgValues.SrcDir, file),
                                            Path.Combine(cfgValues.DestDir, Path.GetFileNameWithoutExtension(file)));
                                    }
                                    break;

                                case "MERGE":
                                    // Every listed file, resolved against SrcDir, goes into one
                                    // output whose path is DestDir combined with OutputFile.
                                    List<string> inFiles = new List<string>();
                                    foreach (string file in files)
                                    {
                                        Console.WriteLine(cfgValues.SrcDir);
                                        inFiles.Add(
                                            Path.Combine(cfgValues.SrcDir, file));
                                    }
                                    msUtils.ConvertToMultiPageTiff(inFiles, 
                                        Path.Combine(cfgValues.DestDir, cfgValues.OutputFile));
                                    break;

                                default:
                                    // Action must equal "SPLIT" or "MERGE" exactly, because it is
                                    // not upper-cased before this switch.
                                    Console.WriteLine($"*** ERROR ***: Unrecognized configuration key {cfgValues.Action}.");
                                    break;
                            }
                            break;
                    }
                    break;
            }
        }

		/// <summary>
		/// STAThread runs the main thread in a single-threaded COM apartment.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            Program pgm = new Program();
            pgm.ProcessCommandLine(args);
		}
    }
}
