using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Localizer = Cake.DomainReuser.Properties.Resources;
using Privara.Licensing.PrivaraLicenses;
using Privara.Licensing.UI;
using Core.CompilationMode.Enums;

namespace Cake.DomainReuser
{
    // Program's shared state (moved here from Program.cs, unchanged): the licence level, the compilation-mode
    // flags, the session flags and the assembly accessors that the screens read. Program.cs keeps the start.
    public partial class Program
    {
        /// <summary>
        /// Fallback license level. It is used when the stored SelectedLevelKey matches no entry in
        /// Licenses.AllLicenses.
        /// </summary>
        internal static Privara.Licensing.UI.LicenseLevel DefaultLLevel = Privara.Licensing.PrivaraLicenses.Licenses.KnowledgeManagerLicense;

        /// <summary>
        /// Current license level. It is replaced from the stored license settings in Start and must
        /// never be left null, because LLevel.Key is read once a license source is accepted.
        /// </summary>
        internal static LicenseLevel LLevel = DefaultLLevel;

        /// <summary>
        /// When false, a loaded session never creates the main window and Start just leaves its
        /// inner flow.
        /// </summary>
        static bool newForm = true;

        private static Program app = new Program();

        internal static Color kMColor = Color.FromArgb(100, 75, 159, 214);
        internal static Color SplashTextForeColor = Color.FromArgb(48, 105, 174);
        internal static Size SplashScreenSize = new Size(700, 430);
        private static Color TextColor = Color.FromArgb(107, 107, 107);
        /// <summary>
        /// Settings key for the validation system. Its value is "KM" for local users or "AD" for
        /// directory validation, and "KM" is returned when the key is missing.
        /// </summary>
        private const string ValidationSystemConfigKey = "ValidationSystem";
        internal const string ValidationSystemConfigDefaultValue = "KM";
        internal const string ValidationSystemConfigADValue = "AD";

        /// <summary>
        /// Switch names for the command line. ParseCommandLine matches them ignoring case, and each
        /// switch takes the next argument as its value.
        /// </summary>
        internal const string AdministrativeFunctionParam = "-af";
        internal const string KParam = "-ke";
        internal const string DaParam = "-da";
        internal const string CdParam = "-cd";
        internal const string LicenseFileParam = "-lf";
        internal const string LicenseServerParam = "-ls";
        internal const string LicensePortParam = "-lp";
        internal const string ValidationSystemParam = "-vs";
        internal const string OutputFileParam = "-o";
        internal const string TorvarioParam = "-t";

        /// <summary>
        /// Values accepted after -af. Any other number only writes an "unknown function" message to
        /// the -o file.
        /// </summary>
        private const int GetConnectionListLicenseFunction = 0;
        private const int ChangeValidationSystemFunction = 1;

        internal static Icon SplashIcon = Resources.knowledgeMANAGERIcon;
        private bool _isAdmin = false;
        /// <summary>
        /// Set by the -t switch, or by any unmatched argument when Torvario is already true from the
        /// compilation mode. Start resets it before parsing.
        /// </summary>
        private static bool _torvarioParam = false;
        private static List<CompilationModeEnumForKM> _CompilationMode = null;
        internal static List<KnowledgeInterfaceLoadingResult> KnowledgeInterfacesLoadingResult = null;
        internal static bool NeedsRecalculateTermsIntegrity = false;
        internal static bool AnyKnowledgeInterfaceHasBeenLoaded = false;
        internal static MigratedDatabaseVerbose DbMigrationVerbose = null;
        /// <summary>
        /// Set elsewhere when the user changes language while connected. While it is true, the loop
        /// in Start reuses the previous connection parameters instead of showing the dialog again.
        /// </summary>
        internal static bool reConnectWithAnotherLanguage = false;
        internal static bool ReloadFromTransformationTab = false;
        /// <summary>
        /// Forces the connection dialog to be shown again on the next pass, even when reconnecting
        /// with another language. It is cleared as soon as the dialog has been shown.
        /// </summary>
        internal static bool showAgainConnection = false;
        private static string _AssemblyTitle;
        private Dictionary<string, string> _commandParams;

