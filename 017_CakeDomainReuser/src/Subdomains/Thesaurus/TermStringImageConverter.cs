/*
 * Maps a term type to the image path shown for it: terms and synonyms get their own icon, while
 * undefined and unknown values give null. The value is unboxed to int, so a null value throws, and
 * ConvertBack hands the value back unchanged.
 */
using System;
using System.Windows.Data;
using KnowledgeManager.PL.DataModel;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
	/// <summary>
	/// Definition of the TermStringImageConverter class
	/// </summary>
	public class TermStringImageConverter : IValueConverter
	{
		private string TermImage = @"/New Images/Term.ico";
		private string SynonymImage = @"/New Images/Synonym.png";

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			switch ((int)value)
			{
				case (int)eTermType.Undefined:
					  return null;

				case (int)eTermType.Term:
					return TermImage;

				case (int)eTermType.Synonym:
					return SynonymImage;

				default:
					return null;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value;
		}
	}
}
