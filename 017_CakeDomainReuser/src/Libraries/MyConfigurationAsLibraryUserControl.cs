/*
 * A Windows Forms control that shows and edits the library definition of the user's own ontology:
 * uri, description, version, type and a read-only history. Init fills the type list and, only when
 * ownOntology is true, fetches or creates the definition from the engine; LoadData then copies it
 * into the fields. SetValuesAndSave copies the fields back, adds a history entry at the front and
 * saves both the definition and the engine item that has the same code.
 */
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Libraries
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using KnowledgeManager.PL.Base;

    using Cake.Utilities;
    using Cake.DomainReuser.BLL;
    using Cake.Engine;
    using Cake.DomainReuser.Properties;

    public partial class MyConfigurationAsLibraryUserControl : KnowledgeManagerBaseUserControl
    {
        #region Attributes

        private bool _ownOntology;
        /// <summary>
        /// Stays null unless Init ran with ownOntology true; while it is null, LoadData shows
        /// defaults and SetValuesAndSave does nothing.
        /// </summary>
        private LibDef _libraryDefinition;

        #endregion
        #region Constructor

        /// <summary>
        /// Basic constructor.
        /// </summary>
        public MyConfigurationAsLibraryUserControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Init
        public bool Init(DataStore dataStore, bool ownOntology)
        {
            bool success = base.Init(dataStore);

            // Focus is requested before the success check, so the uri box gets it even when base
            // initialization fails.
            this.uriTextBox.Focus();

            if (success)
            {
                this._ownOntology = ownOntology;
                typeComboBox.DataSource = dataStore.LibrariesRepository.GetLibraryTypesForComboBox();

                if (_ownOntology)
                {
                    this._libraryDefinition = LibrariesRepository.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(dataStore.Engine, true);
                }

                this.LoadData();
            }

            return success;
        }

        private void LoadData()
        {
            if (this._libraryDefinition != null)
            {
                this.Uri = this._libraryDefinition.Uri;
                this.Description = this._libraryDefinition.Description;
                this.Version = this._libraryDefinition.Version;

                this.Type = this._libraryDefinition.Type;
                this.RelatedBaseline = this._libraryDefinition.RelatedBaseline;
                // Each history entry becomes one bullet-prefixed line; a null or empty history
                // leaves the history box as it was.
                if (this._libraryDefinition.History != null && this._libraryDefinition.History.Count > 0)
                {
                    StringBuilder stb = new StringBuilder();
                    foreach (string item in this._libraryDefinition.History)
                    {
                        stb.AppendLine(string.Format("● {0}",item));
                    }
                    this.History = stb.ToString();
                }
            }
            else
            {
                // Without a definition, the form starts as a Context library at version 1.
                this.Type = LibType.Context;
                this.Version = 1;
            }
        }

        #endregion
        #region Save
        internal void SetValuesAndSave()
        {
            if (this._libraryDefinition != null)
            {
                this._libraryDefinition.Uri = this.Uri;
                this._libraryDefinition.Description = this.Description;
                this._libraryDefinition.Version = this.Version;

                this._libraryDefinition.Type = this.Type;
                this._libraryDefinition.RelatedBaseline = this.RelatedBaseline;
                // Runs after the fields are copied, so the new history entry records the values
                // being saved.
                this.AppendHistoric();

                this._libraryDefinition.Save(dataStore.Engine);
                // The definition is saved through the engine, then the engine item found by its
                // InternalCode is saved too; if no item matches, that second save is skipped.
                AI libraryDefinitionAI = dataStore.Engine.AIFromCode(this._libraryDefinition.InternalCode);
                if (libraryDefinitionAI != null)
                {
                    libraryDefinitionAI.Save(true);
                }
            }
        }

        private void AppendHistoric()
        {
            if (this._libraryDefinition != null)
            {
                if (this._libraryDefinition.History == null)
                {
                    this._libraryDefinition.History = new System.Collections.Generic.List<string>();
                }

                // Builds a line from the current time, the uri, the Type label with the quoted
                // type name, and the Version label with the quoted version; both labels come from
                // resources and go through the 'l' format of StringFormatter's provider.
                string newItem = string.Format(StringFormatter.GetInstance(),
                                               "{0}: {1}, {4:l} '{2}', {5:l} '{3}'", DateTime.Now,
                                               this._libraryDefinition.Uri,
                                               this._libraryDefinition.Type.GetLibTypeName(),
                                               this._libraryDefinition.Version, Resources.Type, Resources.Version);

                // Inserting at index 0 keeps the newest entry first, so LoadData lists the history
                // from newest to oldest.
                this._libraryDefinition.History.Insert(0, newItem);
            }
        }
        #endregion
    }
}
