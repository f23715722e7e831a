/*
 * Keeps the splash screen's timing data between runs in a settings file named splashscreen.config,
 * in a per-assembly folder under the user's local application data. The base class is built with
 * that path and supplies GetSetting and SaveSetting. Through them this class stores two values:
 * the per-tick progress step and a space-separated list of milestone fractions, both written and
 * parsed with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using Microsoft.VisualBasic.Logging;
using System.Text;

namespace Cake.SplashScreen
{
    public sealed class SplashScreenXmlConfigurationFile : XmlConfigurationFile
    {
        private const string MillisecondIncrementNodeName = "Increment";
        private const string PercentsNodeName = "Percents";

        private static string GetSettingsFileName()
        {
            return Path.Combine(GetExecutingAssemblyFolder(), @"splashscreen.config");
        }

        /// <summary>
        /// Combines local application data, a fixed vendor folder and the assembly title into one
        /// path and creates the folder if it is missing. If creation throws, the exception is
        /// logged and the local application data folder itself is used.
        /// </summary>
        private static string GetExecutingAssemblyFolder()
        {
            string dataDirectory = null;
            string path = null;
            dataDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            path = Path.Combine(dataDirectory, @"Example Vendor", AssemblyTitle);
            bool directoryExistsOrCreated = false;
            directoryExistsOrCreated = false;
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                    directoryExistsOrCreated = true;
                }
                catch (Exception ex)
                {
                    Log log = new Log();
                    log.WriteException(ex);
                    directoryExistsOrCreated = false;
                }
            }
            else
            {
                directoryExistsOrCreated = true;
            }
            if (!directoryExistsOrCreated)
            {
                path = dataDirectory;
            }
            return path;
        }

        /// <summary>
        /// Uses the AssemblyTitleAttribute title when it is present and non-empty; otherwise uses
        /// the file name of the assembly's CodeBase without extension.
        /// </summary>
        private static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }
        /// <summary>
        /// The settings path is resolved, and its folder possibly created, each time an instance is
        /// built.
        /// </summary>
        public SplashScreenXmlConfigurationFile() : base(GetSettingsFileName())
        { }


        public double GetMillisecondIncrement()
        {
            double result = 0.0015;
            // Actually, if parsing fails, we leave the result as 0.
            Double.TryParse(GetSetting(MillisecondIncrementNodeName, "0.0015"), NumberStyles.Float, NumberFormatInfo.InvariantInfo, out result);

            // The parsed value replaces the 0.0015 initializer, since TryParse always writes its
            // out argument.
            return result;
        }

        public bool SetMillisecondIncrement(double increment)
        {
            // Written with six fixed decimals and an optional integer part: 1/60 becomes .016667,
            // which the Float parse above reads back. Steps below 0.0000005 are written as
            // .000000.
            return SaveSetting(MillisecondIncrementNodeName, increment.ToString("#.000000", NumberFormatInfo.InvariantInfo));
        }

        public List<double> GetProgressBarPercents()
        {
            List<double> result = null;
            // When GetSetting returns the default, the result is null, so firstLaunch can be
            // detected. An empty setting also returns null.
            string percentsString = GetSetting(PercentsNodeName, "");
            if (!string.IsNullOrWhiteSpace(percentsString))
            {
                // Splits on whitespace, and an entry that does not parse becomes 1. Because
                // SetProgressBarPercents ends with a space, the last entry is empty and adds a
                // final 1, so 0 0.2 0.5 followed by a space reads as 0, 0.2, 0.5, 1.
                string[] percents = percentsString.Split(null);
                result = new List<double>();

                for (int i = 0; i < percents.Length; i++)
                {
                    double val;
                    if (Double.TryParse(percents[i], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out val))
                    {
                        result.Add(val);
                    }
                    else
                    {
                        result.Add(1);
                    }
                }
            }
            return result;
        }

        public bool SetProgressBarPercents(List<double> percents)
        {
            StringBuilder percentsSetting = new StringBuilder();
            foreach (double percent in percents)
            {
                // Keeps up to four decimals, so 0.123456 is written as 0.1235; each entry is
                // followed by one space.
                percentsSetting.Append(percent.ToString("0.####", NumberFormatInfo.InvariantInfo));
                percentsSetting.Append(" ");
            }

            return SaveSetting(PercentsNodeName, percentsSetting.ToString());
        }
    }
}
