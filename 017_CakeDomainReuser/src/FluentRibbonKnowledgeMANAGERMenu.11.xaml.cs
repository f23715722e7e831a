using AP.Utils.AppSettings;
using AP.Utils.Data;
using AP.Utils.Object;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Import.Semantizer.Login;
using KnowledgeManager.PL.KnowledgeManagerControls;
using KnowledgeManager.PL.Management;
using KnowledgeManager.PL.Management.SettingsFiles;
using KnowledgeManager.PL.RegisterQualityData;
using KnowledgeManager.PL.Thesaurus;
using System.ServiceModel;
using Cake.Utilities.Versioning;
using ART.Designer.UI;
using Cake.Engine;
using Cake.FrameworkComponents;
using Cake.SpecialSentenceManager.Engine;
using Cake.Utilities.Configuration.AllowedActivations;
using Cake.Utilities.Web;
using ChangeDBConnection;
using ConfigurationManager.View;
using Core.Version;
using FindAndReplace;
using Fluent;
using Import.ChangeIKB.UI;
using Import.CSVFile.Windows;
using Import.Document.PL;
using Import.Document.PL.JSON;
using Import.xMI.CSharp;
using KnowledgeCrawler.Core;
using Lib.Windows;
using Microsoft.Win32;
using OntologyGenerator;
using SalesForceCommunication.Console;
using Semantizer.Semantic.ImolaModelSemantization;
using Semantizer.Semantic.Login;
using System;
using System.Data.Entity;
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
using KnowledgeManager.PL.AutoCase;
using System.Windows.Interop;
using KnowledgeManager.PL.Thesaurus.Browse;
using Document.Generation.Processor;
using System.Data.SqlClient;
using KnolwedgeManager.PL.Configuration;
using System.Data.OleDb;
using UI.ViewModel.Classes.MRZ;
using KnowledgeManager.PL.Import.KMPS.KEMonitoringPlanning;
using SRBIndexing;
using PatternsTree.ObjectModel;
using Cake.Indexer.PatternsTree.ViewModel;
using Trc.Windows.Controls;
using Trc;
using Version = System.Version;
using Cake.RBS.PL;
using Window = System.Windows.Window;
using Oslc.Km.Rshp2CakeParser;
using MiviDor.CAKE.Exports.CSharp;
using KnowledgeManager.PL.ExportImportResults;
using System.ComponentModel;
using Cake.SpecialSentenceManager.UI;
using System.Net.Http;
using Cake.IConnectionFactory.Classes;
using Cake.ThesaurusLibrary;
using Cake.RepositoryConnectionManager;
using Cake.ParsingEngine;
using Cake.ThesaurusManager.Classes;
using Cake.ThesaurusManager.Browse;
using TBSMessageQueue;
using SpecialSentenceManager.Control;
using Cake.SpecialSentenceManager.Control;
using DomainReuseRequestor.Tab;
using Progress.Control;
using DomainReuseRequestor.Model.Results;
using DomainReuseRequestor.Tab.Results;
using DomainReuseRequestor.View;
using KnowledgeCrawler.IndexerManager;
using Lib.KnowledgeManager;
using KnowledgeManager.PL.DomainReuser;
using CK.RBS.PL;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.Export;
using KMSessionManager.PL;
using TBS.BLL.Controllers.IKB;
using UI.ModelReuse;
using DomainReuseRequestor.BIS;
using KMServicesWCF.Controls;
using DomainReuseRequestor.Model.Classes.Request;
using UI.DocumentGeneration;
using IndexerManager;
using UI;
using UI.Controls.Suggestions;
using CakeModelSplitter;
using DomainReuseRequestor.Model.Classes.References;
using Cake.DomainReuser.PL.Login;
using Cake.DomainReuser.PL.DoubleTrackBar;
using KnowledgeCrawler.XMLConfigurator.Utils;
using Cake.DomainReuser.PL.Generic;
using KCStatistics = KnowledgeCrawler.Core.KCStatistics;
using KnowledgeManager.AudioModule.UI;
using DevExpress.Xpf.RichEdit;
using KnowledgeCrawler.Core.Configuration.Xml.Table;
using System.Windows.Media.Effects;
using KnowledgeCrawler.Core.Configuration.Xml;
using DevExpress.XtraRichEdit.Fields;
using Condition_1 = Trc.Controls.Condition;
using TrcLogger = Trc.TrcLogger;
using LogensieUser = Cake.DomainReuser.BLL.LogensieUser;
using Process = System.Diagnostics.Process;
using UserControl = System.Windows.Controls.UserControl;
using AP.Utils.Reflections;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Bars;
using Cake.Engine.Domain.Models;
using TBS.BLL;
using Cake.ParsingEngine.ViewModel;
using UI.Controls.CeDifference.ViewModel;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using DevExpress.Xpf.Core;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.MessageBox;
using KnowledgeCrawlerConfigurator;
using Button = System.Windows.Controls.Button;
using TextBox = System.Windows.Controls.TextBox;
using KnowledgeManager.PL.QualityCheckers;
using Cake.PLWindows.Login;
using KnowledgeManager.PL.ModelsList;
using TBS.IndexingOutput.Common.Enumerations;
using Cake.Utilities;
using Cake.DomainReuser.PL.DoubleTrackBar.Properties;
using Trc.Logger;
using Cake.SpecialSentenceManager.ViewModel;
using TBS.BLL.Controllers.Documents;
using TBS.BLL.Controllers.KMStatistics;
using TBS.BLL.Entities.Documents;
using TBS.BLL.Entities.KMStatistics;
using Property = KnowledgeManager.PL.Management.SettingsFiles.Property;
using Cake.DomainReuser.PL.Lib;
using KCStatisticsRecord = Cake.SpecialSentenceManager.ViewModel.KCStatisticsRecord;
using DataBaseController = Cake.DomainReuser.BLL.DataBaseController;
using IKBType = Cake.DomainReuser.BLL.ImolaServiceReference.IKBType;
using Language = Cake.DomainReuser.BLL.ImolaServiceReference.Language;
using QualityChecker = Cake.Engine.QualityChecker;
using UpdaterForm = Cake.DomainReuser.PL.Login.UpdaterForm;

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
        static readonly char[] CatIdImportSeparators = { CatIdImportSeparator };

        private static bool ToolTipTimeoutInitialized = false;

        private static Action EmptyDelegate = delegate { };

        #endregion

        private bool EqualsQualityChecker(Cake.DomainReuser.BLL.ImolaServiceReference.QualityChecker qual)
        {
            return qual.JCLanguage == _qualityChecker.JCLanguage && string.Compare(qual.QualityCheckerName, _qualityChecker.QualityCheckerName, true) == 0;
        }

        #endregion
    }
}
