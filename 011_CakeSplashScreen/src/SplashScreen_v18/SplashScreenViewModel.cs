/*
 * Holds the values a splash screen view binds to: a message text, an executable name, server and
 * database texts, string sources for a main, an overlay and an overlay-effect image with their
 * sizes and margins, two text brushes, a z-order value, panel visibilities and a close command.
 * Each property wraps one private field; its setter stores the value and then passes the
 * property's name to the inherited OnPropertyChanged, so a caller updates the screen just by
 * assigning properties. No property depends on another, and nothing is validated. Every value
 * starts as an empty string, zero, a black brush, collapsed visibility or a null command until it
 * is set.
 */
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

using System.Windows;
using System.Windows.Media;

namespace Cake.SplashScreen.SplashScreen_v18
{
    /// <summary>
    /// The setters never compare the new value with the old one, so assigning the same value again
    /// still raises a change notification.
    /// </summary>
    internal class SplashScreenViewModel:ViewModelBase
    {
        /// <summary>
        /// Text and image-source fields start as string.Empty, so their getters return a non-null
        /// string until a caller assigns null.
        /// </summary>
        private string _splashScreenText = string.Empty;
        private string _splashScreenExeName = string.Empty;
        private string _splashScreenServerText = string.Empty;
        private string _splashScreenDatabaseText = string.Empty;
        private string _mainImageSource = string.Empty;

        private string _overlayImageSource = string.Empty;

        private string _overlayEffectImageSource = string.Empty;

        /// <summary>
        /// Each constant has to equal the exact name of the property it announces; bindings match
        /// these names as plain strings, so a mismatch leaves the view showing the old value
        /// without any error.
        /// </summary>
        private const string SplashScreenText_PropertyName = "SplashScreenText";
        private const string SplashScreenExeName_PropertyName = "SplashScreenExeName";
        /// <summary>
        /// The constant's own name differs from the property, but the string value is what counts,
        /// and it matches MainImageSource.
        /// </summary>
        private const string SplashScreenImageSource_PropertyName = "MainImageSource";
        private const string SplashScreenTextMargin_PropertyName = "SplashScreenTextMargin";
        /// <summary>
        /// The value spells Foregorund exactly as the property name does; the two must change
        /// together or notifications stop reaching the binding.
        /// </summary>
        private const string SplashScreenTextForegorund_PropertyName = "SplashScreenTextForegorund";
        private const string SplashScreenExeNameMargin_PropertyName = "SplashScreenExeNameMargin";
        private const string SplashScreenExeNameForegorund_PropertyName = "SplashScreenExeNameForegorund";

        private const string SplashScreenOverlayImageSource_PropertyName = "OverlayImageSource";
        private const string SplashScreenOverlayImageHeight_PropertyName = "OverlayImageHeight";
        private const string SplashScreenOverlayImageWidth_PropertyName = "OverlayImageWidth";
        private const string SplashScreenOverlayImageMargin_PropertyName = "OverlayImageMargin";

        private const string SplashScreenOverlayEffectImageSource_PropertyName = "OverlayEffectImageSource";
        private const string SplashScreenOverlayEffectImageHeight_PropertyName = "OverlayEffectImageHeight";
        private const string SplashScreenOverlayEffectImageWidth_PropertyName = "OverlayEffectImageWidth";
        private const string SplashScreenOverlayEffectImageMargin_PropertyName = "OverlayEffectImageMargin";

        private const string SplashScreenZIndexEffect_PropertyName = "ZIndexEffect";

        private const string SplashScreenServerDBMargin_PropertyName = "SplashScreenServerDBMargin";
        private const string SplashScreenServerText_PropertyName = "SplashScreenServerText";
        private const string SplashScreenDatabaseText_PropertyName = "SplashScreenDatabaseText";
        private const string ServerPanelVisible_PropertyName = "ServerPanelVisible";
        /// <summary>
        /// The string is ServerPanelVisibleJustDB to match the property, while the constant and
        /// backing field put the words in the order JustDBVisible.
        /// </summary>
        private const string ServerPanelJustDBVisible_PropertyName = "ServerPanelVisibleJustDB";

        /// <summary>
        /// Thickness is a struct, so these margins are all-zero on every edge until a value is
        /// assigned.
        /// </summary>
        private Thickness _splashScreenTextMargin;
        private Thickness _splashScreenExeNameMargin;
        private Thickness _splashScreenServerDBMargin;

