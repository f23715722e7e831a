/*
 * Picks the icon for a term-like value: a Term or KE whose term is metadata, or a bool true, gets
 * the metadata image, and any other non-null value gets the normal term image. Both images are
 * loaded through ImageCache the first time they are needed and kept in static fields, so every
 * instance of the converter shares them. A null value yields no image, and the converter works in
 * one direction only.
 */
using Cake.Engine;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Cake.Utilities;

namespace Cake.DomainReuser.Converters
{
    public class Acc_KeToImageConverter : IValueConverter
    {

        internal const string CakeUtilitiesReference = "Cake.Utilities";
        /// <summary>
        /// Static caches shared by all instances, filled lazily in Convert; they stay null until
        /// the first value needing that image arrives.
        /// </summary>
        static BitmapImage imageForNormalTerm = null;
        static BitmapImage imageForMetadataTerm = null;
        /// <summary>
        /// Assembly reference handed to ImageCache along with the relative image path.
        /// </summary>
        internal static string KnowledgeManagerReference = Program.AssemblyName;

        #region IValueConverter Members

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapImage bitmapImage = null;

            // A null value returns null, so the bound image shows nothing instead of the normal
            // term icon.
            if (value != null)
            {
                bool isMetadataTerm = false;

                if (value is Term)
                {
                    Term term = (Term)value;
                    if (term != null)
                    {
                        isMetadataTerm = term.IsMetadata;
                    }
                }
                else if (value is KE)
                {
                    KE ke = (KE)value;
                    if (ke.Term != null)
                    {
                        Term term = ke.Term;
                        if (term != null)
                        {
                            isMetadataTerm = term.IsMetadata;
                        }
                    }
                }
                else if (value is bool)
                {
                    isMetadataTerm = (bool)value;
                }

                // Values of any other type leave isMetadataTerm false, so a string or a KE without
                // a term gets the normal term image.
                if (isMetadataTerm)
                {
                    if (imageForMetadataTerm == null)
                    {
                        // The field is passed by ref for GetImage to fill; while it remains null,
                        // the load is tried again on each call.
                        ImageCache.GetInstance().GetImage(KnowledgeManagerReference, "New Images/SCM_Metadata_Values.png", ref imageForMetadataTerm);
                    }
                    bitmapImage = imageForMetadataTerm;
                }
                else
                {
                    if (imageForNormalTerm == null)
                    {
                        ImageCache.GetInstance().GetImage(KnowledgeManagerReference, "New Images/Term.ico", ref imageForNormalTerm);
                    }
                    bitmapImage = imageForNormalTerm;

                }


            }
            return bitmapImage;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the value-to-image direction is supported; converting back throws.
            throw new NotImplementedException();
        }
        #endregion

    }

}