        internal static System.Drawing.Bitmap BannerImage = null;
        internal static System.Drawing.Bitmap BannerBackgroundImage = null;


        /// <summary>
        /// Full KM means the exact KnowledgeManagerFullLicense level. Any other level, including
        /// the default one, counts as not full.
        /// </summary>
        internal static bool IsFullKM()
        {
            return LLevel == Licenses.KnowledgeManagerFullLicense;
        }

        /// <summary>
        /// Returns false and shows an informational box when the license is not full, so callers
        /// can write "if (!CheckFullKMForThisOperation()) return;".
        /// </summary>
        internal static bool CheckFullKMForThisOperation()
        {
            bool toReturn = true;

            if(!IsFullKM())
            {
                toReturn = false;
                System.Windows.MessageBox.Show(Localizer.THIS_OPERATION_CAN_ONLY_BE_PERFORMED_WITH_FULL_KM_LICENSE, AssemblyTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

            return toReturn;
        }

        /// <summary>
        /// True when the compilation mode lists Torvario or when the -t switch was given. A null or
        /// empty mode list counts as not containing Torvario.
        /// </summary>
        public static bool Torvario
        {
            get
            {
                return (CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.Torvario)) || _torvarioParam;
            }
        }

        /// <summary>
        /// Reading this property also stores the result in CAKEEngine.IsZaldatix, so it keeps the
        /// engine flag in step with CompilationsMode.
        /// </summary>
        public static bool Zaldatix
        {
            get
            {
                CAKEEngine.IsZaldatix = CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.Zaldatix);
                return CAKEEngine.IsZaldatix;
            }
        }

        /// <summary>
        /// The simplified terms button is used by both Zaldatix and Ralsaren builds.
        /// </summary>
        public static bool UseSimplifiedTermsButton
        {
            get
            {
                return (CompilationsMode != null && CompilationsMode.Count > 0 && (CompilationsMode.Contains(CompilationModeEnumForKM.Zaldatix) || CompilationsMode.Contains(CompilationModeEnumForKM.Ralsaren)));
            }
        }

        public static bool R_Plus
        {
            get
            {
                return (CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.R_Plus));
            }
        }

        public static bool Technologic_Preview
        {
            get
            {
                return (CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.Technologic_Preview));
            }
        }

        /// <summary>
        /// Like Zaldatix, this getter writes its result into CAKEEngine.IsRalsaren.
        /// </summary>
        public static bool Ralsaren
        {
            get
            {
                CAKEEngine.IsRalsaren = CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.Ralsaren);
                return CAKEEngine.IsRalsaren;
            }
        }

        /// <summary>
        /// A build counts as NormalKM only when none of the three special modes applies. R_Plus and
        /// Technologic_Preview do not affect this.
        /// </summary>
        public static bool NormalKM
        {
            get
            {
                return !Zaldatix && !Ralsaren && !Torvario;
            }
        }

        /// <summary>
        /// The IMOLA variant of the program: the engine's flag, which the host sets.
        /// </summary>
        public static bool Imola
        {
            get { return CAKEEngine.IsImola; }
        }

        public static bool ZaldatixOrRalsaren
        {
            get
            {
                return Zaldatix || Ralsaren;
            }
        }

        internal static List<CompilationModeEnumForKM> CompilationsMode
        {
            get { return _CompilationMode; }
            set { _CompilationMode = value; }
        }

        public bool IsAdmin
        {
            get
            {
                return _isAdmin;
            }
        }

        public static string Commercial_SW_Version
        {
            get
            {
                return CAKEEngine.Commercial_SW_Version;
            }
        }


        #region Assembly Attribute Accessors

        public static string AssemblyTitle
        {
            get
            {
                return _AssemblyTitle;
            }
        }

        static internal string AssemblyName
        {
            get
            {
                return Assembly.GetExecutingAssembly().FullName;
            }
        }

        static internal Version AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        static internal string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return string.Empty;
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        static internal string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return string.Empty;
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        static internal string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return string.Empty;
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        static internal string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return string.Empty;
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

    }
}
