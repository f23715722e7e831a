/*
 * Copies what the user set in the form's controls back into one of two configuration objects, and
 * fits a few pattern-related labels to the application mode. GetValuesFromGUI picks its target
 * from configurationType. For the indexer settings it reads check boxes, numeric spinners, combo
 * boxes, text boxes and two collections held by the form. For any other type it reads the
 * retrieval settings from the retrievalConfiguration1 control. Most fields are written only when
 * they differ, and a shared ref flag records that at least one change was found.
 * ChangeDomainOrSystemPatternLabels reads the mode from the application settings and rewrites the
 * text of the complex-pattern check boxes, the rule-group box and its menu items.
 */
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cake.DomainReuser.Configuration.Configuration.Indexer
{
    public partial class IndexerConfigurationForm : KnowledgeManagerBaseForm
    {
        #region Métodos Privados
        /// <summary>
        /// Obtiene los valores de la configuración desde los controles
        /// </summary>
        private void GetValuesFromGUI(ref bool hasChanges)
        {

            // Only the Indexer type takes this branch; every other configuration type falls to the
            // else branch and is handled as a retrieval configuration. Throughout the method the
            // ref flag is only raised, never cleared: each step either sets it after a write or
            // leaves it alone. A caller that passes true always gets true back, so it must pass
            // false to learn whether this call found any difference.
            if (configurationType == Engine.Enums.ConfigurationType.Indexer)
            {
                // The name is compared ignoring case, so an edit that only changes letter case
                // (for example "Indexer" to "INDEXER") compares as equal. It is not written back
                // and does not raise the flag. The same holds for every text field compared with
                // string.Compare below.
                if (string.Compare(indexerConfigurationV60.Name, gbSemantics.Text, true) != 0)
                {
                    indexerConfigurationV60.Name = gbSemantics.Text;
                    if (!hasChanges) hasChanges = true;
                }

                // NumericUpDown.Value is a decimal, and the cast to int truncates any fraction
                // toward zero (12.7 becomes 12). Both the comparison and the stored value use the
                // truncated number.
                if (indexerConfigurationV60.MaxWordLength != (int)maxWordLengthNumericUpDown.Value)
                {
                    indexerConfigurationV60.MaxWordLength = (int)maxWordLengthNumericUpDown.Value;
                    if (!hasChanges) hasChanges = true;
                }

                // The log type is compared through its integer value against the combo box
                // position, so the combo items must be in the same order as the numeric values of
                // Log_TypeV6. Item 0 maps to the member with value 0, item 1 to value 1, and so
                // on.
                if ((int)indexerConfigurationV60.Log_Type != logTypeComboBox.SelectedIndex)
                {
                    indexerConfigurationV60.Log_Type = (Cake.Indexer.Log_TypeV6)logTypeComboBox.SelectedIndex;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.MaxlengthOfTextThatAllowsLog != (int)maxFileSizeForLoggingNumericUpDown.Value)
                {
                    indexerConfigurationV60.MaxlengthOfTextThatAllowsLog = (int)maxFileSizeForLoggingNumericUpDown.Value;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.RunMisspellingIteratively != runMisSpellingIterativelyCheckBox.Checked)
                {
                    indexerConfigurationV60.RunMisspellingIteratively = runMisSpellingIterativelyCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (string.Compare(indexerConfigurationV60.SeparatorSymbols, misspellingSeparatorsTextBox.Text, true) != 0)
                {
                    indexerConfigurationV60.SeparatorSymbols = misspellingSeparatorsTextBox.Text;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.RunPreProcessRexExIteratively != runPreProcessRegExpIterativelyCheckBox.Checked)
                {
                    indexerConfigurationV60.RunPreProcessRexExIteratively = runPreProcessRegExpIterativelyCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.SeparateCompoundTerms != enableDetectionOfCompoundTermsInASingleWordClustercheckBox.Checked)
                {
                    indexerConfigurationV60.SeparateCompoundTerms = enableDetectionOfCompoundTermsInASingleWordClustercheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                // A missing cluster selection is stored as 0. When
                // ClusterContainingSimpleTermsToSeparate is null the value stays 0; otherwise the
                // selected item's InternalCode is compared and written.
                int clusterContainingValue = 0;
                if (ClusterContainingSimpleTermsToSeparate != null)
                {
                    clusterContainingValue = ClusterContainingSimpleTermsToSeparate.InternalCode;
                }
                if (indexerConfigurationV60.ClusterContainingSimpleTermsToSeparate != clusterContainingValue)
                {
                    indexerConfigurationV60.ClusterContainingSimpleTermsToSeparate = clusterContainingValue;
                    if (!hasChanges) hasChanges = true;
                }

                // When the configuration holds no separator-chain set (null), this whole step is
                // skipped: the form's list is not copied and the flag is not touched, so edits to
                // the list never reach a configuration without that set.
                if (indexerConfigurationV60.SeparatorChainsToRemoveFromCompoundTerms != null)
                {
                    bool hasListChanged = false;                   
                    
                    // The difference check must run before the Clear below. Run afterwards, it
                    // would compare the form's chains with an emptied set and report a change
                    // whenever the form's list is not empty.
                    hasListChanged = indexerConfigurationV60.SeparatorChainsToRemoveFromCompoundTerms.HasChangedHashSet(mySeparatorChainsToRemoveFromCompoundTerms);
                    
                    // The existing collection is emptied and refilled rather than replaced, so the
                    // configuration keeps the same collection object and any other holder of that
                    // reference sees the new contents. The copy runs even when nothing changed,
                    // which leaves the contents equal.
                    indexerConfigurationV60.SeparatorChainsToRemoveFromCompoundTerms.Clear();
                    foreach (string value in mySeparatorChainsToRemoveFromCompoundTerms)
                    {
                        indexerConfigurationV60.SeparatorChainsToRemoveFromCompoundTerms.Add(value);
                    }

                    // Only the comparison result decides the flag here; rewriting identical
                    // contents does not count as a change.
                    if (!hasChanges) hasChanges = hasListChanged;
                } 

                if (indexerConfigurationV60.AutoGenerateSuggestionsFromNamedEntitiesIdentificationRules != automaticGenerateSuggestionsFromIdentificationRulesCheckBox.Checked)
                {
                    indexerConfigurationV60.AutoGenerateSuggestionsFromNamedEntitiesIdentificationRules = automaticGenerateSuggestionsFromIdentificationRulesCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.AcceptOnlyCandidatesThatExistInBD != acceptOnlyCandidatesThatExistInBDCheckBox.Checked)
                {
                    indexerConfigurationV60.AcceptOnlyCandidatesThatExistInBD = acceptOnlyCandidatesThatExistInBDCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.RunNormalizerPostProcess != runNormalizerPostProcessCheckBox.Checked)
                {
                    indexerConfigurationV60.RunNormalizerPostProcess = runNormalizerPostProcessCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.DoNotNormalizeIfInputIsInVobabulary != dontNormalizeIfInputIsInVobabularyCheckBox.Checked)
                {
                    indexerConfigurationV60.DoNotNormalizeIfInputIsInVobabulary = dontNormalizeIfInputIsInVobabularyCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Normalization_NormalizeAgainstPreviousUnclassifiedTerms != normalizeAgainstPreviousUnclassifiedTermsCheckBox.Checked)
                {
                    indexerConfigurationV60.Normalization_NormalizeAgainstPreviousUnclassifiedTerms = normalizeAgainstPreviousUnclassifiedTermsCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Normalization_UseNounNormalizationRulesForAdjectives != useNounNormalizationRulesForAdjectivesCheckBox.Checked)
                {
                    indexerConfigurationV60.Normalization_UseNounNormalizationRulesForAdjectives = useNounNormalizationRulesForAdjectivesCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Normalization_MinLengthOfWordToApplyNormalization != (int)minWordLengthToApplyNormalizationNumericUpDown.Value)
                {
                    indexerConfigurationV60.Normalization_MinLengthOfWordToApplyNormalization = (int)minWordLengthToApplyNormalizationNumericUpDown.Value;
                    if (!hasChanges) hasChanges = true;
                }

                // The combo box is zero-based while the stored search type is one-based: the first
                // item (index 0) is stored as 1, the third (index 2) as 3. The comparison uses the
                // same +1 offset, so an unchanged selection is not reported.
                if (indexerConfigurationV60.Normalization_TypeOfSearch != typeOfSearchComboBox.SelectedIndex + 1)
                {
                    indexerConfigurationV60.Normalization_TypeOfSearch = typeOfSearchComboBox.SelectedIndex + 1;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.LinkPrefixesOutputWithSufixesInput != linkPrefixesOutputWithSufixesInputCheckBox.Checked)
                {
                    indexerConfigurationV60.LinkPrefixesOutputWithSufixesInput = linkPrefixesOutputWithSufixesInputCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.RemoveAccents != removeAccentsCheckBox.Checked)
                {
                    indexerConfigurationV60.RemoveAccents = removeAccentsCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.LaunchAllRulesThatGenerateUnclassifiedTerms != launchAllRulesThatGenerateUnclassifiedTermsCheckBox.Checked)
                {
                    indexerConfigurationV60.LaunchAllRulesThatGenerateUnclassifiedTerms = launchAllRulesThatGenerateUnclassifiedTermsCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Disambiguation_LaunchExternalDisambiguation != useSemanticDisambiguationCheckBox.Checked)
                {
                    indexerConfigurationV60.Disambiguation_LaunchExternalDisambiguation = useSemanticDisambiguationCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                // The external disambiguation assembly, class and method names are each stored as
                // typed and compared ignoring case. Each is written back only when it differs in
                // more than letter case.
                if (string.Compare(indexerConfigurationV60.Disambiguation_ExternalAssembly, assemblyNameTextBox.Text, true) != 0)
                {
                    indexerConfigurationV60.Disambiguation_ExternalAssembly = assemblyNameTextBox.Text;
                    if (!hasChanges) hasChanges = true;
                }

                if (string.Compare(indexerConfigurationV60.Disambiguation_ExternalClass, classNameTextBox.Text, true) != 0)
                {
                    indexerConfigurationV60.Disambiguation_ExternalClass = classNameTextBox.Text;
                    if (!hasChanges) hasChanges = true;
                }

                if (string.Compare(indexerConfigurationV60.Disambiguation_ExternalMethod, methodNameTextBox.Text, true) != 0)
                {
                    indexerConfigurationV60.Disambiguation_ExternalMethod = methodNameTextBox.Text;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Normalization_RunPrefixes != runPrefixesCheckBox.Checked)
                {
                    indexerConfigurationV60.Normalization_RunPrefixes = runPrefixesCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Spell_RunBeforeNormalization != runBeforeNormalizationCheckBox.Checked)
                {
                    indexerConfigurationV60.Spell_RunBeforeNormalization = runBeforeNormalizationCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Spell_RunAfterClarification != runAfterClarificationCheckBox.Checked)
                {
                    indexerConfigurationV60.Spell_RunAfterClarification = runAfterClarificationCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }
                    
                // The n-gram size is stored as a short; the spinner's decimal value is truncated
                // to short for both the comparison and the write.
                if (indexerConfigurationV60.Spell_nGram != (short)nGramNumericUpDown.Value)
                {
                    indexerConfigurationV60.Spell_nGram = (short)nGramNumericUpDown.Value;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Spell_MinimumPercentageAcceptedGrams != (int)minimumPercentageGramsNumericUpDown.Value)
                {
                    indexerConfigurationV60.Spell_MinimumPercentageAcceptedGrams = (int)minimumPercentageGramsNumericUpDown.Value;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Spell_MinimumLenghtSimilarityForShortWords != (int)minimumLengthSimilarityNumericUpDown.Value)
                {
                    indexerConfigurationV60.Spell_MinimumLenghtSimilarityForShortWords = (int)minimumLengthSimilarityNumericUpDown.Value;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Spell_MaxAcceptedDistanceBetweenWords != (int)maxDistanceBetweenWordsNumericUpDown.Value)
                {
                    indexerConfigurationV60.Spell_MaxAcceptedDistanceBetweenWords = (int)maxDistanceBetweenWordsNumericUpDown.Value;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.Spell_MinNumOfWordsForSilence != (int)minimunWFSNumericUpDown.Value)
                {
                    indexerConfigurationV60.Spell_MinNumOfWordsForSilence = (int)minimunWFSNumericUpDown.Value;
                    if (!hasChanges) hasChanges = true;
                }

                // The dictionary path is compared ignoring case, so a path that only changes
                // letter case is not saved.
                if (string.Compare(indexerConfigurationV60.Spell_DictionaryNameAndPath, dictionaryPathTextBox.Text, true) != 0)
                {
                    indexerConfigurationV60.Spell_DictionaryNameAndPath = dictionaryPathTextBox.Text;
                    if (!hasChanges) hasChanges = true;
                }

                //configure options
                if (indexerConfigurationV60.WordToNumbersModuleEnabled_BeforePhraseIdentificator != wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.Checked)
                {
                    indexerConfigurationV60.WordToNumbersModuleEnabled_BeforePhraseIdentificator = wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.WordToNumbersModuleEnabled_AfterPhraseIdentificator != wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox.Checked)
                {
                    indexerConfigurationV60.WordToNumbersModuleEnabled_AfterPhraseIdentificator = wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                // OfPrepositionTermTag must hold an item before this method runs, since its
                // InternalCode is read directly; that code is what gets compared and stored as the
                // noun-connecting tag.
                if (indexerConfigurationV60.Term_Tag_ToConnectNouns != OfPrepositionTermTag.InternalCode)
                {
                    indexerConfigurationV60.Term_Tag_ToConnectNouns = OfPrepositionTermTag.InternalCode;
                    if (!hasChanges) hasChanges = true;
                }

                // AcceptSomeUnionWordsInPhraseIdentificator takes its value from
                // ignoreStopwordsCheckBox, so that check box is the one that controls this
                // setting.
                if (indexerConfigurationV60.AcceptSomeUnionWordsInPhraseIdentificator != ignoreStopwordsCheckBox.Checked)
                {
                    indexerConfigurationV60.AcceptSomeUnionWordsInPhraseIdentificator = ignoreStopwordsCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.GenerateUnclassifiedTerms != formalizationGenerateUnclassifiedTermsCheckBox.Checked)
                {
                    indexerConfigurationV60.GenerateUnclassifiedTerms = formalizationGenerateUnclassifiedTermsCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.GenerateRSHPsBetweenSameSide != generateRSHPsBetweenSameSideCheckBox.Checked)
                {
                    indexerConfigurationV60.GenerateRSHPsBetweenSameSide = generateRSHPsBetweenSameSideCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.UseGenericNumbersInsteadOfNumbers != useGenericNumbersInsteadOfNumbersCheckBox.Checked)
                {
                    indexerConfigurationV60.UseGenericNumbersInsteadOfNumbers = useGenericNumbersInsteadOfNumbersCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.UseGenericDatesInsteadOfDates != useGenericDatesInsteadOfDatesCheckBox.Checked)
                {
                    indexerConfigurationV60.UseGenericDatesInsteadOfDates = useGenericDatesInsteadOfDatesCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                // GenerateOnlyRSHPsAndMetasFromParagraphPattern is driven by
                // onlyRSHPsForComplexPatternsCheckbox. Further down, PriorizeRSHP_Type_From_Verb
                // is driven by termRelTypeVsPatternRelTypeCheckBox; these control names differ
                // from the settings they feed.
                if (indexerConfigurationV60.GenerateOnlyRSHPsAndMetasFromParagraphPattern != onlyRSHPsForComplexPatternsCheckbox.Checked)
                {
                    indexerConfigurationV60.GenerateOnlyRSHPsAndMetasFromParagraphPattern = onlyRSHPsForComplexPatternsCheckbox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                // Classifiable tags follow the same rules as the separator chains. The step is
                // skipped when the configuration's set is null. Otherwise the change is detected
                // first, then the set is refilled from formalizationClassifiableTags.
                if (indexerConfigurationV60.ClassifiableTags != null)
                {
                    bool hasListChanged = false;

                    // This runs before the Clear below for the same reason as with the separator
                    // chains: clearing first would hide the old contents from the comparison.
                    hasListChanged = indexerConfigurationV60.ClassifiableTags.HasChangedHashSet(formalizationClassifiableTags);

                    indexerConfigurationV60.ClassifiableTags.Clear();
                    foreach (int value in formalizationClassifiableTags)
                    {
                        indexerConfigurationV60.ClassifiableTags.Add(value);
                    }

                    if (!hasChanges) hasChanges = hasListChanged;
                }

                if (indexerConfigurationV60.ApplyComplexPatternsAtParagraphLevel != enableComplexPatternsAtParagraphLevelCheckBox.Checked)
                {
                    indexerConfigurationV60.ApplyComplexPatternsAtParagraphLevel = enableComplexPatternsAtParagraphLevelCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }
                if (indexerConfigurationV60.ApplyComplexPatternsAtDocumentLevel != enableComplexPatternsAtDocumentLevelCheckBox.Checked)
                {
                    indexerConfigurationV60.ApplyComplexPatternsAtDocumentLevel = enableComplexPatternsAtDocumentLevelCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                } 
                if (indexerConfigurationV60.GenerateRSHPs != generateRshpCheckBox.Checked)
                {
                    indexerConfigurationV60.GenerateRSHPs = generateRshpCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                if (indexerConfigurationV60.PriorizeRSHP_Type_From_Verb != termRelTypeVsPatternRelTypeCheckBox.Checked)
                {
                    indexerConfigurationV60.PriorizeRSHP_Type_From_Verb = termRelTypeVsPatternRelTypeCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }
                if (indexerConfigurationV60.GenerateOccurrences != generateOccurrencesCheckBox.Checked)
                {
                    indexerConfigurationV60.GenerateOccurrences = generateOccurrencesCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }
                if (indexerConfigurationV60.GenerateOccurrencesForCompoundTerms != generateOccurrencesForCompoundTermsCheckbox.Checked)
                {
                    indexerConfigurationV60.GenerateOccurrencesForCompoundTerms = generateOccurrencesForCompoundTermsCheckbox.Checked;
                    if (!hasChanges) hasChanges = true;
                }
                // GenerateMetas is the last compared field. The post-process switch set right
                // after it is forced off without raising the flag. A configuration that arrived
                // with it on is saved with it off, but is reported as unchanged if nothing else
                // differs.
                if (indexerConfigurationV60.GenerateMetas != generateMetasCheckBox.Checked)
                {
                    indexerConfigurationV60.GenerateMetas = generateMetasCheckBox.Checked;
                    if (!hasChanges) hasChanges = true;
                }

                // El postprocesamiento queda siempre desactivado
                indexerConfigurationV60.PostProcess_Enabled = false;
            }
            else // Retrieval
            {
                // The retrieval name comes from the same gbSemantics text as the indexer name and
                // is compared ignoring case. Every other value in this branch comes from the
                // retrievalConfiguration1 control, and some property names differ between source
                // and target: ChildrenTermPunishment feeds ChildrenTermsPunishment,
                // KERSHPPonderation feeds ArtifactRSHPsKEsPonderation, and SemanticThreshold and
                // TopologyThreshold feed the acceptance thresholds.
                if (string.Compare(_retrievalConfiguration.Name, gbSemantics.Text, true) != 0)
                {
                    _retrievalConfiguration.Name = gbSemantics.Text;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.TopologyOrSemanticPonderation != retrievalConfiguration1.TopologySemanticPonderation)
                {
                    _retrievalConfiguration.TopologyOrSemanticPonderation = retrievalConfiguration1.TopologySemanticPonderation;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.RSHPsDifferentTypePunishment != retrievalConfiguration1.RSHPsDifferentTypePunishment)
                {
                    _retrievalConfiguration.RSHPsDifferentTypePunishment = retrievalConfiguration1.RSHPsDifferentTypePunishment;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.KEsAsymetricPunishment != retrievalConfiguration1.KEsAsymetricPunishment)
                {
                    _retrievalConfiguration.KEsAsymetricPunishment = retrievalConfiguration1.KEsAsymetricPunishment;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.KEsDifferentArtifactsTypePunishment != retrievalConfiguration1.KEsDifferentArtifactsTypePunishment)
                {
                    _retrievalConfiguration.KEsDifferentArtifactsTypePunishment = retrievalConfiguration1.KEsDifferentArtifactsTypePunishment;
                    if (!hasChanges) hasChanges = true;
                }
                if (_retrievalConfiguration.ActivateSubArtifactsComparison != retrievalConfiguration1.ActivateSubArtifactsComparison)
                {
                    _retrievalConfiguration.ActivateSubArtifactsComparison = retrievalConfiguration1.ActivateSubArtifactsComparison;
                    if (!hasChanges) hasChanges = true;
                }
                if (_retrievalConfiguration.Term_ArtifactPunishment != retrievalConfiguration1.Term_ArtifactPunishment)
                {
                    _retrievalConfiguration.Term_ArtifactPunishment = retrievalConfiguration1.Term_ArtifactPunishment;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.ChildrenTermsPunishment != retrievalConfiguration1.ChildrenTermPunishment)
                {
                    _retrievalConfiguration.ChildrenTermsPunishment = retrievalConfiguration1.ChildrenTermPunishment;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.ParentTermsPunishment != retrievalConfiguration1.ParentTermPunishment)
                {
                    _retrievalConfiguration.ParentTermsPunishment = retrievalConfiguration1.ParentTermPunishment;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.ArtifactRSHPsKEsPonderation != retrievalConfiguration1.KERSHPPonderation)
                {
                    _retrievalConfiguration.ArtifactRSHPsKEsPonderation = retrievalConfiguration1.KERSHPPonderation;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.SemanticAcceptanceThreshold != retrievalConfiguration1.SemanticThreshold)
                {
                    _retrievalConfiguration.SemanticAcceptanceThreshold = retrievalConfiguration1.SemanticThreshold;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.TopologyAcceptanceThreshold != retrievalConfiguration1.TopologyThreshold)
                {
                    _retrievalConfiguration.TopologyAcceptanceThreshold = retrievalConfiguration1.TopologyThreshold;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.PrecisionLevel != retrievalConfiguration1.PrecisionLevel)
                {
                    _retrievalConfiguration.PrecisionLevel = retrievalConfiguration1.PrecisionLevel;
                    if (!hasChanges) hasChanges = true;
                }

                // Unlike the indexer collections, the propagable relationship types are rewritten
                // only when the comparison reports a difference, and the flag is updated only
                // inside that branch.
                bool hasListChanged = false;
                // The comparison runs while the configuration still holds its old set, before
                // anything is created or cleared, so clearing cannot hide a difference.
                hasListChanged = _retrievalConfiguration.PropagableRSHPTypes.HasChangedHashSet(retrievalConfiguration1.PropagableRSHPTypes);
                if (hasListChanged)
                {
                    // A null target set is replaced by a new empty HashSet; otherwise the existing
                    // set is cleared and reused. After this step the configuration holds a
                    // non-null set in both cases.
                    if(_retrievalConfiguration.PropagableRSHPTypes == null) _retrievalConfiguration.PropagableRSHPTypes = new HashSet<int>();
                    else _retrievalConfiguration.PropagableRSHPTypes.Clear();

                    // When the control's set is null or empty, the target is left empty. For
                    // example, if the comparison reports a change, a target {1, 4} with a null
                    // source ends as an empty set rather than null.
                    if (retrievalConfiguration1.PropagableRSHPTypes != null && retrievalConfiguration1.PropagableRSHPTypes.Count > 0)
                    {
                        foreach (int value in retrievalConfiguration1.PropagableRSHPTypes)
                        {
                            _retrievalConfiguration.PropagableRSHPTypes.Add(value);
                        }
                    }

                    // Inside this branch hasListChanged is true, so this raises the flag if it was
                    // not already set.
                    if (!hasChanges) hasChanges = hasListChanged;
                }

                // The four artifact-count limits that follow are compared and copied
                // independently. None is checked against another, so any combination the control
                // holds reaches the configuration.
                if (_retrievalConfiguration.MaxNumberOfArtifactsBeforeNotify != retrievalConfiguration1.MaxNumberOfArtifactsBeforeNotify)
                {
                    _retrievalConfiguration.MaxNumberOfArtifactsBeforeNotify = retrievalConfiguration1.MaxNumberOfArtifactsBeforeNotify;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.MaxNumberOfArtifactsInMemoryForRetrieval != retrievalConfiguration1.MaxNumberOfArtifactsInMemoryForRetrieval)
                {
                    _retrievalConfiguration.MaxNumberOfArtifactsInMemoryForRetrieval = retrievalConfiguration1.MaxNumberOfArtifactsInMemoryForRetrieval;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.MaxNumberOfAcceptedArtifacts != retrievalConfiguration1.MaxNumberOfAcceptedArtifacts)
                {
                    _retrievalConfiguration.MaxNumberOfAcceptedArtifacts = retrievalConfiguration1.MaxNumberOfAcceptedArtifacts;
                    if (!hasChanges) hasChanges = true;
                }

                if (_retrievalConfiguration.MaxNumberOfArtifactsToProcessInRetrieval != retrievalConfiguration1.MaxNumberOfArtifactsToProcessInRetrieval)
                {
                    _retrievalConfiguration.MaxNumberOfArtifactsToProcessInRetrieval = retrievalConfiguration1.MaxNumberOfArtifactsToProcessInRetrieval;
                    if (!hasChanges) hasChanges = true;
                }
            }
        }
        /// <summary>
        /// Fills a mode-specific word into labels whose current text serves as a format template.
        /// In Domain mode the InferenceRules resource is inserted, and in System mode the
        /// Boilerplates resource; in any other mode the controls keep their template text. Because
        /// the current text is used as the format string and then overwritten, a second call would
        /// format the already-filled text rather than the template.
        /// </summary>
        private void ChangeDomainOrSystemPatternLabels()
        {
            // These hold a check box's right edge before its text changes, and the position that
            // keeps that edge in place afterwards.
            System.Drawing.Point originalLocation;
            System.Drawing.Point newLocation;
            if (Cake.DomainReuser.Properties.Settings.Default.Mode == Engine.Enums.Mode.Domain)
            {
                //inference rule groups and boilerplate bindings
                originalLocation = new System.Drawing.Point(enableComplexPatternsAtDocumentLevelCheckBox.Location.X + enableComplexPatternsAtDocumentLevelCheckBox.Size.Width, enableComplexPatternsAtDocumentLevelCheckBox.Location.Y);
                // The text is set before the new position is computed, because the width read on
                // the next line must be the width that results from the new text.
                enableComplexPatternsAtDocumentLevelCheckBox.Text = string.Format(StringFormatter.GetInstance(), enableComplexPatternsAtDocumentLevelCheckBox.Text, Cake.DomainReuser.Properties.Resources.InferenceRules);
                // The new X is the old right edge minus the current width. A check box at X=300
                // with width 120 has its right edge at 420; if formatting grows it to width 150,
                // it moves to X=270 and its right edge stays at 420. If the width does not change,
                // the location stays the same.
                newLocation = new System.Drawing.Point(originalLocation.X - enableComplexPatternsAtDocumentLevelCheckBox.Size.Width, originalLocation.Y);
                enableComplexPatternsAtDocumentLevelCheckBox.Location = newLocation;

                // The paragraph-level check box gets the same text substitution and right-edge
                // adjustment as the document-level one above.
                originalLocation = new System.Drawing.Point(enableComplexPatternsAtParagraphLevelCheckBox.Location.X + enableComplexPatternsAtParagraphLevelCheckBox.Size.Width, enableComplexPatternsAtParagraphLevelCheckBox.Location.Y);
                enableComplexPatternsAtParagraphLevelCheckBox.Text = string.Format(StringFormatter.GetInstance(), enableComplexPatternsAtParagraphLevelCheckBox.Text, Cake.DomainReuser.Properties.Resources.InferenceRules);
                newLocation = new System.Drawing.Point(originalLocation.X - enableComplexPatternsAtParagraphLevelCheckBox.Size.Width, originalLocation.Y);
                enableComplexPatternsAtParagraphLevelCheckBox.Location = newLocation;

                //inference rules bindings
                postProcess_InferenceRuleGroupsGroupBox.Text = string.Format(StringFormatter.GetInstance(), postProcess_InferenceRuleGroupsGroupBox.Text, Cake.DomainReuser.Properties.Resources.InferenceRules);
                // The group box and both menu items are only reformatted, not moved.
                addNewInferenceRuleGroupsToolStripMenuItem.Text = string.Format(StringFormatter.GetInstance(), addNewInferenceRuleGroupsToolStripMenuItem.Text, Cake.DomainReuser.Properties.Resources.InferenceRules);
                deleteInferenceRuleGroupToolStripMenuItem.Text = string.Format(StringFormatter.GetInstance(), deleteInferenceRuleGroupToolStripMenuItem.Text, Cake.DomainReuser.Properties.Resources.InferenceRules);
            }
            else if (Cake.DomainReuser.Properties.Settings.Default.Mode == Engine.Enums.Mode.System)
            {
                // System mode repeats the Domain steps in the same order, using the Boilerplates
                // resource in place of InferenceRules.
                originalLocation = new System.Drawing.Point(enableComplexPatternsAtDocumentLevelCheckBox.Location.X + enableComplexPatternsAtDocumentLevelCheckBox.Size.Width, enableComplexPatternsAtDocumentLevelCheckBox.Location.Y);
                enableComplexPatternsAtDocumentLevelCheckBox.Text = string.Format(StringFormatter.GetInstance(), enableComplexPatternsAtDocumentLevelCheckBox.Text, Cake.DomainReuser.Properties.Resources.Boilerplates);
                newLocation = new System.Drawing.Point(originalLocation.X - enableComplexPatternsAtDocumentLevelCheckBox.Size.Width, originalLocation.Y);
                enableComplexPatternsAtDocumentLevelCheckBox.Location = newLocation;

                originalLocation = new System.Drawing.Point(enableComplexPatternsAtParagraphLevelCheckBox.Location.X + enableComplexPatternsAtParagraphLevelCheckBox.Size.Width, enableComplexPatternsAtParagraphLevelCheckBox.Location.Y);
                enableComplexPatternsAtParagraphLevelCheckBox.Text = string.Format(StringFormatter.GetInstance(), enableComplexPatternsAtParagraphLevelCheckBox.Text, Cake.DomainReuser.Properties.Resources.Boilerplates);
                newLocation = new System.Drawing.Point(originalLocation.X - enableComplexPatternsAtParagraphLevelCheckBox.Size.Width, originalLocation.Y);
                enableComplexPatternsAtParagraphLevelCheckBox.Location = newLocation;

                postProcess_InferenceRuleGroupsGroupBox.Text = string.Format(StringFormatter.GetInstance(), postProcess_InferenceRuleGroupsGroupBox.Text, Cake.DomainReuser.Properties.Resources.Boilerplates);
                addNewInferenceRuleGroupsToolStripMenuItem.Text = string.Format(StringFormatter.GetInstance(), addNewInferenceRuleGroupsToolStripMenuItem.Text, Cake.DomainReuser.Properties.Resources.Boilerplates);
                deleteInferenceRuleGroupToolStripMenuItem.Text = string.Format(StringFormatter.GetInstance(), deleteInferenceRuleGroupToolStripMenuItem.Text, Cake.DomainReuser.Properties.Resources.Boilerplates);
            }
        }
        #endregion Métodos Privados
    }
}
