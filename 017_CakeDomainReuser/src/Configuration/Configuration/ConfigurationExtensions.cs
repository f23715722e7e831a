/*
 * Offers to create the engine's ABCs and then hides that offer once they exist, working on a label
 * and button pair passed in by the caller. ViewCreateAbcsWordsToNumbers shows the pair only when
 * the module flag is set and dataStore.Abc finds no ABCs in the engine. CreateABCsForAlgorithm
 * asks dataStore.Abc to create them, reports the result in a message box and hides the pair on
 * success.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using System.Windows.Forms;

namespace Cake.DomainReuser.Configuration.Configuration
{
	public static class ConfigurationExtensions
	{
		public static void CreateABCsForAlgorithm(DataStore dataStore, Form owner, Label wordsToNumbersLabel, Button wordsToNumbersButton)
		{
			bool isOk = false;
			string error = null;

			// If any argument is null, nothing runs and no message is shown.
			if (dataStore != null && owner != null && wordsToNumbersLabel != null && wordsToNumbersButton != null)
			{
				isOk = dataStore.Abc.CreateABCsForAlgorithm(ref error);
				if (isOk)
				{
					MessageBox.Show(owner, Resources.CREATE_ABCS_WORDS_TO_NUMBERS_SUCCESS, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					wordsToNumbersLabel.Visible = false;
					wordsToNumbersButton.Visible = false;
				}
				else
				{
					// The error text set by the Abc call is put into the warning message.
					MessageBox.Show(owner, string.Format(Resources.CREATE_ABCS_WORDS_TO_NUMBERS_NOT_SUCCESS, error), Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		public static void ViewCreateAbcsWordsToNumbers(DataStore dataStore, bool wordToNumbersModuleEnabled,
		    Label wordsToNumbersLabel, Button wordsToNumbersButton)
		{
			// When the flag is false, the pair's visibility is left as the designer set it.
			if (wordToNumbersModuleEnabled)
			{
				bool valid = dataStore.Abc.ValidateExistsAbcsInEngine();
				wordsToNumbersLabel.Visible = (valid == false);
				wordsToNumbersButton.Visible = (valid == false);
			}
		}
	}
}
