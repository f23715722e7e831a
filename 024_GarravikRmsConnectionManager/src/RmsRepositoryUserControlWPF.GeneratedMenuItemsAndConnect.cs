#pragma warning disable IDE1006

using System;
using System.Windows.Forms;
using System.Windows.Controls;
using Quarinor.Dal;
using Quarinor.Bll;
using Quarinor.Types;
using Cake.Core;
using Cake.Console;
using Cake.Messages;
using Cake.Engine;
using Cake.Exceptions;
using Cake.Controls.Find.SingleSelect;
using System.Xml.Serialization;
using Trc.Alm.Controls.NavigationArea.ViewModel;
using Cake.Utilities.Reflection;
using Garravik.RmsConnectionManager.RequirementRepository;
using Quarinor.Interfaces.Executables;
using System.Runtime.CompilerServices;
using Quarinor.Contracts.FaceManagement;
using Quarinor.Face;
using Quarinor.Face.Doors;
using Garravik.RmsConnectionManager.LoaderManager;

using System.Windows;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Bars;



namespace Garravik.RmsConnectionManager
{
    public partial class RmsRepositoryUserControlWPF : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        public delegate void GetCredentialsEventHandler(ref string userName, ref string password, ref int validationMode, ref string server, ref string domain);

        internal virtual global::System.Windows.Controls.MenuItem DeleteAllSuperRequirementRepositoriesToolStripMenuItem
        {
            get { return _DeleteAllSuperRequirementRepositoriesToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _DeleteAllSuperRequirementRepositoriesToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem DeleteAllRequirementRepositoriesToolStripMenuItem
        {
            get { return _DeleteAllRequirementRepositoriesToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _DeleteAllRequirementRepositoriesToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem DuplicateRequirementRepositoryToolStripMenuItem
        {
            get { return _DuplicateRequirementRepositoryToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _DuplicateRequirementRepositoryToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem ImportRequirementRepositoriesToolStripMenuItem
        {
            get { return _ImportRequirementRepositoriesToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ImportRequirementRepositoriesToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem ExportSelectedRequirementRepositoriesToolStripMenuItem
        {
            get { return _ExportSelectedRequirementRepositoriesToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ExportSelectedRequirementRepositoriesToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem AdvancedSettingsToolStripMenuItem
        {
            get { return _AdvancedSettingsToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_AdvancedSettingsToolStripMenuItem != null)
                    _AdvancedSettingsToolStripMenuItem.ContextMenuOpening -= requirementRepositoriesContextMenuStrip_Opening;
                _AdvancedSettingsToolStripMenuItem = value;
                if (_AdvancedSettingsToolStripMenuItem != null)
                    _AdvancedSettingsToolStripMenuItem.ContextMenuOpening += requirementRepositoriesContextMenuStrip_Opening;
            }
        }

        internal virtual global::System.Windows.Controls.MenuItem DOORSScriptsToolStripMenuItem
        {
            get { return _DOORSScriptsToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _DOORSScriptsToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdateToolStripMenuItem1
        {
            get { return _RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdateToolStripMenuItem1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdateToolStripMenuItem1 = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem ModuleConfiguratorLoaderToolStripMenuItem
        {
            get { return _ModuleConfiguratorLoaderToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ModuleConfiguratorLoaderToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem ImportCSVToLoadToolStripMenuItem
        {
            get { return _ImportCSVToLoadToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ImportCSVToLoadToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem ExportCSVToConfiguratorLoaderToolStripMenuItem
        {
            get { return _ExportCSVToConfiguratorLoaderToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ExportCSVToConfiguratorLoaderToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItem
        {
            get { return _ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItem = value; }
        }

        internal virtual global::System.Windows.Controls.MenuItem RefreshToolStripMenuItem
        {
            get { return _RefreshToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _RefreshToolStripMenuItem = value; }
        }

        internal virtual DevExpress.Xpf.Grid.GridSummaryItem ItemsSummary
        {
            get { return _ItemsSummary; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ItemsSummary = value; }
        }

        internal virtual DevExpress.Xpf.Core.SimpleButton LoadQPButton
        {
            get { return _LoadQPButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _LoadQPButton = value; }
        }

        internal virtual System.Windows.Controls.Grid Buttons
        {
            get { return _Buttons; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Buttons = value; }
        }

        internal virtual DevExpress.Xpf.Core.SimpleButton ConnectDisconnectSimpleButton
        {
            get { return _ConnectDisconnectSimpleButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ConnectDisconnectSimpleButton = value; }
        }

        internal virtual DevExpress.Xpf.Bars.BarButtonItem NewQualityProjectBarButtonItem
        {
            get { return _NewQualityProjectBarButtonItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_NewQualityProjectBarButtonItem != null)
                    _NewQualityProjectBarButtonItem.ItemClick -= NewQualityProjectMenuItemClicked;
                _NewQualityProjectBarButtonItem = value;
                if (_NewQualityProjectBarButtonItem != null)
                    _NewQualityProjectBarButtonItem.ItemClick += NewQualityProjectMenuItemClicked;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Garravik.RmsConnectionManager;component/rmsrepositoryusercontrol/rmsrepositoryusercontrolwpf.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.thisUserControl = ((RmsRepositoryUserControlWPF)(target));
                    break;
                case 2:
                    this.ViewModel = ((RmsRepositoryUserControlWPFViewModel)(target));
                    break;
                case 3:
                    this.RMSROW = ((System.Windows.Controls.RowDefinition)(target));
                    break;
                case 4:
                    this.buttonsRow = ((Cake.Utilities.RowDefinitionExtended_Utilities)(target));
                    break;
                case 5:
                    this.availableRequirementRepositoryDataGridView = ((DevExpress.Xpf.Grid.GridControl)(target));
                    this.availableRequirementRepositoryDataGridView.Loaded += this.availableRequirementRepositoryDataGridView_Loaded;
                    ((System.Windows.FrameworkElement)this.availableRequirementRepositoryDataGridView).ContextMenuOpening += this.requirementRepositoriesContextMenuStrip_Opening;
                    break;
                case 6:
                    this.RmsTableView = ((DevExpress.Xpf.Grid.TableView)(target));
                    ((System.Windows.UIElement)RmsTableView).PreviewKeyDown += availableRqsConnectionsDataGridView_Enter;
                    RmsTableView.RowDoubleClick += availableRqsConnectionsDataGridView_CellDoubleClick;
                    break;
                case 7:
                    this.DefaultSort = ((DevExpress.Xpf.Grid.GridColumn)(target));
                    break;
                case 8:
                    this.IsConnectedColumn = ((DevExpress.Xpf.Grid.GridColumn)(target));
                    break;
                case 9:
                    this.requirementRepositoriesContextMenuStrip = ((global::System.Windows.Controls.ContextMenu)(target));
                    break;
                case 10:
                    this.ConnectRepositoryMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 11:
                    this.DisconnectRepositoryMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 12:
                    this.ConnectRepositorySeparator = ((global::System.Windows.Controls.Separator)(target));
                    break;
                case 13:
                    this.LoadQualityProjectMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 14:
                    this.NewQualityProjectMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 15:
                    this.addRequirementRepositoryMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 16:
                    this.DOORSToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 17:
                    this.DngToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 18:
                    this.PTCIntegrityToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 19:
                    this.ReqtifyToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 20:
                    this.TalrariaRequirementsToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 21:
                    this.MicrosoftExcelToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 22:
                    this.TemplateFromMicrosoftExcelToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 23:
                    this.ReqIFFileToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 24:
                    this.EditRequirementRepositoryToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 25:
                    this.DeleteRequirementRepositoriesToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 26:
                    this.DeleteAllSuperRequirementRepositoriesToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)target);
                    break;
                case 27:
                    this.DeleteAllRequirementRepositoriesToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)target);
                    break;
                case 28:
                    this.DuplicateRequirementRepositoryToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 29:
                    this.ImportRequirementRepositoriesToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)target);
                    break;
                case 30:
                    this.ExportSelectedRequirementRepositoriesToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 31:
                    this.AdvancedSettingsToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)target);
                    break;
                case 32:
                    this.DOORSScriptsToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 33:
                    this.RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdateToolStripMenuItem1 = ((global::System.Windows.Controls.MenuItem)target);
                    break;
                case 34:
                    this.ModuleConfiguratorLoaderToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)target);
                    break;
                case 35:
                    this.ImportCSVToLoadToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 36:
                    this.ExportCSVToConfiguratorLoaderToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)(target));
                    break;
                case 37:
                    this.ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)target);
                    break;
                case 38:
                    this.RefreshToolStripMenuItem = ((global::System.Windows.Controls.MenuItem)target);
                    break;
                case 39:
                    this.ItemsSummary = ((DevExpress.Xpf.Grid.GridSummaryItem)(target));
                    break;
                case 40:
                    this.LoadQPButton = ((DevExpress.Xpf.Core.SimpleButton)(target));
                    break;
                case 41:
                    this.Buttons = ((System.Windows.Controls.Grid)(target));
                    break;
                case 42:
                    this.ConnectDisconnectSimpleButton = ((DevExpress.Xpf.Core.SimpleButton)(target));
                    break;
                case 43:
                    this.NewQualityProjectBarButtonItem = ((DevExpress.Xpf.Bars.BarButtonItem)(target));
                    break;
                case 44:
                    ((DevExpress.Xpf.Core.SimpleButton)(target)).Click += new System.Windows.RoutedEventHandler((sender, e) => EditSelectedConnection());
                    break;
                case 45:
                    ((DevExpress.Xpf.Core.SimpleButton)(target)).Click += new System.Windows.RoutedEventHandler((sender, e) => Refresh());
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}


#pragma warning restore IDE1006
