using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Garravik.RmsConnectionManager
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class ExcelWizardStep1Window : global::System.Windows.Window, global::System.Windows.Markup.IComponentConnector
    {
        private global::Cake.Engine.RequirementManagementSystem _rms;
        private global::Privara.Windows.MVVM.Commands.CommandBase _okCommand;
        private global::System.Drawing.Bitmap _backgroundImage;
        private global::System.Drawing.Bitmap _bannerImage;

        internal ExcelWizardStep1Window()
        {
            _backgroundImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.quarinor_background;
            _bannerImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.iconQUARINOR;
            this.InitializeComponent();


            OKCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(o => Accept());

        }

        internal void Init(global::Cake.Engine.RequirementManagementSystem rms,
                           global::System.Drawing.Image bannerImage,
                           global::System.Drawing.Image bannerLogo,
                           global::System.Drawing.Icon icon)
        {

            quarinorBanner.Init();

            _rms = rms;

            _bannerImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.rat_logo;
            _backgroundImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.rat_background;


            System.Drawing.Bitmap bannerImageBitMap = (System.Drawing.Bitmap)bannerLogo;
            bannerImageBitMap.MakeTransparent();
            BannerImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(bannerImageBitMap);

            bannerImageBitMap = (System.Drawing.Bitmap)bannerImage;
            bannerImageBitMap.MakeTransparent();
            BannerBackgroundImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(bannerImageBitMap);


            if (icon != null)
            {
                this.Icon = Cake.Utilities.Utilities.IconConverters.ToImageSource(icon);
            }



            if (_rms == Cake.Engine.RequirementManagementSystem.Reqif)
            {
                this.MainGroupBox.Header = global::Garravik.RmsConnectionManager.ExcelWizardStep1WindowResources.GroupBox_Header_Reqif;
                this.InstructionsTextBox.Text = global::Garravik.RmsConnectionManager.ExcelWizardStep1WindowResources.InstructionsTextBox_Text_Reqif;
                this.Title = global::Garravik.RmsConnectionManager.ExcelWizardStep1WindowResources.Window_Title_ReqIf;
            }



            this.DataContext = this;

        }

        public global::Privara.Windows.MVVM.Commands.CommandBase OKCommand
        {
            set
            {
                _okCommand = value;
            }
            get
            {
                return _okCommand;
            }
        }

        public global::System.Windows.Media.ImageSource BannerImage
        {
            get
            {
                return quarinorBanner.corporativeBanner.BannerImage;
            }
            set
            {
                quarinorBanner.corporativeBanner.BannerImage = value;
            }
        }

        public global::System.Windows.Media.ImageSource BannerBackgroundImage
        {
            get
            {
                return quarinorBanner.corporativeBanner.BannerBackGroundImage;
            }
            set
            {
                quarinorBanner.corporativeBanner.BannerBackGroundImage = value;
            }
        }

        private void Accept()
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;
            DialogResult = true;
            Close();

        }


        #region "ProtoGen Code"

        internal global::Garravik.RmsConnectionManager.QuarinorCorporativeBannerUserControlWPF quarinorBanner;
        internal global::System.Windows.Controls.GroupBox MainGroupBox;
        internal global::Privara.Windows.Controls.ResponsiveTextBoxUserControl InstructionsTextBox;

        private bool _contentLoaded;

        //NOTE: The following procedure is required by the WPF Designer
        //It can be modified using the WPF Designer.  
        //Do not modify it using the code editor.
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(),
         global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Garravik.RmsConnectionManager;component/00%20requirements%20manager%20system%20connection%20forms/excel/excelwizardstep1intro/excelwizardstep1window.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(),
         global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal global::System.Delegate _CreateDelegate(global::System.Type delegateType, string handler)
        {
            return global::System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(),
         global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0"),
         global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void Connect(int connectionId, object target)
        {
            if (connectionId == 1)
            {
                this.quarinorBanner = (global::Garravik.RmsConnectionManager.QuarinorCorporativeBannerUserControlWPF)target;
                return;
            }
            if (connectionId == 2)
            {
                this.MainGroupBox = (global::System.Windows.Controls.GroupBox)target;
                return;
            }
            if (connectionId == 3)
            {
                this.InstructionsTextBox = (global::Privara.Windows.Controls.ResponsiveTextBoxUserControl)target;
                return;
            }
            this._contentLoaded = true;
        }

        #endregion
    }
}
