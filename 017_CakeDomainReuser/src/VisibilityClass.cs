/*
 * Maps the edition flags held on Program (Zaldatix, Ralsaren and, in two places, Torvario) to WPF
 * Visibility values for ribbon tabs, group boxes and term controls, with two bool variants. Each
 * member is a static getter-only property that evaluates a chain of conditional operators on every
 * read. The class holds no state, so a read reflects whatever the flags hold at that moment. Most
 * chains test Zaldatix first and then Ralsaren, and fall through to a default when no flag is set.
 * A few tabs also read FluentRibbonKnowledgeMANAGERMenu.IsAdminUser under Ralsaren.
 */
using System.Windows;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Each property maps the edition flags on Program to a WPF Visibility. Zaldatix is always
    /// tested first, so when it is set the Ralsaren and Torvario branches are never reached;
    /// Ralsaren is tested next, then Torvario where present.
    /// </summary>
    public static class VisibilityClass
    {
        /// <summary>
        /// Collapsed only when Ralsaren is set; Zaldatix is not consulted here.
        /// </summary>
        public static Visibility QuickAccessNextToSaveButtonIsVisible { get { return Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }

        /// <summary>
        /// Both branches return Visible, so the result is Visible whatever Zaldatix holds; the same
        /// always-Visible form recurs in many properties below.
        /// </summary>
        public static Visibility TerminologyTabIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Always Visible, like the tab above.
        /// </summary>
        public static Visibility TerminologyManagementRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Paired with TerminologyViewZaldatixIsVisible below: the two always return opposite
        /// values, so exactly one terminology view is shown.
        /// </summary>
        public static Visibility TerminologyViewIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Visible only under Zaldatix; with Ralsaren alone or with no flag set it is Collapsed.
        /// </summary>
        public static Visibility TerminologyViewZaldatixIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Collapsed only under Zaldatix; Ralsaren is not read, so an edition with only Ralsaren
        /// set shows term suggestions.
        /// </summary>
        public static Visibility TerminologyTBTermSuggestionsIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Always Visible, so the plain import stays available even where the Excel import below is
        /// collapsed.
        /// </summary>
        public static Visibility TerminologyTBImportTermsIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Same rule as term suggestions: with Zaldatix set, the Excel import is Collapsed while
        /// the plain import above stays Visible.
        /// </summary>
        public static Visibility TerminologyTBImportTermsFromExcelIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Three-way pattern used throughout: Collapsed under Zaldatix, Collapsed under Ralsaren,
        /// Visible only when neither flag is set.
        /// </summary>
        public static Visibility TerminologyTBSpecialSentencesButtonsIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Collapsed only under Zaldatix; Ralsaren and Torvario are not read.
        /// </summary>
        public static Visibility TerminologyTBTermsIntegrityIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Three-way rule: Visible only when neither Zaldatix nor Ralsaren is set.
        /// </summary>
        public static Visibility TerminologyDiscoveryRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Always Visible.
        /// </summary>
        public static Visibility TermTagsRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Always Visible, unlike LanguagesTBIsVisible just below, which Ralsaren can collapse.
        /// </summary>
        public static Visibility LanguagesRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Visible under Zaldatix even though Ralsaren would otherwise hide it, because the
        /// Zaldatix test comes first.
        /// </summary>
        public static Visibility LanguagesTBIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Visible only under Zaldatix; every other edition collapses it.
        /// </summary>
        public static Visibility TranslationsIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Always Visible, whereas TranslationsIsVisible just above needs Zaldatix.
        /// </summary>
        public static Visibility MultiLanguageConfigurationsIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Also collapsed under Torvario, which is checked only after Zaldatix and Ralsaren are both
        /// false.
        /// </summary>
        public static Visibility SpellcheckerManagerRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Program.Torvario ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// The tokenization group and its rules and test entries share the three-way rule, so they
        /// switch together: Zaldatix false with Ralsaren true gives Collapsed for all three.
        /// </summary>
        public static Visibility TokenizationRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility TokenizationRulesIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility TokenizationTestIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// The normalization group and its entries down to the spell checker all use the three-way
        /// rule and show or hide together.
        /// </summary>
        public static Visibility NormalizationRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility NormalizationRulesIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility NormalizationAfixesIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility NormalizationSubstitutesIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility NormalizationTestIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Torvario is not tested here, unlike SpellcheckerManagerRibbonGroupBoxIsVisible, so with
        /// only Torvario set this returns Visible while that group returns Collapsed.
        /// </summary>
        public static Visibility NormalizationSpellCheckerIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// The disambiguation group and its rules, bigrams, statistics and test entries share the
        /// three-way rule.
        /// </summary>
        public static Visibility DisambiguationRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility DisambiguationRulesIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility DisambiguationBigramsIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility DisambiguationStatisticsIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility DisambiguationTestIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }

        /// <summary>
        /// Always Visible whatever the flags hold.
        /// </summary>
        public static Visibility ConcepTualModelTabIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }

        /// <summary>
        /// Always Visible.
        /// </summary>
        public static Visibility HierarchicalViewsRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }

        /// <summary>
        /// Unlike most properties, this one is visible only under Ralsaren and ignores Zaldatix.
        /// </summary>
        public static Visibility MetadataRibbonGroupBoxIsVisible { get { return Program.Ralsaren ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Same Ralsaren-only rule as the metadata group: with both Zaldatix and Ralsaren set the
        /// result is Visible, because Zaldatix is never read.
        /// </summary>
        public static Visibility Acc_CommitIsVisible { get { return Program.Ralsaren ? Visibility.Visible : Visibility.Collapsed; } }


        /// <summary>
        /// The semantic clusters, relationships and suggestions groups return Visible in every
        /// case.
        /// </summary>
        public static Visibility SemanticClustersRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        public static Visibility RelationshipsRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        public static Visibility SuggestionsRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }

        /// <summary>
        /// Always Visible.
        /// </summary>
        public static Visibility DashboardRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Three-way rule: the lessons-learned toggle is Visible only when neither Zaldatix nor
        /// Ralsaren is set.
        /// </summary>
        public static Visibility LessonsLearnedToggleButtonIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }

        /// <summary>
        /// Under Ralsaren the tab depends on FluentRibbonKnowledgeMANAGERMenu.IsAdminUser, read on
        /// every get, so it reflects the admin state at binding time. Zaldatix and the default
        /// edition always show it.
        /// </summary>
        public static Visibility PatternsTabIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Program.Ralsaren ? FluentRibbonKnowledgeMANAGERMenu.IsAdminUser ? Visibility.Visible : Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// These three pattern group boxes return Visible for every flag value and, unlike
        /// PatternsTabIsVisible, never read IsAdminUser.
        /// </summary>
        public static Visibility TextualPatternsRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        public static Visibility PatternsGroupsRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        public static Visibility PatternsTestRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }



        /// <summary>
        /// The whole tab is collapsed under Zaldatix and Ralsaren, so the group boxes below that
        /// return Visible are shown only when neither flag is set.
        /// </summary>
        public static Visibility FormalizationTabIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// These three formalization group boxes return Visible for every flag value.
        /// </summary>
        public static Visibility RelationshipsFormalizationRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        public static Visibility PropertiesFormalizationRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        public static Visibility FormalizationTestRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }

        /// <summary>
        /// Collapsed under Zaldatix; under Ralsaren shown only to administrators; otherwise
        /// visible.
        /// </summary>
        public static Visibility InferenceTabIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? FluentRibbonKnowledgeMANAGERMenu.IsAdminUser ? Visibility.Visible : Visibility.Collapsed : Visibility.Visible; } }

        /// <summary>
        /// The tab and its group box are both Visible in every case.
        /// </summary>
        public static Visibility ConfigurationManagementTabIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        public static Visibility ConfigurationManagementRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Three-way rule: Visible only when neither Zaldatix nor Ralsaren is set.
        /// </summary>
        public static Visibility ChangesFederationRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }

        /// <summary>
        /// Visible only under Zaldatix, the reverse of most rules in this class.
        /// </summary>
        public static Visibility DataConsolidationRTITabIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Collapsed; } }

        /// <summary>
        /// Same admin-gated rule as InferenceTabIsVisible. With Ralsaren set and IsAdminUser false
        /// it is Collapsed. With Zaldatix set it is Collapsed before IsAdminUser is read.
        /// </summary>
        public static Visibility ExtensibilityTabIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? FluentRibbonKnowledgeMANAGERMenu.IsAdminUser ? Visibility.Visible : Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Collapsed only under Zaldatix. With only Ralsaren set, libraries stay Visible while the
        /// external knowledge group below is Collapsed.
        /// </summary>
        public static Visibility LibrariesRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Three-way rule.
        /// </summary>
        public static Visibility ExternalKnowledgeRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }

        /// <summary>
        /// Admin-gated like the inference and extensibility tabs; IsAdminUser is read only when
        /// Zaldatix is false and Ralsaren is true.
        /// </summary>
        public static Visibility AssetsStoreTabIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? FluentRibbonKnowledgeMANAGERMenu.IsAdminUser ? Visibility.Visible : Visibility.Collapsed : Visibility.Visible; } }

        /// <summary>
        /// Always Visible.
        /// </summary>
        public static Visibility ArtifactsRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Three-way rule.
        /// </summary>
        public static Visibility TypeTaxonomyRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Four-step chain like the spellchecker manager group: Visible only when Zaldatix,
        /// Ralsaren and Torvario are all false.
        /// </summary>
        public static Visibility ArtifactsIndexingRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Program.Torvario ? Visibility.Collapsed : Visibility.Visible; } }

        /// <summary>
        /// Three-way rule.
        /// </summary>
        public static Visibility InverseIndexerTabIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// The settings tab and the user management and Active Directory groups below return
        /// Visible for every flag value.
        /// </summary>
        public static Visibility SettingsTabIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        public static Visibility UsersManagementRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        public static Visibility ActiveDirectoryIntegrationRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Visible; } }
        /// <summary>
        /// Visible under Zaldatix or Ralsaren, collapsed only when neither flag is set.
        /// </summary>
        public static Visibility EndPointRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Program.Ralsaren ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Ralsaren-only rule like the metadata group; Zaldatix is not read, so Zaldatix alone
        /// gives Collapsed.
        /// </summary>
        public static Visibility EmailConfigurationIsVisible { get { return Program.Ralsaren ? Visibility.Visible : Visibility.Collapsed; } }

        /// <summary>
        /// Every branch returns Collapsed, so the integrity group is Collapsed whatever the flags
        /// hold; the audit group below follows the same pattern.
        /// </summary>
        public static Visibility IntegrityRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Collapsed; } }
        public static Visibility AuditRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Collapsed; } }

        /// <summary>
        /// Three-way rule.
        /// </summary>
        public static Visibility IndexingRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }


        /// <summary>
        /// Three-way rule.
        /// </summary>
        public static Visibility RetrievalRibbonGroupBoxIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// KMTerm, ZaldatixTerm and RalsarenTerm are mutually exclusive: exactly one is Visible for
        /// any flag combination.
        /// </summary>
        public static Visibility KMTermIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Visible whenever Zaldatix is set. For example, with both flags set this is Visible while
        /// the KM and Ralsaren term properties are Collapsed.
        /// </summary>
        public static Visibility ZaldatixTermIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Needs Ralsaren without Zaldatix, because Zaldatix is tested first.
        /// </summary>
        public static Visibility RalsarenTermIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// The gender-and-term and relationship-type semantic controls both follow the three-way
        /// rule.
        /// </summary>
        public static Visibility GenderAndTermSemanticControlIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        public static Visibility RelationShipTypeSemanticControlIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Collapsed only when Ralsaren is set without Zaldatix; with both set, Zaldatix wins and
        /// this is Visible. It is the exact opposite of TermSemanticRalsarenUserControlIsVisible
        /// for every flag combination.
        /// </summary>
        public static Visibility TermSemanticUserControlIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Program.Ralsaren ? Visibility.Collapsed : Visibility.Visible; } }
        /// <summary>
        /// Bool twin of the property above: true exactly when that property returns Visible.
        /// </summary>
        public static bool TermSemanticUserControlIsVisibleAsBoolean { get { return Program.Zaldatix ? true : Program.Ralsaren ? false : true; } }

        /// <summary>
        /// Visible only for Ralsaren without Zaldatix, so exactly one of this and
        /// TermSemanticUserControlIsVisible is shown.
        /// </summary>
        public static Visibility TermSemanticRalsarenUserControlIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Boolean twin of TermSemanticRalsarenUserControlIsVisible, true only when Ralsaren is set
        /// without Zaldatix.
        /// </summary>
        public static bool TermSemanticRalsarenUserControlIsVisibleAsBoolean { get { return Program.Zaldatix ? false : Program.Ralsaren ? true : false; } }

        /// <summary>
        /// Visible only under Zaldatix, and always the opposite of
        /// TermDocumentationControlIsVisible.
        /// </summary>
        public static Visibility TermZaldatixDocumentationControlIsVisible { get { return Program.Zaldatix ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Visible only for Ralsaren without Zaldatix; with both flags set only the Zaldatix
        /// documentation control is Visible.
        /// </summary>
        public static Visibility TermRalsarenDocumentationControlIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Program.Ralsaren ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Opposite of TermZaldatixDocumentationControlIsVisible for Zaldatix; under Ralsaren both
        /// this and the Ralsaren documentation control are Visible.
        /// </summary>
        public static Visibility TermDocumentationControlIsVisible { get { return Program.Zaldatix ? Visibility.Collapsed : Visibility.Visible; } }
    }
}
