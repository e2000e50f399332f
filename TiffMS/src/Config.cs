using System;
using System.Configuration;

namespace RentaTix.TiffMS.Utils
{
    /// <summary>
    /// Settings of a configuration file for the -c switch.
    /// </summary>
    public class ConfigurationValues
    {
        /// <summary>
        /// SPLIT or MERGE.
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Folder of the input files.
        /// </summary>
        public string SrcDir { get; set; }

        /// <summary>
        /// Folder the results are written into.
        /// </summary>
        public string DestDir { get; set; }

        /// <summary>
        /// Input file names separated by semicolons.
        /// </summary>
        public string InputFiles { get; set; }

        /// <summary>
        /// Name of the merged file in DestDir.
        /// </summary>
        public string OutputFile { get; set; }
    }

    /// <summary>
    /// Reads the appSettings of a .NET XML configuration file, one key a member of ConfigurationValues.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Reads the settings of fileName. A missing key gives an empty value and a line in error.
        /// </summary>
        public ConfigurationValues GetConfigurations(string fileName, ref string error)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = fileName;
            KeyValueConfigurationCollection settings =
                ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
            ConfigurationValues values = new ConfigurationValues();
            values.Action = GetValue(settings, "Action", ref error);
            values.SrcDir = GetValue(settings, "SrcDir", ref error);
            values.DestDir = GetValue(settings, "DestDir", ref error);
            values.InputFiles = GetValue(settings, "InputFiles", ref error);
            values.OutputFile = GetValue(settings, "OutputFile", ref error);
            return values;
        }

        private string GetValue(KeyValueConfigurationCollection settings, string key, ref string error)
        {
            if (settings[key] == null)
            {
                error += $"*** ERROR ***: Configuration key {key} is missing." + Environment.NewLine;
                return String.Empty;
            }
            return settings[key].Value;
        }
    }
}
