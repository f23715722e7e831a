using System;
using System.Windows.Controls;
using Cake.Engine;
using System.Windows.Media;
using Cake.Utilities;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// The User control to be displayed in the top part of the wizard to define basic possiblities of a repository connection
    /// </summary>
    public class OslcKmBasicConfigurationUserControl : UserControl
    {

        /// <summary>
        /// Initializes the control with default parameters.
        /// </summary>
        /// <param name="oslcKmConfigurationOptions">The configuration options</param>
        /// <param name="bannerImage"><see cref="System.Windows.Media.ImageSource" /> can be null, in that case the default image is used</param>
        /// <param name="bannerBackgroundImage"><see cref="System.Windows.Media.ImageSource" /> can be null, in that case the default image is used</param>
        /// <param name="canUseCustomOntology">Indicates if it is possible to custom the ontology and when true a button is visible to enable to load a new ontology file, else the button is not there</param>
        /// <returns>
        /// <c>true</c> if the control have been loaded, <c>false</c> otherwise
        /// </returns>
        public virtual bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions,
                                 ImageSource bannerImage,
                                 ImageSource bannerBackgroundImage,
                                 Func<Cake.Indexer.Indexer> getIndexerFunction,
                                 bool canUseCustomOntology,
                                 Func<int?> getSelectedQualityDataBase,
                                 Func<string> getSelectedQualityDataBaseName)
        {

            // This base implementation ignores all its arguments and reports success. Derived
            // connector panels override it to build their settings UI.
            return true;
        }

        /// <summary>
        /// Check that the selections made are valid
        /// </summary>
        /// <returns>
        /// True if the selected options are valid, False elsewhere.
        /// </returns>
        public virtual bool Validate()
        {
            // The base version has nothing to check, so the wizard can always proceed with this
            // panel unless a subclass overrides the method.
            return true;
        }

        /// <summary>
        /// Update selected options in provided object.
        /// </summary>
        /// <param name="oslcKmConfigurationOptions">Options to fill</param>
        public virtual void UpdateConfiguration(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {

        }

    }
}
