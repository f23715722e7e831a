/*
 * Part of the ribbon window class. Holds its static members and a check of whether a quality
 * checker from ImolaServiceReference matches the window's current _qualityChecker.
 */
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Thesaurus;
using Cake.Engine;
using Fluent;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Net.Mail;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Xml.Xsl;
using System.Xml.XPath;
using SRL;
using System.Windows.Interop;
using System.Data.SqlClient;
using System.Data.OleDb;
using Version = System.Version;
using Cake.RBS.PL;
using Window = System.Windows.Window;
using Oslc.Km.Rshp2CakeParser;
using System.ComponentModel;
using Cake.SpecialSentenceManager.UI;
using System.Net.Http;
using Cake.ThesaurusLibrary;
using DevExpress.Xpf.Grid;
using System.Windows.Media.Effects;
using Process = System.Diagnostics.Process;
using UserControl = System.Windows.Controls.UserControl;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Bars;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using DevExpress.Xpf.Core;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.MessageBox;
using Button = System.Windows.Controls.Button;
using TextBox = System.Windows.Controls.TextBox;
using Cake.Utilities;
using QualityChecker = Cake.Engine.QualityChecker;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged
    {
        #region Propriedades

        #region Static Varibles

        const char CatIdImportSeparator = '$';
        /// <summary>
        /// The separator in array form, as string.Split takes it.
        /// </summary>
        static readonly char[] CatIdImportSeparators = { CatIdImportSeparator };

        /// <summary>
        /// Static, so one flag is shared by every instance of the window.
        /// </summary>
        private static bool ToolTipTimeoutInitialized = false;

        /// <summary>
        /// A delegate that does nothing. Being static, one instance is reused for every call that
        /// needs it.
        /// </summary>
        private static Action EmptyDelegate = delegate { };

        #endregion

        /// <summary>
        /// Two checkers match when JCLanguage is equal and QualityCheckerName matches ignoring
        /// case. For example, "Spelling" and "SPELLING" with the same language match, while the
        /// same names with different languages do not.
        /// </summary>
        private bool EqualsQualityChecker(Cake.DomainReuser.BLL.ImolaServiceReference.QualityChecker qual)
        {
            return qual.JCLanguage == _qualityChecker.JCLanguage && string.Compare(qual.QualityCheckerName, _qualityChecker.QualityCheckerName, true) == 0;
        }

        #endregion
    }
}
