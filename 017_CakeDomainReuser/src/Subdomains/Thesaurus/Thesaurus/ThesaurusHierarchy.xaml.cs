/*
 * Shows a thesaurus hierarchy as a WPF user control whose code-behind exposes bindable state and
 * passes tree-item expansion and term check-box clicks on to whoever assigns the public delegate
 * fields. Each settable property stores its value and raises PropertyChanged through NotifyChange
 * so the XAML bindings refresh, while IsZaldatix is worked out from Program.Zaldatix on each read.
 * The constructor loads the XAML, then adds term templates, and then changes two process-wide WPF
 * settings for mouse-wheel routing and binding tracing.
 */
using Cake.DomainReuser.BLL;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus {
    /// <summary>
    /// Interação lógica para ThesaurusHierarchy.xam
    /// </summary>
    public partial class ThesaurusHierarchy : UserControl, INotifyPropertyChanged, IDisposable {
        #region Event Delegates
        /// <summary>
        /// These are plain delegate fields, not events, so assigning one replaces any earlier
        /// handler while += combines them; they stay null until a consumer sets them.
        /// </summary>
        public RoutedEventHandler TreeViewItemExpanded;
        public RoutedEventHandler TermCheckBox;
        #endregion

        #region Handlers

        /// <summary>
        /// Relays the expansion event raised from the XAML with the original sender and args; when
        /// no delegate is assigned, the event is dropped.
        /// </summary>
        private void ThesaurusHierarchyWPF_Expanded(object sender, RoutedEventArgs e) {
            if (TreeViewItemExpanded != null) {
                TreeViewItemExpanded(sender, e);
            }
        }

        /// <summary>
        /// Same relay pattern as the expansion handler, for term check-box clicks.
        /// </summary>
        private void TermCheckBox_Click(object sender, RoutedEventArgs e) {
            if (TermCheckBox != null) {
                TermCheckBox(sender, e);
            }
        }

        #endregion


        #region Bindings
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name passed must equal the property name exactly, or bindings on that property will
        /// not refresh. The setters below call this even when the new value equals the old one.
        /// </summary>
        private void NotifyChange(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Starts true, like PropagateSelectionToUpperLevels, so bindings see true until a caller
        /// sets false.
        /// </summary>
        private bool _isBlinking = true;
        public bool IsBlinking {
            get {
                return _isBlinking;
            }
            set {
                _isBlinking = value;
                NotifyChange("IsBlinking");
            }
        }


        private bool _propagateSelectionToUpperLevels = true;
        public bool PropagateSelectionToUpperLevels {
            get {
                return _propagateSelectionToUpperLevels;
            }
            set {
                _propagateSelectionToUpperLevels = value;
                NotifyChange("PropagateSelectionToUpperLevels");
            }
        }

        private string _LanguageToTranstale = string.Empty;
        public string LanguageToTranstale {
            get {
                return _LanguageToTranstale;
            }
            set {
                _LanguageToTranstale = value;
                NotifyChange("LanguageToTranstale");
            }
        }
        
        /// <summary>
        /// Visibility fields that are never set start at the enum default, Visibility.Visible.
        /// </summary>
        private Visibility _VisibilityTotal;
        public Visibility VisibilityTotal {
            get {
                return _VisibilityTotal;
            }
            set {
                _VisibilityTotal = value;
                NotifyChange("VisibilityTotal");
            }
        }

        private Visibility _IsReadOnlyTree;
        public Visibility IsReadOnlyTree {
            get {
                return _IsReadOnlyTree;
            }
            set {
                _IsReadOnlyTree = value;
                NotifyChange("IsReadOnlyTree");
            }
        }

        /// <summary>
        /// Read-only and never raises PropertyChanged, so bindings only see the value of
        /// Program.Zaldatix at the time they read it.
        /// </summary>
        public Visibility IsZaldatix {
            get {
                if (Program.Zaldatix) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        private Visibility _VisibilityTerm;
        public Visibility VisibilityTerm {
            get {
                return _VisibilityTerm;
            }
            set {
                _VisibilityTerm = value;
                NotifyChange("VisibilityTerm");
            }
        }

        private Visibility _VisibilityChild;
        public Visibility VisibilityChild {
            get {
                return _VisibilityChild;
            }
            set {
                _VisibilityChild = value;
                NotifyChange("VisibilityChild");
            }
        }

        private string _TranslationTermProblems = string.Empty;
        public string TranslationTermProblems {
            get {
                return _TranslationTermProblems;
            }
            set {
                _TranslationTermProblems = value;
                NotifyChange("TranslationTermProblems");
            }
        }

        #endregion

        public ThesaurusHierarchy() {
            // Runs first so the elements defined in XAML exist before AddTermTemplates is called.
            InitializeComponent();
            AddTermTemplates();
            // Registers a class handler for every TreeView in the application, run even for wheel
            // events already marked handled (last argument true); clearing Handled lets the wheel
            // event keep bubbling to outer elements such as an enclosing scroll viewer.
            EventManager.RegisterClassHandler(typeof(TreeView), MouseWheelEvent, new MouseWheelEventHandler((sender, args) => { args.Handled = false; }), true);
            // This setting is process-wide: binding trace output below Critical level is
            // suppressed for all bindings, not only this control's.
            System.Diagnostics.PresentationTraceSources.DataBindingSource.Switch.Level = System.Diagnostics.SourceLevels.Critical;
        }

        public void Dispose() {

        }
    }
}
