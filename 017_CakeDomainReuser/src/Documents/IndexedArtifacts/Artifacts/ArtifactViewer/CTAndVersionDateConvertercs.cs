/*
 * Builds the display text for a CT and version date row, using resource strings for the layout and
 * the date format. The row may arrive on its own or wrapped in a DataRowView, as it does from a
 * bound DataView. A null value, a value of any other type or a view wrapping a different row type
 * yields an empty string, and converting back throws.
 */
using Cake.Engine;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    public class CTAndVersionDateConvertercs : IValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// Formats the CT and the version date of a row
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string formattedCTAndVersionDate = string.Empty;
            CTAndVersionDateDataSet.CTAndVersionDateRow ctAndVersionDateRow = null;

            if (value != null)
            {
                // The wrapped case is checked first; the "as" cast gives null when the view holds
                // a row of another type, so the text stays empty.
                if (typeof(System.Data.DataRowView).IsAssignableFrom(value.GetType()))
                {
                    ctAndVersionDateRow = (value as System.Data.DataRowView).Row as CTAndVersionDateDataSet.CTAndVersionDateRow;
                }
                else if (typeof(CTAndVersionDateDataSet.CTAndVersionDateRow).IsAssignableFrom(value.GetType()))
                {
                    ctAndVersionDateRow = value as CTAndVersionDateDataSet.CTAndVersionDateRow;
                }

                if (ctAndVersionDateRow != null)
                {
                    // The version date is formatted with DateTimeFormat first and then passed to
                    // VersionSelectedComboFormat, with CT as argument 0 and the date text as
                    // argument 1.
                    formattedCTAndVersionDate = string.Format(ArtifactVersionViewerResources.VersionSelectedComboFormat, ctAndVersionDateRow.CT, ctAndVersionDateRow.VersionDate.ToString(ArtifactVersionViewerResources.DateTimeFormat));
                }
            }

            return formattedCTAndVersionDate;
        }

        public object ConvertBack(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion

    }

}