        private Thickness _overlayImageMargin;

        private Thickness _overlayEffectImageMargin;

        /// <summary>
        /// Overlay and effect sizes are 0.0 until set; the setters store whatever value they get
        /// without a range check.
        /// </summary>
        private double _overlayImageHeight;
        private double _overlayImageWidth;

        private double _overlayEffectImageHeight;
        private double _overlayEffectImageWidth;

        /// <summary>
        /// Starts at 0 until a caller sets a z-order for the effect layer.
        /// </summary>
        private int _zIndexEffect;

        /// <summary>
        /// Both text brushes default to Brushes.Black, so text has a color even if no brush is ever
        /// assigned.
        /// </summary>
        private Brush _splashScreenTextForegorund= Brushes.Black;
        private Brush _splashScreenExeNameForegorund = Brushes.Black;

        /// <summary>
        /// Collapsed elements take no layout space, so the server panels and the close element stay
        /// out of the layout until set to Visible.
        /// </summary>
        private Visibility _serverPanelVisible= Visibility.Collapsed;
        private Visibility _serverPanelJustDBVisible = Visibility.Collapsed;
        private Visibility _closeVisibility= Visibility.Collapsed;

        /// <summary>
        /// Stays null until a command is assigned through CloseCommand.
        /// </summary>
        private DelegateCommand<object> _closeCommand;

        public string SplashScreenText
        {
            set
            {
                // The field is stored before the notification is raised, so any listener that
                // reads the getter in response already sees the new text.
                _splashScreenText=value;
                OnPropertyChanged(SplashScreenText_PropertyName);
            }
            get
            {
                return _splashScreenText;
            }
        }
 
        public string SplashScreenExeName
        {
            set
            {
                _splashScreenExeName = value;
                OnPropertyChanged(SplashScreenExeName_PropertyName);
            }
            get
            {
                return _splashScreenExeName;
            }
        }

        public string SplashScreenServerText
        {
            set
            {
                _splashScreenServerText= value;
                OnPropertyChanged(SplashScreenServerText_PropertyName);
            }
            get
            {
                return _splashScreenServerText;
            }
        }

        public string SplashScreenDatabaseText
        {
            set
            {
                _splashScreenDatabaseText = value;
                OnPropertyChanged(SplashScreenDatabaseText_PropertyName);
            }
            get
            {
                return _splashScreenDatabaseText;
            }
        }

        public string MainImageSource
        {
            set
            {
                _mainImageSource = value;
                // Raises the notification under the name MainImageSource via the constant called
                // SplashScreenImageSource_PropertyName.
                OnPropertyChanged(SplashScreenImageSource_PropertyName);
            }

            get
            {
                return _mainImageSource;
            }
        }

        public string OverlayImageSource
        {
            set
            {
                // Stored as a string; turning it into an image is left to whatever consumes the
                // binding.
                _overlayImageSource = value;
                OnPropertyChanged(SplashScreenOverlayImageSource_PropertyName);
            }
            get
            {
                return _overlayImageSource;
            }
        }

        public string OverlayEffectImageSource
        {
            set
            {
                _overlayEffectImageSource = value;
                OnPropertyChanged(SplashScreenOverlayEffectImageSource_PropertyName);
            }

            get
            {
                return _overlayEffectImageSource;
            }
        }

        /// <summary>
        /// Because Thickness is a struct, one edge cannot be changed in place through this
        /// property; a whole new Thickness has to be assigned, and that assignment is what raises
        /// the notification.
        /// </summary>
        public Thickness SplashScreenTextMargin
        {
            set
            {
                _splashScreenTextMargin = value;
                OnPropertyChanged(SplashScreenTextMargin_PropertyName);
            }
            get
            {
                return _splashScreenTextMargin;
            }
        }
 
        public Thickness SplashScreenExeNameMargin
        {
            set
            {
                _splashScreenExeNameMargin = value;
                OnPropertyChanged(SplashScreenExeNameMargin_PropertyName);
            }
            get
            {
                return _splashScreenExeNameMargin;
            }
        }

