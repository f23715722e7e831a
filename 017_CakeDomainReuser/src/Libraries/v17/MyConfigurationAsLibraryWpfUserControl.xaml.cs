/*
 * Edits a library definition's name, description, type and version, and records a history entry
 * each time the definition is saved. Init first runs the base initialisation and fills the view
 * model only if that succeeds. For an own ontology it obtains the definition from the repository.
 * It then copies the definition's values and history into editable fields, or falls back to the
 * Normal type at version 1 when there is no definition. SetValuesAndSave later writes the edited
 * fields back and prepends a timestamped history line. It then saves both the definition and the
 * engine item with the same internal code.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer.PatternsTree;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Privara.Windows;
using System.Text;
using Cake.Utilities;
using Oslc.Km.Rshp2CakeParser;
using Oslc.Km.Parsers;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Libraries.v17 {
    public partial class MyConfigurationAsLibraryWpfUserControl : KnowledgeManagerBaseUserControlWPF {
        public MyConfigurationAsLibraryWpfUserControl() {
            InitializeComponent();
            UIElementExtensions.SetFocusOnUIElement(this, NameTextBox);
        }
        public bool Init(DataStore dataStore, bool ownOntology, bool isQualityCertificate) {
            bool retValue = base.Init(dataStore);
            if (retValue) {
                ViewModel.OwnOntology = ownOntology;
                ViewModel.IsQualityCertificate = isQualityCertificate;
                // The send-by-email option shows only for a quality certificate that is not an own
                // ontology.
                ViewModel.SendByEmailVisible = isQualityCertificate && !ownOntology;
                // Without an own ontology, the view model keeps whatever LibraryDefinition it
                // already holds, which may be none.
                if (ViewModel.OwnOntology) {
                    ViewModel.LibraryDefinition = LibrariesRepository.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(dataStore.Engine, true);
                }
                if (ViewModel.LibraryDefinition != null) {
                    ViewModel.Name = ViewModel.LibraryDefinition.Uri;
                    ViewModel.Description = ViewModel.LibraryDefinition.Description;
                    ViewModel.SelectedLibraryType = ViewModel.LibraryDefinition.Type;
                    ViewModel.Version = ViewModel.LibraryDefinition.Version;
                    // Each history entry becomes one bullet line; with a null or empty history the
                    // History field is left unchanged.
                    if (ViewModel.LibraryDefinition.History != null && ViewModel.LibraryDefinition.History.Count > 0) {
                        var historyBuilder = new System.Text.StringBuilder();
                        foreach (var history in ViewModel.LibraryDefinition.History) {
                            historyBuilder.AppendLine($"● {history}");
                        }
                        ViewModel.History = historyBuilder.ToString();
                    }
                }
                else {
                    // With no definition the form starts from the Normal type at version 1, and
                    // SetValuesAndSave will later save nothing.
                    ViewModel.SelectedLibraryType = LibType.Normal;
                    ViewModel.Version = 1;
                }
            }
            return retValue;
        }
        internal void SetValuesAndSave() {
            if (ViewModel.LibraryDefinition != null) {
                ViewModel.LibraryDefinition.Uri = ViewModel.Name;
                ViewModel.LibraryDefinition.Description = ViewModel.Description;
                ViewModel.LibraryDefinition.Version = ViewModel.Version;
                ViewModel.LibraryDefinition.Type = ViewModel.SelectedLibraryType;
                // History is appended after the fields are copied, so the new entry records the
                // edited URI, type and version.
                AppendHistoric();
                ViewModel.LibraryDefinition.Save(dataStore.Engine);
                // The engine item with the definition's internal code is saved too when the lookup
                // finds one; a null result is skipped.
                var ai = dataStore.Engine.AIFromCode(ViewModel.LibraryDefinition.InternalCode);
                ai?.Save();
            }
        }
        private void AppendHistoric() {
            if (ViewModel.LibraryDefinition != null) {
                if (ViewModel.LibraryDefinition.History == null) {
                    ViewModel.LibraryDefinition.History = new List<string>();
                }

                // Arguments 4 and 5 are the localised Type and Version labels, formatted with the
                // l specifier through the custom provider. The line reads as timestamp, URI, then
                // type label with type name, then version label with version.
                string history = string.Format(Cake.Utilities.StringFormatter.GetInstance(), "{0}: {1}, {4:l} '{2}', {5:l} '{3}'",
                    DateTime.Now, ViewModel.LibraryDefinition.Uri, ViewModel.LibraryDefinition.Type.GetLibTypeName(), ViewModel.LibraryDefinition.Version,
                    Cake.DomainReuser.Properties.Resources.Type,
                    Cake.DomainReuser.Properties.Resources.Version);
                // Inserting at index 0 keeps the newest entry first, which is the order in which
                // Init lists them.
                ViewModel.LibraryDefinition.History.Insert(0, history);
            }
        }
    }
}
