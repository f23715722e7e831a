/*
 * Shows a red prompt and a button for creating the ABCs used by the words-to-numbers algorithm.
 * Both showing the prompt and running the creation are handed to ConfigurationExtensions.
 */
using System;
using System.Windows.Forms;

using Cake.DomainReuser.Configuration.Configuration;
using Cake.Utilities;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Configuration.OptimizationProcesses.WordsToNumbers
{
    public partial class WordsToNumbers : KnowledgeManagerBaseUserControl
    {
        public WordsToNumbers()
        {
            InitializeComponent();
        }

        public bool Init(DataStore dataStore)
        {
            bool isOk = base.Init(dataStore);
            if (isOk)
            {
                // isOk is always true at this point, so the prompt's visibility depends only on
                // whether the engine already has ABCs.
                ConfigurationExtensions.ViewCreateAbcsWordsToNumbers(dataStore, isOk, wordsToNumbersInformationLabel, wordsToNumbersCreateAbcsButton);
            }

            return isOk;
        }

        private void wordsToNumbersCreateAbcsButton_Click(object sender, EventArgs e)
        {
            // The host form owns the message box; on success, the label and button are hidden.
            ConfigurationExtensions.CreateABCsForAlgorithm(dataStore, base.FindForm(), wordsToNumbersInformationLabel, wordsToNumbersCreateAbcsButton);
        }
    }
}