        public Thickness SplashScreenServerDBMargin
        {
            set
            {
                _splashScreenServerDBMargin= value;
                OnPropertyChanged(SplashScreenServerDBMargin_PropertyName);
            }
            get
            {
                return _splashScreenServerDBMargin;
            }
        }

        public Thickness OverlayImageMargin
        {
            set
            {
                _overlayImageMargin = value;
                OnPropertyChanged(SplashScreenOverlayImageMargin_PropertyName);
            }
            get
            {
                return _overlayImageMargin;
            }
        }

        public Thickness OverlayEffectImageMargin
        {
            set
            {
                _overlayEffectImageMargin = value;
                OnPropertyChanged(SplashScreenOverlayEffectImageMargin_PropertyName);
            }
            get
            {
                return _overlayEffectImageMargin;
            }
        }

        /// <summary>
        /// Height and width are separate properties, so setting both raises two notifications, one
        /// for each name.
        /// </summary>
        public double OverlayImageHeight
        {
            set
            {
                _overlayImageHeight = value;
                OnPropertyChanged(SplashScreenOverlayImageHeight_PropertyName);
            }
            get
            {
                return _overlayImageHeight;
            }
        }

        public double OverlayImageWidth
        {
            set
            {
                _overlayImageWidth = value;
                OnPropertyChanged(SplashScreenOverlayImageWidth_PropertyName);
            }
            get
            {
                return _overlayImageWidth;
            }
        }

        public double OverlayEffectImageHeight
        {
            set
            {
                _overlayEffectImageHeight = value;
                OnPropertyChanged(SplashScreenOverlayEffectImageHeight_PropertyName);
            }
            get
            {
                return _overlayEffectImageHeight;
            }
        }

        public double OverlayEffectImageWidth
        {
            set
            {
                _overlayEffectImageWidth = value;
                OnPropertyChanged(SplashScreenOverlayEffectImageWidth_PropertyName);
            }
            get
            {
                return _overlayEffectImageWidth;
            }
        }

        /// <summary>
        /// The brush reference is stored as given; assigning null is not blocked here.
        /// </summary>
        public Brush SplashScreenTextForegorund
        {
            set
            {
                _splashScreenTextForegorund= value;
                OnPropertyChanged(SplashScreenTextForegorund_PropertyName);
            }
            get
            {
                return _splashScreenTextForegorund;
            }
        }

        public Brush SplashScreenExeNameForegorund
        {
            set
            {
                _splashScreenExeNameForegorund = value;
                OnPropertyChanged(SplashScreenExeNameForegorund_PropertyName);
            }
            get
            {
                return _splashScreenExeNameForegorund;
            }
        }

        /// <summary>
        /// Notifies under the name ZIndexEffect; the value is stored as given, with no limit on
        /// range or sign.
        /// </summary>
        public int ZIndexEffect
        {
            set
            {
                _zIndexEffect= value;
                OnPropertyChanged(SplashScreenZIndexEffect_PropertyName);
            }
            get
            {
                return _zIndexEffect;
            }
        }

        /// <summary>
        /// ServerPanelVisible and ServerPanelVisibleJustDB are independent; nothing here stops both
        /// from being Visible at once, so the caller decides which panel shows.
        /// </summary>
        public Visibility ServerPanelVisible
        {
            set
            {
                _serverPanelVisible = value;
                OnPropertyChanged(ServerPanelVisible_PropertyName);
            }
            get
            {
                return _serverPanelVisible;
            }
        }

        public Visibility ServerPanelVisibleJustDB
        {
            set
            {
                _serverPanelJustDBVisible = value;
                OnPropertyChanged(ServerPanelJustDBVisible_PropertyName);
            }
            get
            {
                return _serverPanelJustDBVisible;
            }
        }

        public Visibility CloseVisibility
        {
            set
            {
                _closeVisibility = value;
                // Uses a literal name instead of a constant; it must still match the property name
                // exactly for bindings to refresh.
                OnPropertyChanged("CloseVisibility");
            }
            get
            {
                return _closeVisibility;
            }
        }

        /// <summary>
        /// The whole command is replaced on set and the change is announced, so a view that bound
        /// before the command existed picks it up once it is assigned.
        /// </summary>
        public DelegateCommand<object> CloseCommand
        {
            set
            {
                _closeCommand= value;
                OnPropertyChanged("CloseCommand");
            }
            get
            {
                return _closeCommand;
            }
        }
    }
}
