/*
 * Shows, replaces and clears an image snapshot tied either to a thesaurus term (KE) or to an
 * artifact handed in directly. Init stores the data store, the selected KE and the flags, then
 * draws the given artifact's snapshot or runs ChangeTerm to find the artifact the KE refers to.
 * The Add and Edit buttons call LoadImage, which puts the picked file as Base64 text into
 * MyTextBox and previews it. Save then decodes that text and writes the bytes to the detailed
 * artifact, to the existing artifactToDraw, or to a new artifact linked to the KE. The fields
 * below carry state between these steps, so Save must run after LoadImage has filled the text box.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Windows;
using System.Windows.Controls;
using WindowExtension = Cake.Utilities.WindowExtension;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images
{
    /// <summary>
    /// Interaction logic for ImageUserControl.xaml
    /// </summary>
    public partial class ImageUserControl : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF, IThesaurusTermControl
    {
        #region FIELDS

        /// <summary>
        /// Name given to a new artifact when the selected term's normalized name is blank or
        /// whitespace.
        /// </summary>
        private const string DEFAULT_IMAGE = "Default Image";

        /// <summary>
        /// Term currently shown; set by Init and ChangeTerm, and its normalized name becomes the
        /// name of any artifact Save creates.
        /// </summary>
        private KE MyselectedKE;
        /// <summary>
        /// KE that owns, or will own, the drawn artifact; when null, Save falls back to
        /// MyselectedKE.
        /// </summary>
        internal KE originalKEToDrawArtifactContent;
        /// <summary>
        /// Artifact drawn when DetailedArtifact is null; while it is null, Save creates a new one
        /// instead of updating it.
        /// </summary>
        internal Artifact artifactToDraw;
        /// <summary>
        /// Picks the ChangeTerm branch: true looks up the first KE in the SCM for the term's
        /// semantic, false uses the selected KE's own ArtifactAsReference.
        /// </summary>
        private bool addingNewModel;
        /// <summary>
        /// Applied at the end of Init and ChangeTerm, so it overrides any enabling done earlier in
        /// those methods.
        /// </summary>
        private bool _isReadOnly;

        #endregion

        #region PROPERTIES

        private Artifact _detailedArtifact;
        /// <summary>
        /// When set, Init, Save, the button handlers and delete all work straight on this
        /// artifact's snapshot and skip the KE path.
        /// </summary>
        public Artifact DetailedArtifact
        {
            get { return this._detailedArtifact; }
            set { this._detailedArtifact = value; }
        }

        #endregion

        #region CONSTRUCTORS

        public ImageUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Sets the artifact before delegating, so the other overload sees it and takes the
        /// LoadArtifactSnapShot path; the other overload never clears it, so a previously set
        /// artifact stays in effect.
        /// </summary>
        public bool Init(DataStore dataStore, KE selectedKE, bool addingNewModel, bool isXQA, Artifact detailedArtifact, bool isReadOnly = false)
        {
            this._detailedArtifact = detailedArtifact;
            return Init(dataStore, selectedKE, addingNewModel, isXQA, isReadOnly);
        }

        public bool Init(DataStore dataStore, KE selectedKE, bool addingNewModel, bool isXQA, bool isReadOnly = false)
        {
            // Loading runs only if the base Init succeeds; the button handling below runs either
            // way.
            bool returnValue = base.Init(dataStore);

            this._isReadOnly = isReadOnly;

            if (returnValue)
            {
                try
                {
                    this.MyselectedKE = selectedKE;
                    this.addingNewModel = addingNewModel;

                    if (this.DetailedArtifact == null)
                    {
                        ChangeTerm(selectedKE);
                    }
                    else
                    {
                        LoadArtifactSnapShot();
                    }
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    // A failure during loading is logged and reported through the return value
                    // rather than thrown.
                    returnValue = false;
                }
            }

            if (isXQA)
            {
                // it loads the term component with the combox blank, so I do not show any buttons
                this.ButtonAdd.Visibility = System.Windows.Visibility.Hidden;
                this.ButtonEdit.Visibility = System.Windows.Visibility.Hidden;
                this.ButtonDelete.Visibility = System.Windows.Visibility.Hidden;
            }
            else if ((dataStore != null && selectedKE != null) || (dataStore != null && _detailedArtifact != null))
            {
                // Buttons are enabled only with a data store plus a KE or a detailed artifact;
                // otherwise their enabled state is left unchanged.
                this.ButtonAdd.IsEnabled = true;
                this.ButtonEdit.IsEnabled = true;
                this.ButtonDelete.IsEnabled = true;
            }

            if (this._isReadOnly)
            {
                // Inside this branch !_isReadOnly is false, so all three buttons end up disabled
                // whatever was set above.
                this.ButtonAdd.IsEnabled = !_isReadOnly;
                this.ButtonEdit.IsEnabled = !_isReadOnly;
                this.ButtonDelete.IsEnabled = !_isReadOnly;
            }

            return returnValue;
        }

        public bool Save()
        {
            bool returnValue = false;

            Byte[] mydecodedbytestr = null;

            // An empty or whitespace text box leaves the bytes null, so saving then clears the
            // snapshot of an existing artifact and creates no new one.
            if (!string.IsNullOrWhiteSpace(MyTextBox.Text))
            {
                mydecodedbytestr = Convert.FromBase64String(this.MyTextBox.Text);
            }

            if (this.DetailedArtifact == null)
            {
                if (this.artifactToDraw == null) // it's a new artifactToDraw
                {
                    if (this.originalKEToDrawArtifactContent == null)
                    {
                        // Example: after Add resets this field to null, the new artifact is linked
                        // to the currently selected KE.
                        this.originalKEToDrawArtifactContent = this.MyselectedKE;
                    }

                    // If the bytes are null, CreateNewArtifact returns null and artifactToDraw
                    // stays null, so the next Save tries to create again.
                    this.artifactToDraw = CreateNewArtifact(this.MyselectedKE.Term.NormalizedNameFormat, this.originalKEToDrawArtifactContent, mydecodedbytestr);
                }
                else
                {
                    this.artifactToDraw.Snapshot = mydecodedbytestr;


                }
            }
            else
            {
                this.DetailedArtifact.Snapshot = mydecodedbytestr;
            }
            return returnValue;
        }

        /// <summary>
        /// Builds an artifact only when both the KE and the content are non-null; otherwise it
        /// returns null with no side effects. The artifact's contents are loaded and it is linked
        /// to the KE before the engine turns that KE into a sub-artifact.
        /// </summary>
        internal Artifact CreateNewArtifact(string artifactName, KE originalKE, byte[] imageContent)
        {
            Artifact artifact = null;

            if (string.IsNullOrWhiteSpace(artifactName))
            {
                artifactName = DEFAULT_IMAGE;
            }

            if (originalKE != null && imageContent != null)
            {
                // The same name fills both name arguments; the type is the engine's SCM artifact
                // type and the language its working language.
                artifact = new Artifact(dataStore.Engine, artifactName, dataStore.Engine.SCMArtifactType, artifactName, null, dataStore.Engine.WorkingLanguage, false, null, false, null, null, null, null, imageContent, 0);
                artifact.LoadContentsForSimpleArtifacts();

                // Associates the new artifact to the new KE created
                originalKE.ArtifactAsReference = artifact;

                this.engine.KEBecomesSubArtifact(originalKE);
            }

            return artifact;
        }

        /// <summary>
        /// Loads an image and saves it in the object
        /// </summary>
        /// <returns></returns>
        public bool LoadImage()
        {
            // Returns true only when an accepted file was read and previewed; cancelling returns
            // false quietly, and other extensions warn and return false.
            bool returnValue = false;

            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Title = Properties.Resources.SELECT_IMAGE;
            dlg.Filter = "Images (.jpg, .png, .gif, .bmp)|*.jpg;*.png;*.gif;*.bmp";
            dlg.Multiselect = false;

            System.Windows.Forms.DialogResult result = dlg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK && dlg.FileName != null && dlg.FileName.Length > 0)
            {
                string extension = System.IO.Path.GetExtension(dlg.FileName).ToLowerInvariant();
                // The lowered extension is matched as a substring of the filter text, e.g.
                // "photo.PNG" gives ".png", which is found, while "notes.txt" gives ".txt", which
                // is not.
                if (extension.Length > 0 && dlg.Filter.Contains(extension))
                {
                    // A file that cannot be opened throws here, before the text box is changed.
                    dlg.OpenFile().Dispose();
                    using (System.IO.FileStream fs = new System.IO.FileStream(dlg.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // The text box is the buffer Save reads, so the image is kept as text
                        // until Save decodes it.
                        MyTextBox.Text = ImageConverter.ImageToByte(fs);
                    }
                    // The preview is decoded from the same text Save will use.
                    Byte[] mydecodedbytestr = Convert.FromBase64String(this.MyTextBox.Text);
                    MyImage.Source = ImageConverter.ByteToImage(mydecodedbytestr);
                    returnValue = true;
                }
                else
                {
                    string warningResource = Properties.Resources.FileExtensionNotValid;
                    ShowMessageBox(Window.GetWindow(this), warningResource, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// With no owner window, for example when the control is not hosted in a window yet, the
        /// box is shown without an owner; the title always comes from the running executable.
        /// </summary>
        public static MessageBoxResult ShowMessageBox(Window owner, string message, MessageBoxButton buttons, MessageBoxImage image, MessageBoxResult defaultResult)
        {
            MessageBoxResult result = MessageBoxResult.None;
            string windowTitle = WindowExtension.GetCurrentExeTitle();

            if (owner != null)
            {
                result = MessageBox.Show(owner, message, windowTitle, buttons, image, defaultResult);
            }
            else
            {
                result = MessageBox.Show(message, windowTitle, buttons, image, defaultResult);
            }

            return result;
        }

        private void LoadArtifactSnapShot()
        {
            // Three outcomes: a snapshot is shown with Edit and Delete, an empty snapshot offers
            // Add, and no artifact disables every button.
            if (this.DetailedArtifact != null)
            {
                Byte[] MySnapshot = this.DetailedArtifact.Snapshot;

                if (MySnapshot != null && MySnapshot.Length > 0)
                {
                    this.MyImage.Source = ImageConverter.ByteToImage(MySnapshot);
                    this.MyImage.Visibility = Visibility.Visible;
                    this.TextBlockNoImage.Visibility = Visibility.Hidden;
                    // Brings the control back after ChangeTerm may have hidden it for an artifact
                    // with no snapshot.
                    this.Visibility = true.ToVisibility();
                    this.ButtonAdd.Visibility = System.Windows.Visibility.Hidden;
                    this.ButtonDelete.Visibility = System.Windows.Visibility.Visible;
                    this.ButtonEdit.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    ClearImageVisualContent();
                    this.ButtonAdd.Visibility = System.Windows.Visibility.Visible;
                    this.ButtonDelete.Visibility = System.Windows.Visibility.Hidden;
                    this.ButtonEdit.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else
            {
                ClearImageVisualContent();
                this.ButtonAdd.IsEnabled = false;
                this.ButtonDelete.IsEnabled = false;
                this.ButtonEdit.IsEnabled = false;
            }
        }
        
        #endregion

        #region EVENTS

        /// <summary>
        /// On the KE path, re-initialising with addingNewModel true draws any image of the first
        /// SCM KE for the term. After a pick, the owner and artifact are reset so Save creates a
        /// fresh artifact on the selected KE, and ChangeTerm redraws from that KE. This re-init
        /// also passes false for read-only, so _isReadOnly is reset.
        /// </summary>
        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (this.DetailedArtifact == null)
            {
                // forces a new artifactToDraw
                Init(dataStore, MyselectedKE, true, false, false);

                // On cancel the control stays in the state Init left, with addingNewModel still
                // true.
                bool imageAdded = LoadImage();

                if (imageAdded)
                {
                    this.originalKEToDrawArtifactContent = null;
                    this.artifactToDraw = null;
                    Save();
                    this.addingNewModel = false;
                    ChangeTerm(MyselectedKE);
                }
            }
            else
            {
                if (LoadImage())
                {
                    Save();
                    LoadArtifactSnapShot();
                }
            }
        }

        /// <summary>
        /// Follows the same flow as ButtonAdd_Click, so a change to one probably belongs in both.
        /// </summary>
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (this.DetailedArtifact == null)
            {
                // forces a new artifactToDraw
                Init(dataStore, MyselectedKE, true, false, false);

                bool imageAdded = LoadImage();

                if (imageAdded)
                {
                    this.originalKEToDrawArtifactContent = null;
                    this.artifactToDraw = null;
                    Save();
                    this.addingNewModel = false;
                    ChangeTerm(MyselectedKE);
                }
            }
            else
            {
                if (LoadImage())
                {
                    Save();
                    LoadArtifactSnapShot();
                }
            }
        }

        /// <summary>
        /// After confirmation only the snapshot is set to null; the artifact itself and its link to
        /// the KE stay. The detailed artifact path redraws through LoadArtifactSnapShot, and the KE
        /// path resets the view by hand.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (this.DetailedArtifact != null)
            {
                if (ShowMessageBox(Window.GetWindow(this), string.Format(Properties.Resources.IMAGE_ARTIFACT_DELETE_QUESTION, this.DetailedArtifact.NameFormat), MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    DetailedArtifact.Snapshot = null;
                    this.LoadArtifactSnapShot();
                }
            }
            else if (this.artifactToDraw != null)
            {
                if (ShowMessageBox(Window.GetWindow(this), string.Format(Properties.Resources.IMAGE_ARTIFACT_DELETE_QUESTION, this.artifactToDraw.NameFormat), MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    this.artifactToDraw.Snapshot = null;
                    ClearImageVisualContent();
                    this.MyImage.Visibility = Visibility.Hidden;
                    this.ButtonAdd.Visibility = System.Windows.Visibility.Visible;
                    this.ButtonDelete.Visibility = System.Windows.Visibility.Hidden;
                    this.ButtonEdit.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        #endregion

        #region IThesaurusTermControl

        /// <summary>
        /// Redraws the control for a term, filling artifactToDraw and
        /// originalKEToDrawArtifactContent as it goes so that Save and delete act on the artifact
        /// shown.
        /// </summary>
        public void ChangeTerm(KE selectedKE)
        {
            // Clearing first stops the previous term's image from staying on screen when the new
            // term has none.
            this.MyTextBox.Clear();
            this.MyImage.Source = null;

            this.MyselectedKE = selectedKE;

            if (this.addingNewModel)
            {
                if (this.MyselectedKE != null)
                {
                    // The owner becomes the first KE in the SCM for this term's semantic among the
                    // thesaurus's semantic root terms; if it has no artifact, artifactToDraw keeps
                    // its earlier value.
                    this.originalKEToDrawArtifactContent = dataStore.Engine.SCM_FirstKEinSCMForASemantic(this.MyselectedKE.Term, dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms);

                    if (this.originalKEToDrawArtifactContent != null && this.originalKEToDrawArtifactContent.ArtifactAsReference != null)
                    {
                        this.artifactToDraw = this.originalKEToDrawArtifactContent.ArtifactAsReference;
                        Byte[] MySnapshot = this.artifactToDraw.Snapshot;

                        // With an empty snapshot this branch changes no visibility, leaving
                        // whatever state was set before.
                        if (MySnapshot != null && MySnapshot.Length > 0)
                        {
                            this.MyImage.Source = ImageConverter.ByteToImage(MySnapshot);
                            this.MyImage.Visibility = Visibility.Visible;
                            this.TextBlockNoImage.Visibility = Visibility.Hidden;
                            this.Visibility = true.ToVisibility();
                            this.ButtonAdd.Visibility = System.Windows.Visibility.Hidden;
                            this.ButtonDelete.Visibility = System.Windows.Visibility.Visible;
                            this.ButtonEdit.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
            }
            else
            {
                // Content exists if the term has sub-artifacts in the SCM or the detailed artifact
                // holds a snapshot.
                bool hasContent = (this.MyselectedKE != null && this.MyselectedKE.Term != null && this.MyselectedKE.Term.HasSubArtifactsInSCM) ||
                    (this.DetailedArtifact != null && this.DetailedArtifact.Snapshot != null);

                if (hasContent)
                {
                    if (this.MyselectedKE != null && this.MyselectedKE.ArtifactAsReference != null)
                    {
                        this.artifactToDraw = this.MyselectedKE.ArtifactAsReference;
                        this.originalKEToDrawArtifactContent = this.MyselectedKE;

                        // An artifact in Diff state that is not loaded yet is loaded through the
                        // engine before its snapshot is read.
                        if (!this.artifactToDraw.IsLoaded && this.artifactToDraw.State == Engine.Enums.CAKEElementState.Diff)
                        {
                            dataStore.Engine.LoadArtifacts(this.artifactToDraw.InternalCode, true);
                        }

                        if (this.artifactToDraw != null && this.artifactToDraw.Snapshot != null)
                        {

                            this.MyImage.Visibility = Visibility.Visible;
                            this.TextBlockNoImage.Visibility = Visibility.Hidden;
                            this.Visibility = true.ToVisibility();
                            this.ButtonAdd.Visibility = System.Windows.Visibility.Hidden;
                            this.ButtonDelete.Visibility = System.Windows.Visibility.Visible;
                            this.ButtonEdit.Visibility = System.Windows.Visibility.Visible;

                            Byte[] MySnapshot = this.artifactToDraw.Snapshot;

                            if (MySnapshot != null && MySnapshot.Length > 0)
                            {
                                this.MyImage.Source = ImageConverter.ByteToImage(MySnapshot);
                            }
                        }
                        else
                        {
                            ClearImageVisualContent();
                            // Hides the whole control when the KE's artifact has no snapshot;
                            // LoadArtifactSnapShot is what shows it again.
                            this.Visibility = false.ToVisibility();
                        }
                    }
                    else
                    {
                        // The term has content but this KE has no artifact of its own, so only Add
                        // is offered.
                        this.MyImage.Visibility = Visibility.Hidden;
                        this.TextBlockNoImage.Visibility = Visibility.Visible;
                        this.ButtonAdd.Visibility = System.Windows.Visibility.Visible;
                        this.ButtonDelete.Visibility = System.Windows.Visibility.Hidden;
                        this.ButtonEdit.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                else
                {
                    this.MyImage.Visibility = Visibility.Hidden;
                    this.TextBlockNoImage.Visibility = Visibility.Visible;
                    this.ButtonAdd.Visibility = System.Windows.Visibility.Visible;
                    this.ButtonDelete.Visibility = System.Windows.Visibility.Hidden;
                    this.ButtonEdit.Visibility = System.Windows.Visibility.Hidden;
                }
            }

            if (this._isReadOnly)
            {
                this.ButtonAdd.IsEnabled = !_isReadOnly;
                this.ButtonEdit.IsEnabled = !_isReadOnly;
                this.ButtonDelete.IsEnabled = !_isReadOnly;
            }
        }

        public void ClearContents()
        {
            // Only a loaded artifact in Diff state has its contents and visual form cleared; any
            // other state is left alone.
            if (this.artifactToDraw != null)
            {
                if (this.artifactToDraw.IsLoaded && this.artifactToDraw.State == Engine.Enums.CAKEElementState.Diff)
                {
                    this.artifactToDraw.ClearContentsAndVisualRepresentation(true);
                }
            }
        }

        public void CheckModificationsInSelectedTerm()
        {
            // Doesn't have any controls to check :P
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Resets only the preview, the text box and the placeholder text; callers set the image
        /// visibility and the buttons themselves.
        /// </summary>
        private void ClearImageVisualContent()
        {
            MyImage.Source = null;
            MyTextBox.Clear();
            TextBlockNoImage.Visibility = Visibility.Visible;
        }

        #endregion
    }
}
