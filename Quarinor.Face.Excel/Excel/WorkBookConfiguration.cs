using System;
using System.IO;
using System.Xml.Serialization;

namespace Quarinor.Face.Excel
{
    /// <summary>
    /// The columns of a workbook's sheet (named by their header in the first row) that take the
    /// requirement text and the results of its quality assessment. It is kept as XML in the
    /// workbook's ".eqa" file.
    /// </summary>
    [Serializable]
    [XmlRoot("WorkBookConfiguration")]
    public class WorkBookConfiguration
    {
        public string CodeColumn { get; set; }

        public string DescriptionColumn { get; set; }

        public string QualityDateColumn { get; set; }

        public string QualitySummaryColumn { get; set; }

        public string QualityLevelColumn { get; set; }

        public string NumericQualityColumn { get; set; }

        public string AuthorColumn { get; set; }

        public string CreationDateColumn { get; set; }

        public string ModificationColumn { get; set; }

        /// <summary>
        /// Reads the columns from the file; false when it is missing or is not a configuration.
        /// </summary>
        public bool LoadConfigurationFromFile(string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    return false;
                }

                WorkBookConfiguration loaded;
                using (FileStream stream = File.OpenRead(fileName))
                {
                    loaded = (WorkBookConfiguration)new XmlSerializer(typeof(WorkBookConfiguration)).Deserialize(stream);
                }

                CodeColumn = loaded.CodeColumn;
                DescriptionColumn = loaded.DescriptionColumn;
                QualityDateColumn = loaded.QualityDateColumn;
                QualitySummaryColumn = loaded.QualitySummaryColumn;
                QualityLevelColumn = loaded.QualityLevelColumn;
                NumericQualityColumn = loaded.NumericQualityColumn;
                AuthorColumn = loaded.AuthorColumn;
                CreationDateColumn = loaded.CreationDateColumn;
                ModificationColumn = loaded.ModificationColumn;
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the columns to the file, replacing it.
        /// </summary>
        public void SaveConfigurationToFile(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(WorkBookConfiguration)).Serialize(stream, this);
            }
        }
    }
}
