/*
 * A WPF view model that holds and validates the values of the library or quality-certificate
 * configuration form. Each settable property stores its backing field and raises a change
 * notification under a matching name constant. OwnOntology and IsQualityCertificate also notify
 * MainGroupBoxHeader, because the header is computed from those two flags. LibraryTypes offers a
 * fixed subset of LibType for the type choice. OnValidateField, called by the validatable base
 * class, checks Name and Version and reports no error for any other field.
 */
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.DomainReuser.Properties;
using System.Linq;
using System;

namespace Cake.DomainReuser.Libraries.v17
{
    /// <summary>
    /// View model for the configuration as library.
    /// </summary>
    public class MyConfigurationAsLibraryViewModel : Privara.Windows.MVVM.ViewModels.ValidatableViewModelBase
    {
        #region Attributes

        /// <summary>
        /// Backing fields; writing to them directly skips the change notifications that the
        /// properties raise.
        /// </summary>
        private bool _ownOntology;
        private Cake.Engine.LibDef _libraryDefinition;
        private bool _isQualityCertificate;
        private string _name;
        private string _description;
        private Cake.Engine.Enums.LibType _selectedLibraryType;
        private string _history;
        private double _version;
        private bool _sendByEmailVisible;
        private bool _sendByEmail;
        #endregion

        #region Properties
        
        private const string OwnOntologyPropertyName = "OwnOntology";
        /// <summary>
        /// Also notifies MainGroupBoxHeader, because a binding to the header would otherwise keep
        /// showing the text for the old flag value.
        /// </summary>
        public bool OwnOntology            
        {
            get
            {
                return this._ownOntology;
            }
            set
            {
                this._ownOntology = value;
                this.OnPropertyChanged(OwnOntologyPropertyName);
                this.OnPropertyChanged(MainGroupBoxHeaderPropertyName);
            }
        }

        private const string LibraryDefinitionPropertyName = "LibraryDefinition";
        public LibDef LibraryDefinition
        {
            get
            {
                return this._libraryDefinition;
            }
            set
            {
                this._libraryDefinition = value;
                this.OnPropertyChanged(LibraryDefinitionPropertyName);
            }
        }

        private const string MyDefinitionAsLibraryPropertyName = "MyDefinitionAsLibrary";

        private const string LibraryTypesPropertyName = "LibraryTypes";
        /// <summary>
        /// Builds a new array on each read, keeping only Queries, Definitions and Context in the
        /// order Enum.GetValues returns them; any other LibType, including one already held in
        /// SelectedLibraryType, is absent from the list.
        /// </summary>
        public LibType[] LibraryTypes
        {
            get
            {
                LibType[] types = (LibType[])Enum.GetValues(typeof(LibType));
                types = types.Where(t => t == LibType.Queries 
                                      || t == LibType.Definitions 
                                      || t == LibType.Context).ToArray();

                return types;
            }
        }

        private const string IsQualityCertificatePropertyName = "IsQualityCertificate";
        public bool IsQualityCertificate
        {
            get
            {
                return this._isQualityCertificate;
            }
            set
            {
                this._isQualityCertificate = value;

                this.OnPropertyChanged(IsQualityCertificatePropertyName);
                this.OnPropertyChanged(MainGroupBoxHeaderPropertyName);
            }
        }

        private const string MainGroupBoxHeaderPropertyName = "MainGroupBoxHeader";
        /// <summary>
        /// Maps each of the four combinations of IsQualityCertificate and OwnOntology to its own
        /// resource string; for example, true with false gives GROUPBOX_CONFIG_AS_QC, and false
        /// with false gives GROUPBOX_CONFIG_AS_LIB.
        /// </summary>
        public string MainGroupBoxHeader
        {
            get
            {
                // This default is overwritten in every branch below, so it never reaches the
                // caller.
                string header = Resources.GROUPBOX_MY_CONFIG_AS_LIB;
                if (this._isQualityCertificate)
                {
                    if (this._ownOntology)
                    {
                        header = Resources.GROUPBOX_MY_CONFIG_AS_QC;
                    }
                    else
                    {
                        header = Resources.GROUPBOX_CONFIG_AS_QC;
                    }
                }
                else
                {
                    if (this._ownOntology)
                    {
                        header = Resources.GROUPBOX_MY_CONFIG_AS_LIB;
                    }
                    else
                    {
                        header = Resources.GROUPBOX_CONFIG_AS_LIB;
                    }
                }
                                
                return header;
            }
        }

        private const string NamePropertyName = "Name";
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // Setters store and notify even when the value is unchanged; Name and Version are
                // checked through OnValidateField, not in these setters.
                this._name = value;
                this.OnPropertyChanged(NamePropertyName);
            }
        }

        private const string DescriptionPropertyName = "Description";
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
                this.OnPropertyChanged(DescriptionPropertyName);
            }
        }

        private const string SelectedLibraryTypePropertyName = "SelectedLibraryType";
        /// <summary>
        /// Only stored here; the window's LibType property reads it back after the dialog closes.
        /// </summary>
        public Cake.Engine.Enums.LibType SelectedLibraryType
        {
            get
            {
                return this._selectedLibraryType;
            }
            set
            {
                this._selectedLibraryType = value;
                this.OnPropertyChanged(SelectedLibraryTypePropertyName);
            }
        }

        private const string HistoryPropertyName = "History";
        public string History
        {
            get
            {
                return this._history;
            }
            set
            {
                this._history = value;
                this.OnPropertyChanged(HistoryPropertyName);
            }
        }

        private const string VersionPropertyName = "Version";
        /// <summary>
        /// Stored as entered; the 0 to 32000 range is checked only when validation asks for the
        /// Version field.
        /// </summary>
        public double Version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
                this.OnPropertyChanged(VersionPropertyName);
            }        
        }

        private const string SendByEmailVisiblePropertyName = "SendByEmailVisible";
        public bool SendByEmailVisible
        {
            get
            {
                return this._sendByEmailVisible;
            }
            set
            {
                this._sendByEmailVisible = value;
                this.OnPropertyChanged(SendByEmailVisiblePropertyName);
            }
        }
        
        private const string SendByEmailPropertyName = "SendByEmail";
        public bool SendByEmail
        {
            get
            {
                return this._sendByEmail;
            }
            set
            {
                this._sendByEmail = value;
                this.OnPropertyChanged(SendByEmailPropertyName);
            }
        }

        #endregion

        #region OnValidateModelProperty

        /// <summary>
        /// Matches fieldName against the property name constants without regard to case, so 'name'
        /// and 'Name' both run ValidateName; a blank fieldName or any other field returns an empty
        /// string, meaning no error.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string error = string.Empty;

            if (string.IsNullOrWhiteSpace(fieldName) == false)
            {
                if (string.Compare(fieldName, NamePropertyName, true) == 0)
                {
                    error = this.ValidateName();
                }

                if (string.Compare(fieldName, VersionPropertyName, true) == 0)
                {
                    error = this.ValidateVersion();
                }
            }

            return error;
        }

        private string ValidateName()
        {
            string result = string.Empty;

            // Names made only of whitespace fail, as do null or empty ones.
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                result = Resources.VALIDATION_NAME_CANNOT_BE_EMPTY;
            }

            return result;
        }

        private string ValidateVersion()
        {
            string result = string.Empty;

            // Both bounds are inclusive: 0 and 32000 pass, while -0.5 or 32000.5 return the range
            // message.
            if (this.Version < 0 || this.Version > 32000)
            {
                result = Resources.VALIDATION_VERSION_CANNOT_RANGE;
            }

            return result;
        }

        #endregion
    }
}
