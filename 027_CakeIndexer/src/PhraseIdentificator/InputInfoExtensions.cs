/*
 * Returns an InputInfo's original input text, giving an empty string when that text is null and
 * null when the InputInfo itself is null.
 */
using System;

namespace Cake.Indexer.PhraseIdentificator
{
	/// <summary>
	/// Extensions for <see cref="InputInfo"/> class
	/// </summary>
	static class InputInfoExtensions
	{

		internal static String OriginalInputInfoNotNull(this InputInfo InputInfo)
		{
			String res = null;
			if (InputInfo != null)
			{
				if(InputInfo.OriginalInputText == null)
				{
					res = String.Empty;
				}
				else
				{
					res = InputInfo.OriginalInputText;
				}
			}

			return res;
		}
	}
}
