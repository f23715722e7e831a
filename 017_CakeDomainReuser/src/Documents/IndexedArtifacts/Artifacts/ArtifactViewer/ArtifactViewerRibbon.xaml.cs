/*
 * Builds a WPF ribbon of image buttons that switch which artifact-related user control is shown,
 * and caches some of those controls per button so later clicks reuse them. Init receives the
 * host's controls and data store, rewires the term-model change event and rebuilds the buttons.
 * Init then picks the first view to show. Each button's command calls a click method here. That
 * method hands a control to the nested view model's ChangeUserControl, which sets CurrentControl,
 * raises its change notification and can store the control in StackControls keyed by the button.
 * Init must run before any button is used, because button building and the thesaurus views read
 * the stored data store and viewer view model. Dispose tears all of this down, after which the
 * ribbon cannot be reused.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Content;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using Privara.Windows.Controls;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    public partial class ArtifactViewerRibbon : System.Windows.Controls.UserControl, IDisposable
    {

        private DataStore _dataStore = null;
        private ArtifactViewerViewModel _viewModel = null;
        private SemanticItem _selectedSemanticItem_OtherView = null;
        private SyntaxAnalysisViewer _syntaxAnalysisUC = null;
        private FormalRepresentation _formalRepresentationUC = null;
        private TermModelContainer _termModelUC = null;
        private ImageUserControl _imageUC = null;
        private ContentContainer _contentUC = null;

        /// <summary>
        /// Label given to the other-views button when it is built; picking a menu entry later
        /// changes the button's LabelText, not this field.
        /// </summary>
        private string selectedView = RibbonMenuResources.ConceptualModelTBOtherThesaurusViewpoints;

        public ArtifactViewerRibbon()
        {
            ViewModel = new ArtifactViewerRibbonViewModel();

            InitializeComponent();

            // The view model becomes the binding source for the markup, so the button collection
            // and commands it exposes are what the ribbon displays.
            DataContext = ViewModel;
        }





        /// <summary>
        /// Any of the passed controls may be null. Formal representation and syntax analysis
        /// buttons are always added but disabled when their control is null. Organizational, PBS
        /// and other-views buttons are always added. Models, snapshot and content buttons are added
        /// only for non-null controls. The method returns true on every path.
        /// </summary>
        public bool Init(DataStore dataStore, ArtifactViewerViewModel viewModel, SyntaxAnalysisViewer syntaxAnalysisUC, FormalRepresentation formalRepresentationUC
            , TermModelContainer termModelUC, ImageUserControl imageUC, ContentContainer contentUC)
        {
            bool toReturn = true;
            _dataStore = dataStore;
            _viewModel = viewModel;
            _syntaxAnalysisUC = syntaxAnalysisUC;
            _formalRepresentationUC = formalRepresentationUC;
            _contentUC = contentUC;
            // Detach from the previous term-model control before replacing it, so a repeated Init
            // neither keeps the old control calling into this ribbon nor subscribes the handler
            // twice.
            if (_termModelUC != null)
            {
                _termModelUC.ArtifactChanged -= _termModelUC_ArtifactChanged;
            }
            _termModelUC = termModelUC;
            if (_termModelUC != null)
            {
                _termModelUC.ArtifactChanged += _termModelUC_ArtifactChanged;
            }
            _imageUC = imageUC;

            // Clearing first keeps a repeated Init from appending a second set of buttons.
            ViewModel.CommandButtons.Clear();
            // Example: with only syntax analysis and image controls passed, the ribbon gets formal
            // representation (disabled), syntax analysis, organizational, PBS, other views and
            // snapshot, with no models or content button.
            BuildButtonsRibbon((_formalRepresentationUC != null), (_syntaxAnalysisUC != null), true, true, true, (termModelUC != null), (imageUC != null), (_contentUC != null));

            // This runs after BuildButtonsRibbon, so it replaces the organizational thesaurus that
            // BuildButtonsRibbon may have opened. That thesaurus stays cached under its button. A
            // null button means these controls are shown without being stored in StackControls.
            if (_formalRepresentationUC != null)
            {
                ViewModel.ChangeUserControl<FormalRepresentation>(null, _formalRepresentationUC);
            }
            else if (_syntaxAnalysisUC != null)
            {
                ViewModel.ChangeUserControl<SyntaxAnalysisViewer>(null, _syntaxAnalysisUC);
            }
            return toReturn;
        }

        /// <summary>
        /// When the term-model control reports a changed artifact, a new formal representation
        /// control is built from the old one's init parameters. The modified artifact is passed as
        /// the third argument, and a relationships list freshly loaded from that artifact is passed
        /// as well. Nothing happens when no formal representation control was supplied.
        /// </summary>
        void _termModelUC_ArtifactChanged(Engine.Artifact _artifactModified, EventArgs e)
        {
            if (_formalRepresentationUC != null)
            {
                DataStore _IndexedGlossary;
                Artifact _selectedArtifact;
                Artifact _winICDArtifact;
                ObservableCollection<RSHPKEComposite> _gensAndSymsList;
                bool _isReadOnlyMode;
                _formalRepresentationUC.formalRepresentationModelView.GetInitParameters(out _IndexedGlossary, out _selectedArtifact, out _winICDArtifact, out _gensAndSymsList, out _isReadOnlyMode);

                // Overwrites the list returned by GetInitParameters, so the new control sees
                // relationships of the modified artifact.
                _gensAndSymsList = ArtifactViewerUserControl.LoadRelationshipsTreeListView(_artifactModified, true);

                // Only the field is replaced; CurrentControl is not updated here, so the new
                // instance is shown the next time FormalRepresentationClicked runs.
                _formalRepresentationUC = null;
                _formalRepresentationUC = new FormalRepresentation();
                _formalRepresentationUC.formalRepresentationModelView.Init(_IndexedGlossary, _selectedArtifact, _artifactModified, _gensAndSymsList, _isReadOnlyMode);
            }
        }

        /// <summary>
        /// Closes the hosting window only when this ribbon sits directly in a Grid whose parent is
        /// the window. Another layout makes the Window cast throw, and that exception is caught and
        /// logged.
        /// </summary>
        public void closeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DependencyObject parent = this.Parent;
                if (parent != null && parent is Grid)
                {
                    Grid grid = (Grid)parent;
                    Window myWindow = (Window)grid.Parent;
                    if (myWindow != null)
                    {
                        if (myWindow != null)
                        {
                            myWindow.Close();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogV15.GetInstance().WriteException(exc);
            }
        }

        /// <summary>
        /// Turns the vertical mouse wheel into horizontal scrolling of the button strip: positive
        /// delta (wheel away from the user) moves one line left, anything else one line right.
        /// </summary>
        private void ArtifactViewerRibbonSV_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            if (e.Delta > 0)
                scrollViewer.LineLeft();
            else
                scrollViewer.LineRight();
            // Marking the preview event handled stops the normal wheel event, so the strip does
            // not also scroll vertically.
            e.Handled = true;
        }

        /// <summary>
        /// Expects both the term-model and content controls to have been passed to Init; only those
        /// two are toggled, the other views stay enabled.
        /// </summary>
        public void SetReadOnlyModeOnControls(bool isReadOnly)
        {
            _termModelUC.IsEnabled = !isReadOnly;
            _contentUC.IsEnabled = !isReadOnly;
        }

        /// <summary>
        /// Builds the buttons for de ribbon menu GUI component.
        /// </summary>
        /// <param name="FormalRepresentation">if set to <c>true</c> [formal representation].</param>
        /// <param name="SyntaxAnalysis">if set to <c>true</c> [syntax analysis statement].</param>
        /// <param name="Organizational">if set to <c>true</c> [organizational thesaurus].</param>
        /// <param name="PBS">if set to <c>true</c> [pbs thesaurus].</param>
        /// <param name="Models">if set to <c>true</c> [models].</param>
        /// <param name="SnapShot">if set to <c>true</c> [snapshot].</param>
        /// <param name="Content">if set to <c>true</c> [content].</param>
        private void BuildButtonsRibbon(bool FormalRepresentation, bool SyntaxAnalysis, bool Organizational, bool PBS, bool OtherViews, bool Models, bool SnapShot, bool Content)
        {
            // Shared width for every button built below.
            double _buttonWidth = 35;

            #region Button formal representation command

            ViewModel.FormalRepresentationCommand = new DelegateCommand<ButtonImage>((o) =>
            {
                this.FormalRepresentationClicked(o);
            });

            ImageSource _formalRepresentationImageSource = Cake.Utilities.My.Resources.Resources.FormalRepresentation.ConvertIconToImageSource();

            ButtonImage _cmdFormalRepresentation = new ButtonImage
            {
                ButtonWidth = _buttonWidth,
                LabelText = "Formal Representation",
                ButtonImageSource = _formalRepresentationImageSource,
                ButtonCommand = ViewModel.FormalRepresentationCommand,
                NormalButton = Visibility.Visible,
                ContextButton = Visibility.Collapsed,
                ButtonIsEnabled = FormalRepresentation
            };
            // Each button is its own command parameter, so the click method receives the
            // ButtonImage that is then used as its key in StackControls.
            _cmdFormalRepresentation.ButtonParameter = _cmdFormalRepresentation;
            ViewModel.CommandButtons.Add(_cmdFormalRepresentation);
            #endregion

            #region Button Syntax Analysis command

            ViewModel.SyntaxAnalysisCommand = new DelegateCommand<ButtonImage>((o) =>
            {
                this.SyntaxAnalysisClicked(o);
            });

            ImageSource _syntaxAnalysisImageSource = Cake.Utilities.My.Resources.Resources.SyntaxAnalysis.ConvertIconToImageSource();

            ButtonImage _cmdsyntaxAnalysis = new ButtonImage
            {
                ButtonWidth = _buttonWidth,
                LabelText = "Syntax Analysis",
                ButtonImageSource = _syntaxAnalysisImageSource,
                ButtonCommand = ViewModel.SyntaxAnalysisCommand,
                NormalButton = Visibility.Visible,
                ContextButton = Visibility.Collapsed,
                ButtonIsEnabled = SyntaxAnalysis
            };
            _cmdsyntaxAnalysis.ButtonParameter = _cmdsyntaxAnalysis;
            ViewModel.CommandButtons.Add(_cmdsyntaxAnalysis);

            #endregion

            #region Organizational Button command

            ButtonImage _cmdOrganizational = null;
            if (Organizational)
            {
                ViewModel.OrganizationalCommand = new DelegateCommand<ButtonImage>((o) =>
                {
                    this.OrganizationalClicked(o);
                });

                // The image variable is reused for every later button; it holds whichever icon is
                // being assigned at that point.
                _syntaxAnalysisImageSource = Cake.DomainReuser.Properties.Resources.ThesaurusBlue.ConvertIconToImageSource();

                _cmdOrganizational = new ButtonImage
                {
                    ButtonWidth = _buttonWidth,
                    LabelText = _dataStore.Engine.Semantics_GeneralizationSpecialization.NameFormat,
                    ButtonImageSource = _syntaxAnalysisImageSource,
                    ButtonCommand = ViewModel.OrganizationalCommand,
                    NormalButton = Visibility.Visible,
                    ContextButton = Visibility.Collapsed
                };
                _cmdOrganizational.ButtonParameter = _cmdOrganizational;
                ViewModel.CommandButtons.Add(_cmdOrganizational);
            }

            #endregion

            #region PSP Button command

            if (PBS)
            {
                ViewModel.PBSCommand = new DelegateCommand<ButtonImage>((o) =>
                {
                    this.PBSClicked(o);
                });

                _syntaxAnalysisImageSource = Cake.DomainReuser.Properties.Resources.ThesaurusRed.ConvertIconToImageSource();

                var _cmdPBS = new ButtonImage
                {
                    ButtonWidth = _buttonWidth,
                    LabelText = _dataStore.Engine.Semantics_Composition.NameFormat,
                    ButtonImageSource = _syntaxAnalysisImageSource,
                    ButtonCommand = ViewModel.PBSCommand,
                    NormalButton = Visibility.Visible,
                    ContextButton = Visibility.Collapsed
                };
                _cmdPBS.ButtonParameter = _cmdPBS;
                ViewModel.CommandButtons.Add(_cmdPBS);
            }

            #endregion

            #region Other Views Button command

            if (OtherViews)
            {
                ViewModel.OtherViewsCommand = new DelegateCommand<ButtonImage>((o) =>
                {
                    this.OtherViewsClicked(o);
                });

                _syntaxAnalysisImageSource = Cake.DomainReuser.Properties.Resources.ThesaurusGreen.ConvertIconToImageSource();

                // Unlike the others this is a context button: its visible part is the drop-down
                // menu filled below, and its label starts as selectedView.
                ButtonImage _cmdOtherViews = new ButtonImage
                {
                    ButtonWidth = _buttonWidth,
                    LabelText = selectedView,
                    ButtonImageSource = _syntaxAnalysisImageSource,
                    ButtonCommand = ViewModel.OtherViewsCommand,
                    NormalButton = Visibility.Collapsed,
                    ContextButton = Visibility.Visible
                };

                List<MenuItem> _menuItems = new List<MenuItem>();

                ReadOnlyCollection<SemanticItem> _localSemanticsBySymmetry = null;
                // In disconnected mode the menu lists the engine's disconnected semantics filtered
                // to non-symmetrical ones. Otherwise the data store supplies the non-symmetrical
                // semantics.
                if (_viewModel.IsDisconnectedFromEngine)
                {
                    _localSemanticsBySymmetry = new ReadOnlyCollection<SemanticItem>(_dataStore.Engine.DisconnectedSemantics.Values.Where(sem => sem.IsSymmetrical == false).ToList());
                }
                else
                {
                    _localSemanticsBySymmetry = _dataStore.Semantics.GetSemanticsBySymmetry(false, false);
                }

                // With no semantics the button still gets an empty menu list.
                if (_localSemanticsBySymmetry != null && _localSemanticsBySymmetry.Count > 0)
                {
                    // Entries appear sorted by semantic name, and deleted semantics are skipped.
                    var semanticsBySymmetryList = _localSemanticsBySymmetry.OrderBy(s => s.Name);

                    foreach (var localSemantic in semanticsBySymmetryList)
                    {
                        if (localSemantic.State != CAKEElementState.Deleted)
                        {
                            MenuItem _menuItem = new MenuItem();

                            _menuItem.Header = localSemantic.Name.GetFormattedSemantic();

                            _menuItem.ToolTip = localSemantic.Name;
                            _menuItem.Click += new RoutedEventHandler(menuItemWasClicked);

                            // The tag pairs the semantic with its owning button;
                            // SetCurrentAssessmentOption reads both halves back from it.
                            KeyValuePair<object, object> _pair = new KeyValuePair<object, object>(localSemantic, _cmdOtherViews);
                            _menuItem.Tag = _pair;

                            _menuItems.Add(_menuItem);
                        }
                    }
                }
                _cmdOtherViews.ButtonMenuItems = _menuItems;

                _cmdOtherViews.ButtonParameter = _cmdOtherViews;
                ViewModel.CommandButtons.Add(_cmdOtherViews);
            }

            #endregion

            #region Models Button command

            if (Models)
            {
                ViewModel.TermModelCommand = new DelegateCommand<ButtonImage>((o) =>
                {
                    this.TermModelClicked(o);
                });

                _syntaxAnalysisImageSource = Cake.Utilities.My.Resources.Resources.SubArtifactModel.ConvertIconToImageSource();

                var _cmdModelos = new ButtonImage
                {
                    ButtonWidth = _buttonWidth,
                    LabelText = ThesaurusUCResources.ModelsString,
                    ButtonImageSource = _syntaxAnalysisImageSource,
                    ButtonCommand = ViewModel.TermModelCommand,
                    NormalButton = Visibility.Visible,
                    ContextButton = Visibility.Collapsed,
                    AddSeparator = Visibility.Visible
                };
                _cmdModelos.ButtonParameter = _cmdModelos;

                ViewModel.CommandButtons.Add(_cmdModelos);

            }
            #endregion

            #region  SnapShot Button command

            if (SnapShot)
            {
                ViewModel.ImageTermCommand = new DelegateCommand<ButtonImage>((o) =>
                {
                    this.TermImageClicked(o);
                });

                _syntaxAnalysisImageSource = Cake.Utilities.My.Resources.Resources.picture_3_48.ConvertIconToImageSource();

                var _cmdDiagram = new ButtonImage
                {
                    ButtonWidth = _buttonWidth,
                    LabelText = ThesaurusUCResources.ImagesString,
                    ButtonImageSource = _syntaxAnalysisImageSource,
                    ButtonCommand = ViewModel.ImageTermCommand,
                    NormalButton = Visibility.Visible,
                    ContextButton = Visibility.Collapsed
                };

                _cmdDiagram.ButtonParameter = _cmdDiagram;
                ViewModel.CommandButtons.Add(_cmdDiagram);
            }
            #endregion

            #region  Content Button command
            if (Content)
            {
                ViewModel.ContentTermCommand = new DelegateCommand<ButtonImage>((o) =>
                {
                    this.TermContentClicked(o);
                });

                _syntaxAnalysisImageSource = Cake.Utilities.My.Resources.Resources.ArtifactContent.ConvertIconToImageSource();

                var _cmdContent = new ButtonImage
                {
                    ButtonWidth = _buttonWidth,
                    LabelText = ThesaurusUCResources.TermContentString,
                    ButtonImageSource = _syntaxAnalysisImageSource,
                    ButtonCommand = ViewModel.ContentTermCommand,
                    NormalButton = Visibility.Visible,
                    ContextButton = Visibility.Collapsed
                };
                _cmdContent.ButtonParameter = _cmdContent;
                ViewModel.CommandButtons.Add(_cmdContent);
            }
            #endregion

            // When nothing is displayed yet, the generalization thesaurus is opened and cached as
            // the default view.
            if (MyContentControl.Content == null)
            {
                if (_cmdOrganizational != null)
                {
                    OrganizationalClicked(_cmdOrganizational);
                }
            }
        }

        /// <summary>
        /// The menu item is cast from the sender, and items without a tag are ignored.
        /// </summary>
        void menuItemWasClicked(object sender, RoutedEventArgs e)
        {
            MenuItem _menuItem = (MenuItem)sender;
            if (_menuItem != null && _menuItem.Tag != null)
            {
                SetCurrentAssessmentOption(_menuItem);
            }
        }

        /// <summary>
        /// Acts only when the tag holds exactly a SemanticItem and a ButtonImage; GetType
        /// comparisons reject subclasses. It removes the check mark from every item of the button's
        /// menu, copies the chosen header into the button label, and marks the chosen item. It then
        /// remembers the semantic for later plain clicks on the button.
        /// </summary>
        void SetCurrentAssessmentOption(MenuItem menuItem)
        {
            KeyValuePair<object, object> _pair = (KeyValuePair<object, object>)menuItem.Tag;
            if (_pair.Key != null && _pair.Key.GetType() == typeof(SemanticItem) && _pair.Value != null && _pair.Value.GetType() == typeof(ButtonImage))
            {
                ButtonImage _menuButton = (ButtonImage)_pair.Value;
                SemanticItem _semanticItem = (SemanticItem)_pair.Key;
                foreach (MenuItem _mItem in _menuButton.ButtonMenuItems)
                {
                    _mItem.Icon = null;
                }
                _menuButton.LabelText = menuItem.Header.ToString();
                menuItem.Icon = new Image { Source = Cake.Utilities.My.Resources.Resources.checkMark.ConvertIconToImageSource() };
                _selectedSemanticItem_OtherView = _semanticItem;
                // With loadFromStack left false a new thesaurus is always built and replaces any
                // cached one. Example: choosing semantic A and then B leaves B's thesaurus cached
                // under the button.
                ChangeOthersViewControl(_menuButton, _semanticItem);
            }

        }

        /// <summary>
        /// Forms the representation clicked.
        /// </summary>
        /// <param name="button">The button.</param>
        public void FormalRepresentationClicked(ButtonImage button)
        {
            // Shown without caching, because the control is held in a field.
            if (_formalRepresentationUC != null)
            {
                ViewModel.ChangeUserControl<FormalRepresentation>(button, _formalRepresentationUC);
            }
        }

        /// <summary>
        /// Syntaxes the analysis clicked.
        /// </summary>
        /// <param name="button">The button.</param>
        public void SyntaxAnalysisClicked(ButtonImage button)
        {
            if (_syntaxAnalysisUC != null)
            {
                ViewModel.ChangeUserControl<SyntaxAnalysisViewer>(button, _syntaxAnalysisUC);
            }
        }

        /// <summary>
        /// Terms the model clicked.
        /// </summary>
        /// <param name="button">The button.</param>
        private void TermModelClicked(ButtonImage button)
        {
            if (_termModelUC != null)
            {
                // Term model, image and content controls are shown without caching; each stays
                // held in its field.
                ViewModel.ChangeUserControl<SyntaxAnalysisViewer>(button, _termModelUC);
            }
        }

        /// <summary>
        /// Terms the image clicked.
        /// </summary>
        /// <param name="button">The button.</param>
        private void TermImageClicked(ButtonImage button)
        {
            if (_imageUC != null)
            {
                ViewModel.ChangeUserControl<SyntaxAnalysisViewer>(button, _imageUC);
            }
        }

        /// <summary>
        /// Terms the content clicked.
        /// </summary>
        /// <param name="button">The button.</param>
        private void TermContentClicked(ButtonImage button)
        {
            if (_contentUC != null)
            {
                ViewModel.ChangeUserControl<SyntaxAnalysisViewer>(button, _contentUC);
            }
        }

        internal void SetSelectedRootNodeAndExpand()
        {
            if (_formalRepresentationUC != null)
            {
                _formalRepresentationUC.formalRepresentationModelView.SetSelectedRootNodeAndExpand();
            }
        }

        /// <summary>
        /// Organizationals the clicked.
        /// </summary>
        /// <param name="button">The button.</param>
        public void OrganizationalClicked(ButtonImage button)
        {
            // Reuses the thesaurus cached under this button when there is one. Otherwise it builds
            // one for the generalization/specialization semantic and caches it, so switching away
            // and back keeps the same instance.
            var localThesaurus = ViewModel.GetWpfUserControlFromStack<ThesaurusUC>(button);

            if (localThesaurus == null)
            {
                localThesaurus = new ThesaurusUC();
                localThesaurus.Init(_dataStore, _dataStore.Engine.Semantics_GeneralizationSpecialization, true, true);
                ViewModel.ChangeUserControl<ThesaurusUC>(button, localThesaurus, true);

            }
            else
            {
                ViewModel.ChangeUserControl<ThesaurusUC>(button, localThesaurus);
            }
        }

        /// <summary>
        /// PBS clicked.
        /// </summary>
        /// <param name="button">The button.</param>
        public void PBSClicked(ButtonImage button)
        {
            // Same cache-or-create rule as OrganizationalClicked, using the composition semantic.
            var localThesaurus = ViewModel.GetWpfUserControlFromStack<ThesaurusUC>(button);
            if (localThesaurus == null)
            {
                localThesaurus = new ThesaurusUC();
                localThesaurus.Init(_dataStore, _dataStore.Engine.Semantics_Composition, true, true);
                ViewModel.ChangeUserControl<ThesaurusUC>(button, localThesaurus, true);

            }
            else
            {
                ViewModel.ChangeUserControl<ThesaurusUC>(button, localThesaurus);
            }
        }

        /// <summary>
        /// Does nothing until a semantic has been picked from the button's menu. After that it
        /// reuses the thesaurus cached for the button.
        /// </summary>
        public void OtherViewsClicked(ButtonImage button)
        {
            if (_selectedSemanticItem_OtherView != null)
            {
                ChangeOthersViewControl(button, _selectedSemanticItem_OtherView, true);
            }
        }

        // Get all visual children of a parent
        public List<Control> AllChildren(DependencyObject parent)
        {
            // Walks the visual tree depth-first and returns every Control below the parent, nested
            // ones included. The parent itself is not in the list, and intermediate elements that
            // are not Controls are searched but not returned.
            var _list = new List<Control>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject _child = VisualTreeHelper.GetChild(parent, i);
                if (_child is Control)
                {
                    _list.Add(_child as Control);
                }
                _list.AddRange(AllChildren(_child));
            }
            return _list;
        }

        /// <summary>
        /// With loadFromStack true it follows the cache-or-create rule. With false it always builds
        /// a fresh thesaurus and overwrites the button's cache entry.
        /// </summary>
        public void ChangeOthersViewControl(ButtonImage button, SemanticItem semanticItem, bool loadFromStack = false)
        {
            if (loadFromStack)
            {
                var localThesaurus = ViewModel.GetWpfUserControlFromStack<ThesaurusUC>(button);
                if (localThesaurus == null)
                {
                    localThesaurus = new ThesaurusUC();
                    localThesaurus.Init(_dataStore, semanticItem, true, true);
                    ViewModel.ChangeUserControl<ThesaurusUC>(button, localThesaurus, true);
                }
                else
                {
                    ViewModel.ChangeUserControl<ThesaurusUC>(button, localThesaurus);
                }
            }
            else
            {
                var localThesaurus = new ThesaurusUC();
                localThesaurus.Init(_dataStore, semanticItem, true, true);
                ViewModel.ChangeUserControl<ThesaurusUC>(button, localThesaurus, true);
            }
        }


        public void Dispose()
        {
            // Unsubscribe before disposing so the term-model control keeps no reference to this
            // ribbon.
            if (_termModelUC != null)
            {
                _termModelUC.ArtifactChanged -= _termModelUC_ArtifactChanged;
            }

            _termModelUC?.Dispose();
            _termModelUC = null;

            _formalRepresentationUC?.Dispose();
            _formalRepresentationUC = null;

            _syntaxAnalysisUC?.Dispose();
            _syntaxAnalysisUC = null;

            // Image and content controls are only released, not disposed here.
            _imageUC = null;
            _contentUC = null;
            // Commands, parameters, menu tags and click handlers are cleared so buttons and menu
            // items stop referencing this ribbon and its semantics.
            if (ViewModel?.CommandButtons != null)
            {
                foreach (var localSemantic in ViewModel.CommandButtons)
                {
                    if (localSemantic != null)
                    {
                        localSemantic.ButtonParameter = null;
                        localSemantic.ButtonCommand = null;
                        if (localSemantic.ButtonMenuItems != null)
                        {
                            foreach (var menuItem in localSemantic.ButtonMenuItems)
                            {
                                if (menuItem != null)
                                {
                                    menuItem.Header = null;
                                    menuItem.ToolTip = null;
                                    menuItem.Tag = null;
                                    menuItem.Click -= menuItemWasClicked;
                                    menuItem.Command = null;
                                }
                            }
                            localSemantic?.ButtonMenuItems?.Clear();
                        }
                    }
                }
            }

            selectedView = null;
            _dataStore = null;
            _viewModel = null;
            _selectedSemanticItem_OtherView = null;
            if (ViewModel?.StackControls != null)
            {
                // Cache keys are the same ButtonImage objects as the command buttons. The cached
                // controls, mostly thesaurus views, are disposed when they implement IDisposable.
                foreach (var dictElement in ViewModel.StackControls)
                {
                    (dictElement.Key as IDisposable)?.Dispose();
                    if (dictElement.Key != null)
                    {
                        dictElement.Key.ButtonParameter = null;
                        dictElement.Key.ButtonCommand = null;

                        if (dictElement.Key.ButtonMenuItems != null)
                        {
                            foreach (var menuItem in dictElement.Key.ButtonMenuItems)
                            {
                                if (menuItem != null)
                                {
                                    menuItem.Header = null;
                                    menuItem.ToolTip = null;
                                    menuItem.Tag = null;
                                    menuItem.Click -= menuItemWasClicked;
                                    menuItem.Command = null;
                                }
                            }

                            dictElement.Key.ButtonMenuItems?.Clear();
                        }
                    }
                    (dictElement.Value as IDisposable)?.Dispose();
                }
                    
            }
            // Removes the displayed control from the visual tree before the view model state is
            // dropped.
            MyContentControl.Content = null;
            ViewModel.StackControls?.Clear();
            ViewModel.StackControls = null;
            ViewModel.CommandButtons?.Clear();
            ViewModel.CommandButtons = null;
            ViewModel.ContentTermCommand = null;
            ViewModel.CurrentControl = null;
            ViewModel.FormalRepresentationCommand = null;
            ViewModel.ImageTermCommand= null;
            ViewModel.OrganizationalCommand = null;
            ViewModel.OtherViewsCommand = null;
            ViewModel.PBSCommand = null;
            ViewModel.StackControls = null;
            ViewModel.SyntaxAnalysisCommand = null;
            ViewModel.TermModelCommand = null;
            // From here on Init and every click method would reach a null ViewModel, so the ribbon
            // must not be used or disposed again.
            ViewModel = null;
        }
    }

    /// <summary>
    /// Holds the ribbon's buttons, their commands, the control currently shown, and a per-button
    /// cache of controls. CommandButtons exists from construction. StackControls is created lazily
    /// by ChangeUserControl and can be set to null by Dispose.
    /// </summary>
    internal class ArtifactViewerRibbonViewModel : ViewModelBase
    {
        public ArtifactViewerRibbonViewModel()
        {
            CommandButtons = new ObservableCollection<ButtonImage>();
        }

        public ObservableCollection<ButtonImage> CommandButtons { get; set; }

        /// <summary>
        /// Plain auto-property with no notification of its own; ChangeUserControl raises the change
        /// event after setting it.
        /// </summary>
        public UserControl CurrentControl { get; set; }

        /// <summary>
        /// One cached control per button, replaced whenever a control for that button is added with
        /// addToStack set.
        /// </summary>
        public Dictionary<ButtonImage, UserControl> StackControls { get; set; }

        public ICommand FormalRepresentationCommand { get; set; }

        public ICommand SyntaxAnalysisCommand { get; set; }

        public ICommand TermModelCommand { get; set; }

        public ICommand ImageTermCommand { get; set; }

        public ICommand ContentTermCommand { get; set; }

        public ICommand OrganizationalCommand { get; set; }

        public ICommand PBSCommand { get; set; }

        public ICommand OtherViewsCommand { get; set; }

        /// <summary>
        /// The type argument only constrains the call and does not change which control is shown. A
        /// null control leaves CurrentControl unchanged and raises no notification.
        /// </summary>
        public void ChangeUserControl<T>(ButtonImage bImage, UserControl userControlToBeAdded, bool addToStack = false) where T : UserControl
        {
            if (userControlToBeAdded != null)
            {
                if (StackControls == null)
                {
                    StackControls = new Dictionary<ButtonImage, UserControl>();
                }
                CurrentControl = null;
                CurrentControl = userControlToBeAdded;
                // Caching needs both a button and addToStack. Example: a second cached control for
                // the same button removes the first entry and stores the new one, so each button
                // keeps at most one control.
                if (bImage != null && !StackControls.ContainsKey(bImage) && addToStack)
                {
                    StackControls.Add(bImage, userControlToBeAdded);
                }
                else if (bImage != null && StackControls.ContainsKey(bImage) && addToStack)
                {
                    StackControls.Remove(bImage);
                    StackControls.Add(bImage, userControlToBeAdded);
                }
                // A single notification for the final value, so bindings on CurrentControl refresh
                // to the new control.
                OnPropertyChanged("CurrentControl");
            }
        }

        /// <summary>
        /// Returns the control cached for the button only when its runtime type is exactly T. It
        /// returns null when there is no cache yet, no button, no entry, or a different type, and
        /// callers then create and cache a new control.
        /// </summary>
        public T GetWpfUserControlFromStack<T>(ButtonImage button) where T : UserControl
        {
            T _returnedControl = null;
            UserControl _control = null;

            if (StackControls != null && button != null && StackControls.TryGetValue(button, out _control))
            {
                if (_control.GetType() == typeof(T))
                {
                    _returnedControl = (T)_control;
                }
            }
            return _returnedControl;
        }
    }
}
