using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;
using KnowledgeManager.PL.Base;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
	/// <summary>
    /// This class is used to gert the value associated to the key when the binding is TWO WAY
	/// </summary>
	public class DictionaryItemConverter : IMultiValueConverter
	{

		const string TotalOccurrencesThesaurus = "TotalOccurrencesThesaurus";
		const string TermOccurrencesThesaurus = "TermOccurrencesThesaurus";
		const string ChildOccurrencesThesaurus = "ChildOccurrencesThesaurus";
		const string TermsDatagridWPFNotMultibindingDictionary = "TermsDatagridWPFNotMultibindingDictionary";

		/// <summary>
		/// Implementation of the coveter
		/// </summary>
		/// <param name="values"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			string result = null;

			// Fewer than two values, which can happen while a multibinding is still being set up,
			// gives a null text instead of an exception.
			if ((values != null) && (values.Length >= 2))
			{
				Dictionary<Term, string> dictionary = null;
                //https://softwareengineering.stackexchange.com/questions/322208/when-to-prefer-strings-instead-of-booleans-for-parameters-and-when-it-is-wrong-i
                if (parameter != null)
				{
					// With this parameter, the first value is a name that picks one of the shared
					// occurrence dictionaries, compared case-insensitively. Any other non-null
					// parameter leaves the dictionary null, so the result is null.
					if (String.Compare(parameter.ToString(), TermsDatagridWPFNotMultibindingDictionary, ignoreCase: true) == 0)
					{
						// values[0] is assumed non-null here; a null first value would throw on
						// ToString.
						if (String.Compare(values[0].ToString(), TotalOccurrencesThesaurus, ignoreCase: true) == 0)
						{ dictionary = StringConstants.TotalOccurrencesThesaurus; }
						else
                        if (String.Compare(values[0].ToString(), TermOccurrencesThesaurus, ignoreCase: true) == 0)
						{ dictionary = StringConstants.TermOccurrencesThesaurus; }
						else
						if (String.Compare(values[0].ToString(), ChildOccurrencesThesaurus, ignoreCase: true) == 0)
						{ dictionary = StringConstants.ChildOccurrencesThesaurus; }
					}
				}
				else
				{ dictionary = values[0] as Dictionary<Term, string>;}

				// A term missing from the dictionary also yields null, because TryGetValue leaves
				// the out value at its default.
				Term value = values[1] as Term;
				if ((dictionary != null) && (value != null))
				{ dictionary.TryGetValue(value, out result); }
			}

			return result; // The result is just an string
		}

		/// <summary>
		/// No method for background and not necessary
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetTypes"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			// The converter is display-only; any attempt to write back through it throws.
			throw new NotSupportedException();
		}
	}
}
