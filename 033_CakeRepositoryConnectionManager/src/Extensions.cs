/*
 * Maps each knowledge-manager source type and SysML subtype to what the screens show for it:
 * display names and descriptions from resource classes, file-dialog filters, and WPF pack URIs for
 * logos. It also decides whether a content-selection file is needed, and holds helpers that read
 * and write whole files and split a service address from a file query. The lookups are separate
 * switches over the same enum values, so a new value needs a case in each method that should know
 * it. The file helpers log exceptions through GenericLog and report failure as null or false
 * rather than throwing. The one piece of shared state is the lazily built regex used by
 * ParseSingleUri.
 */
using Cake.Engine;
using Cake.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using cb = Cake.RepositoryConnectionManager.My.Resources;
using OslcKmTypeFromParsers = Oslc.Km.Parsers.OslcKmType;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Stateless except for the cached regex. Every lookup returns a fixed value per input, so
    /// callers can call them repeatedly without side effects.
    /// </summary>
    public static class Extensions
    {

        /// <summary>
        /// Decides from type, optional subtype and source whether a content-selection file must be
        /// supplied. Any source other than OslcKm gives false, whatever the type.
        /// </summary>
        internal static bool NeedsSrlContentSelectionFile(this OslcKmType currentOslcKmType, OslcKmSubType? currentOslcKmSubType, OslcKmSource currentOslcKmSource)
        {

            bool result_loc = false;

            // Stays false for other sources because the switch inside is skipped.
            if (currentOslcKmSource == OslcKmSource.OslcKm)
            {
                switch (currentOslcKmType)
                {
                    case OslcKmType.OslcKmType_Excel:

                        {
                            result_loc = true;
                            break;
                        }

                    case OslcKmType.OslcKmType_Unstructured:

                        {
                            result_loc = true;
                            break;
                        }

                    case OslcKmType.OslcKmType_SysML:

                        {
                            // For SysML only the XmiFromOtherTools subtype needs the file. For
                            // example, SysML with MagicDraw gives false, and SysML with no subtype
                            // also gives false.
                            result_loc = (currentOslcKmSubType != null && currentOslcKmSubType == OslcKmSubType.OslcKmSubType_XmiFromOtherTools);
                            break;
                        }

                    case OslcKmType.OslcKmType_Other:

                        {
                            result_loc = true;
                            break;
                        }

                    case OslcKmType.OslcKmType_Xml:

                        {
                            result_loc = true;
                            break;
                        }

                    // Every type without its own case, such as Simulink or SQL, needs no selection
                    // file.
                    default:
                        {
                            result_loc = false;
                            break;
                        }
                }
            }

            return result_loc;
        }

        /// <summary>
        /// Picks the filter string for the browse dialog of the source file. Not an extension
        /// method, unlike most of its neighbours, so it is called with the type as an ordinary
        /// argument.
        /// </summary>
        internal static string GetFileBrowserFilter(OslcKmType currentOslcKmType, OslcKmSubType? currentOslcKmSubType)
        {
            // Default for types with no case (SQL, Json, Xml, Other) and for SysML when no subtype
            // matches.
            string result = cb.Resources.AllFilesFilter;

            switch (currentOslcKmType)
            {
                case OslcKmType.OslcKmType_Excel:

                    {
                        result = cb.Resources.ExcelFileFilter;
                        break;
                    }

                case OslcKmType.OslcKmType_SysML:

                    {
                        // A SysML type with a null subtype keeps the all-files filter. So does
                        // XmiFromOtherTools, which has no case in the inner switch.
                        if (currentOslcKmSubType != null)
                        {
                            switch (currentOslcKmSubType.Value)
                            {
                                // MagicDraw and EA both map to the XML filter, Papyrus to UML and
                                // Rhapsody to XMI, so two subtypes share one filter.
                                case OslcKmSubType.OslcKmSubType_MagicDraw:

                                    {
                                        result = cb.Resources.XMLFileFilter;
                                        break;
                                    }

                                case OslcKmSubType.OslcKmSubType_Papyrus:

                                    {
                                        result = cb.Resources.UMLFileFilter;
                                        break;
                                    }

                                case OslcKmSubType.OslcKmSubType_Rhapsody:

                                    {
                                        result = cb.Resources.XMIFileFilter;
                                        break;
                                    }

                                case OslcKmSubType.OslcKmSubType_EA:

                                    {
                                        result = cb.Resources.XMLFileFilter;
                                        break;
                                    }
                            }
                        }

                        break;
                    }

                case OslcKmType.OslcKmType_Simulink:

                    {
                        result = cb.Resources.SimulinkFileFilter;
                        break;
                    }

                case OslcKmType.OslcKmType_ASCE:

                    {
                        result = cb.Resources.ASCEFileFilter;
                        break;
                    }

                case OslcKmType.OslcKmType_Unstructured:

                    {
                        result = cb.Resources.UnstructuredFileFIlter;
                        break;
                    }


                case OslcKmType.OslcKmType_PureVariance:

                    {
                        result = cb.Resources.PureVarianceFileFilter;
                        break;
                    }

                case OslcKmType.OslcKmType_FMI_FMU:

                    {
                        result = cb.Resources.FMUFileFilter;
                        break;
                    }

                case OslcKmType.OslcKmType_OWL:

                    {
                        result = cb.Resources.OwlFileFilter;
                        break;
                    }

                case OslcKmType.OslcKmType_CAPELLA:

                    {
                        result = cb.Resources.CAPELLAFILTER;
                        break;
                    }

                // CruiseControl reuses the XML filter instead of having its own resource.
                case OslcKmType.OslcKmType_CruiseControl:

                    {
                        result = cb.Resources.XMLFileFilter;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Takes a value already typed as the parsers' enum through the alias and returns it as
        /// that same enum.
        /// </summary>
        public static Oslc.Km.Parsers.OslcKmType AdaptOslcKmTypeForParsers(OslcKmTypeFromParsers currentOslcKmType)
        {
            // Because source and target type are the same enum, the cast returns the value
            // unchanged.
            return (Oslc.Km.Parsers.OslcKmType)currentOslcKmType;
        }

        /// <summary>
        /// Chooses the filter for the dialog that loads a parsing template or configuration file
        /// for the given type.
        /// </summary>
        internal static string GetParsingFileFilter(this OslcKmType currentOslcKmType)
        {

            // The default is formatted with the running executable's title, so the filter text
            // carries the product name. Types without a case, such as Simulink, get this
            // textual-template filter.
            string result = string.Format(cb.Resources.SQATextualTemplateFilter, WindowExtension.GetCurrentExeTitle());

            switch (currentOslcKmType)
            {
                case OslcKmType.OslcKmType_Excel:

                    {
                        // Excel uses a different template-dialog resource, also formatted with the
                        // executable title.
                        result = string.Format(cb.Resources.SQATemplateFileDialogFilter, WindowExtension.GetCurrentExeTitle());
                        break;
                    }

                case OslcKmType.OslcKmType_SysML:

                    {
                        // SysML and Other both take XSLT files here.
                        result = cb.Resources.XSLTFileFilter;
                        break;
                    }

                case OslcKmType.OslcKmType_Xml:

                    {
                        // Xml takes its filter from the XML-to-SRL parser configuration resources
                        // rather than this assembly's resources.
                        result = KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration.XmlToSrlUserControlResources.LoadConfigurationFileFilter;
                        break;
                    }

                // Unstructured gets the same formatted string as the default, but it is set
                // explicitly.
                case OslcKmType.OslcKmType_Unstructured:

                    {
                        result = string.Format(cb.Resources.SQATextualTemplateFilter, WindowExtension.GetCurrentExeTitle());
                        break;
                    }
                case OslcKmType.OslcKmType_Other:
                    {
                        result = cb.Resources.XSLTFileFilter;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Returns the localized display name for a type. Types with no case give null, so callers
        /// showing the result must handle that.
        /// </summary>
        public static string GetFriendlyName(this OslcKmType currentOslcKmType)
        {
            // Stays null for any enum value not listed below.
            string result = null;

            switch (currentOslcKmType)
            {
                case OslcKmType.OslcKmType_ASCE:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_ASCE_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_CAPELLA:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Capella_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_Excel:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Excel_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_FMI_FMU:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_FMI_FMU_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_OWL:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_OWL_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_PureVariance:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_PureVariants_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_Simulink:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Simulink_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_SQL:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SQL_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_Json:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SrlJson_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_SysML:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_Unstructured:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Unstructured_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_Xml:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_XML_Name;
                        break;
                    }

                case OslcKmType.OslcKmType_Other:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Others_Name;
                        break;
                    }

                // CruiseControl has a name here, but it has no case in GetDescription, so the two
                // lookups differ for it.
                case OslcKmType.OslcKmType_CruiseControl:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_CruiseControl_Name;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Returns the localized description for a type. The case set matches GetFriendlyName
        /// except that CruiseControl is absent, so it yields null for CruiseControl.
        /// </summary>
        public static string GetDescription(this OslcKmType currentOslcKmType)
        {
            // Remains null for unlisted values, including CruiseControl.
            string result = null;

            switch (currentOslcKmType)
            {
                case OslcKmType.OslcKmType_ASCE:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_ASCE_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_CAPELLA:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Capella_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_Excel:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Excel_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_FMI_FMU:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_FMI_FMU_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_OWL:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_OWL_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_PureVariance:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_PureVariants_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_Simulink:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Simulink_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_SQL:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SQL_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_Json:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SrlJson_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_SysML:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_Unstructured:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Unstructured_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_Xml:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_XML_Description;
                        break;
                    }

                case OslcKmType.OslcKmType_Other:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_Others_Description;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Builds a WPF pack URI to a logo embedded in the Cake.RepositoryConnectionManager
        /// assembly under Images. Values without a case give null.
        /// </summary>
        public static string GetImagePath(this OslcKmType currentOslcKmType)
        {
            string result = null;

            switch (currentOslcKmType)
            {
                case OslcKmType.OslcKmType_ASCE:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoASCE.png");
                        break;
                    }

                case OslcKmType.OslcKmType_CAPELLA:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoCapella.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Excel:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoExcel.png");
                        break;
                    }

                case OslcKmType.OslcKmType_FMI_FMU:

                    {
                        // The file name starts with a lowercase "logo", unlike the others. Pack
                        // URIs match the embedded resource path, so the spelling must stay in step
                        // with the image file.
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "logoFMI.png");
                        break;
                    }

                case OslcKmType.OslcKmType_OWL:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoOwl.png");
                        break;
                    }

                case OslcKmType.OslcKmType_PureVariance:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoPureVariants.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Simulink:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoSimulink.png");
                        break;
                    }

                case OslcKmType.OslcKmType_SQL:

                    {
                        // SQL uses the generic database logo, not one named after the type.
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoDatabase.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Json:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager",
                                                     "LogoJson.png");
                        break;
                    }

                case OslcKmType.OslcKmType_SysML:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager",
                                                     "LogoSysML.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Unstructured:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoUnstructured.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Xml:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoXML.png");
                        break;
                    }
                // CruiseControl shares LogoXML.png with the Xml type, so both show the same
                // picture.
                case OslcKmType.OslcKmType_CruiseControl:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoXML.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Other:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoOther.png");
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Same mapping as GetImagePath, but the URIs point into the Images/Neutral subfolder.
        /// Every file name there must exist under the same name as in Images, or the URI resolves
        /// to nothing.
        /// </summary>
        public static string GetNeutralImagePath(this OslcKmType currentOslcKmType)
        {
            string result = null;

            switch (currentOslcKmType)
            {
                case OslcKmType.OslcKmType_ASCE:

                    {
                        // For example, ASCE gives ".../component/Images/Neutral/LogoASCE.png", the
                        // same name one folder deeper.
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoASCE.png");
                        break;
                    }

                case OslcKmType.OslcKmType_CAPELLA:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoCapella.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Excel:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoExcel.png");
                        break;
                    }

                case OslcKmType.OslcKmType_FMI_FMU:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "logoFMI.png");
                        break;
                    }

                case OslcKmType.OslcKmType_OWL:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoOwl.png");
                        break;
                    }

                case OslcKmType.OslcKmType_PureVariance:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoPureVariants.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Simulink:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoSimulink.png");
                        break;
                    }

                case OslcKmType.OslcKmType_SQL:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoDatabase.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Json:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoJson.png");
                        break;
                    }

                case OslcKmType.OslcKmType_SysML:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoSysML.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Unstructured:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoUnstructured.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Xml:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoXML.png");
                        break;
                    }

                case OslcKmType.OslcKmType_CruiseControl:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager",
                                                     "LogoXML.png");
                        break;
                    }

                case OslcKmType.OslcKmType_Other:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoOther.png");
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Display name for a SysML subtype. All five subtypes listed have a case, and any other
        /// value gives null.
        /// </summary>
        public static string GetFriendlyName(this OslcKmSubType currentOslcKmSubType)
        {
            string result = null;

            switch (currentOslcKmSubType)
            {
                case OslcKmSubType.OslcKmSubType_MagicDraw:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_MagicDraw_Name;
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_Papyrus:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_Papyrus_Name;
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_Rhapsody:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_Rhapsody_Name;
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_EA:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_EnterpriseArchitect_Name;
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_XmiFromOtherTools:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_OtherSysMLFile_Name;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Description for a SysML subtype, keyed the same way as GetFriendlyName. Unlisted values
        /// give null.
        /// </summary>
        public static string GetDescription(this OslcKmSubType currentOslcKmSubType)
        {
            string result = null;

            switch (currentOslcKmSubType)
            {
                case OslcKmSubType.OslcKmSubType_MagicDraw:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_MagicDraw_Description;
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_Papyrus:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_Papyrus_Description;
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_Rhapsody:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_Rhapsody_Description;
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_EA:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_EnterpriseArchitect_Description;
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_XmiFromOtherTools:

                    {
                        result = cb.OslcKmV1TypeSelectorUserControlResources.OSLCKM_SysML_OtherSysMLFile_Description;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Pack URI of the logo for a SysML subtype, in the same Images folder as the type logos.
        /// </summary>
        public static string GetImagePath(this OslcKmSubType currentOslcKmSubType)
        {
            string result = null;

            switch (currentOslcKmSubType)
            {
                case OslcKmSubType.OslcKmSubType_MagicDraw:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoMagicDraw.png");
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_Papyrus:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoPapyrus.png");
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_Rhapsody:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoRhapsody.png");
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_EA:

                    {
                        // The EA subtype uses LogoSparx.png, so the file name does not follow the
                        // subtype name.
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoSparx.png");
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_XmiFromOtherTools:

                    {
                        // XmiFromOtherTools has no logo of its own and reuses the SysML type logo.
                        result = string.Format("pack://application:,,,/{0};component/Images/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoSysML.png");
                        break;
                    }
            }

            return result;
        }


        /// <summary>
        /// Neutral-folder counterpart of the subtype image lookup, with identical file names under
        /// Images/Neutral.
        /// </summary>
        public static string GetNeutralImagePath(this OslcKmSubType currentOslcKmSubType)
        {
            string result = null;

            switch (currentOslcKmSubType)
            {
                case OslcKmSubType.OslcKmSubType_MagicDraw:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoMagicDraw.png");
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_Papyrus:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoPapyrus.png");
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_Rhapsody:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoRhapsody.png");
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_EA:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoSparx.png");
                        break;
                    }

                case OslcKmSubType.OslcKmSubType_XmiFromOtherTools:

                    {
                        result = string.Format("pack://application:,,,/{0};component/Images/Neutral/{1}", "Cake.RepositoryConnectionManager", 
                                                     "LogoSysML.png");
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Reads a whole file into memory. Returns null for a blank path, a path File.Exists
        /// rejects, or a read that throws. An existing empty file gives an empty array, not null.
        /// </summary>
        internal static byte[] ReadBytesFromFile(this string filePath)
        {
            byte[] photo = null;

            // Whitespace-only paths are treated like null and never reach the file system.
            if (!(string.IsNullOrWhiteSpace(filePath)))
            {
                // File.Exists also returns false when the caller lacks permission, so that case
                // yields null silently, without a log entry.
                if ( File.Exists(filePath))
                {
                    try
                    {
                        photo = File.ReadAllBytes(filePath);
                    }
                    catch (Exception ex)
                    {
                        // Read errors are logged and swallowed. The caller sees only the null
                        // result.
                        GenericLog.GetInstance().WriteException(ex);
                    }
                }
            }

            return photo;
        }

        /// <summary>
        /// Writes the bytes to a new temporary file with an .xml extension and returns that path
        /// through newFilePath. It returns false for null or empty content and leaves newFilePath
        /// as passed in.
        /// </summary>
        internal static bool WriteBytesToTemporalFile(byte[] content, ref string newFilePath)
        {
            // Empty content counts as failure before any temporary name is created.
            bool result = (content != null) && (content.Length > 0);

            if (result)
            {
                try
                {
                    // GetTempFileName creates a unique zero-byte .tmp file. Its name is only used
                    // as a base for the .xml path.
                    var temporaryFilePath = Path.GetTempFileName();

                    // Swaps the extension. For example, "...\tmp4F2A.tmp" becomes
                    // "...\tmp4F2A.xml". newFilePath is set here, before the write, so it holds
                    // this path even if the write below fails.
                    newFilePath = Path.ChangeExtension(temporaryFilePath, ".xml");

                    try
                    {
                        // Removes the empty .tmp placeholder so only the .xml file remains. A
                        // failure here is logged but does not stop the write.
                        File.Delete(temporaryFilePath);
                    }
                    catch (Exception ex)
                    {
                        GenericLog.GetInstance().WriteException(ex);
                    }

                    // The final result is whatever WriteBytesToFile reports, so a failed write
                    // returns false with newFilePath already changed.
                    result = WriteBytesToFile(content, newFilePath);

                }
                catch (Exception ex)
                {
                    // Covers failures from GetTempFileName or ChangeExtension, which are logged
                    // and turned into false.
                    GenericLog.GetInstance().WriteException(ex);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the bytes to filePath and returns true on success. Null or empty content, or a
        /// blank path, return false without touching the disk.
        /// </summary>
        internal static bool WriteBytesToFile(byte[] content, string filePath)
        {
            // All three conditions must hold. Empty content is refused here too, so a zero-length
            // file is never written.
            bool result = (content != null) && (content.Length > 0) && !(string.IsNullOrWhiteSpace(filePath));

            if (result)
            {
                FileStream fileStream = null;
                MemoryStream theMemoryStream = null;

                try
                {
                    // FileMode.Create makes a new file or truncates an existing one. A write that
                    // fails after this line can leave a partial or empty file behind.
                    fileStream = new FileStream(filePath, FileMode.Create);

                    // The MemoryStream wraps the array so CopyTo can move it into the file stream
                    // in one call.
                    theMemoryStream = new MemoryStream(content);
                    theMemoryStream.CopyTo(fileStream);
                }
                catch (Exception ex)
                {
                    GenericLog.GetInstance().WriteException(ex);
                    result = false;
                }
                finally
                {
                    // The finally block closes both streams on success and failure, releasing the
                    // file handle. Each is checked for null because the constructor that failed
                    // may have left it unassigned.
                    if (theMemoryStream != null)
                    {
                        theMemoryStream.Close();
                        theMemoryStream = null;
                    }

                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Regex shared by all ParseSingleUri calls. It stays null until the first call builds it,
        /// and later calls reuse it.
        /// </summary>
        private static Regex uriWithFileRegex = null;

        /// <summary>
        /// Splits a string of the form "&lt;service&gt;?q=&lt;encoded file path&gt;" into the
        /// service part and the URL-decoded file part. Returns true only when both are assigned.
        /// </summary>
        internal static bool ParseSingleUri(this string uriString, ref string webServiceUri, ref string fileUri)
        {

            bool result = false;

            // Both outputs are cleared first, and they are assigned only together with result =
            // true, so a false return always leaves them null.
            webServiceUri = null;
            fileUri = null;

            // this expression analyzes strings like: http://host:port/path/work?q=<file path>
            if (uriWithFileRegex == null)
            {
                // Both groups need at least one character. Because the URI group is greedy, it
                // runs to the last "?q=". For example, "a?q=b?q=c" gives URI "a?q=b" and File "c".
                uriWithFileRegex = new Regex("(?<URI>.+)\\?q=(?<File>.+)");
            }
            // The same Regex instance is reused once built, so the pattern is compiled only on the
            // first call.
            var match = uriWithFileRegex.Match(uriString);

            if ( match != null && match.Groups.Count > 1)
            {
                if (match.Groups["URI"]?.Value != null)
                {
                    if (match.Groups["File"]?.Value != null)
                    {
                        webServiceUri = match.Groups["URI"].Value;
                        // Only the file part is URL-decoded, so the service part is returned
                        // exactly as written. For example, "svc?q=a%20b.xml" gives webServiceUri
                        // "svc" and fileUri "a b.xml".
                        fileUri = HttpUtility.UrlDecode(match.Groups["File"].Value);
                        result = true;
                    }
                }
            }
     
            return result;

        }

    }
}
