/*
 * Holds the state an artifact viewer control binds to: artifact and parent attributes, which tabs
 * and panels are visible, and the grid sizes and positions that switch between the stacked and
 * side-by-side layouts. Each property wraps a backing field and raises PropertyChanged through the
 * base class under a name string. Most raise it only when the value changes, but the two
 * disconnected flags and the syntax-analysis, formal-representation and ribbon flags raise it on
 * every set. The constructor fills placeholders that the control's Init replaces for a non-null
 * artifact. Dispose clears most backing fields directly, so bindings are mostly not notified.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Cake.Utilities;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    /// <summary>
    /// Dispose here only resets this class's own backing fields and holds nothing else to release.
    /// </summary>
    public class ArtifactViewerViewModel : ViewModelBase, IDisposable
    {
        #region Properties

        #region Artifact Name for Viewer
        //------------------------------------------------------------------------------------

        private const string NameName = "Name";
        /// <summary>
        /// Starts as the same 400-character placeholder as Description; Init overwrites it with the
        /// artifact's Name.
        /// </summary>
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // string.Compare with ignoreCase false is a case-sensitive, culture-aware
                // comparison in which null equals null and sorts before any string. So null to ""
                // raises the event, "Doc" to "doc" raises it, and "Doc" to "Doc" does not.
                if (string.Compare(this._name, value, false) != 0)
                {
                    this._name = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.NameName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Name for Viewer

        #region Artifact Description for Viewer
        //------------------------------------------------------------------------------------

        private const string DescriptionName = "Description";
        /// <summary>
        /// Starts as a 400-character placeholder and is set to null by Dispose.
        /// </summary>
        private string _description;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (string.Compare(this._description, value, false) != 0)
                {
                    this._description = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.DescriptionName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Description for Viewer

        #region Artifact Identifier for Viewer
        //------------------------------------------------------------------------------------

        private const string IdentifierName = "Identifier";
        /// <summary>
        /// Starts at int.MaxValue, is set from the artifact's InternalCode by Init, and is reset to
        /// 0 by Dispose.
        /// </summary>
        private int _identifier;
        public int Identifier
        {
            get
            {
                return _identifier;
            }
            set
            {
                if (this._identifier != value)
                {
                    this._identifier = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.IdentifierName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Identifier for Viewer

        #region Artifact Type for Viewer
        //------------------------------------------------------------------------------------

        private const string TypeName = "Type";
        /// <summary>
        /// Holds the formatted name of the artifact's type; Dispose sets it to null.
        /// </summary>
        private string _type;
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                // The string != operator is an ordinal comparison, unlike the culture-aware
                // string.Compare used by the other string setters.
                if(this._type != value)
                {
                    this._type = value;
                    this.OnPropertyChanged(TypeName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Type for Viewer

        #region Artifact Physical Name for Viewer
        //------------------------------------------------------------------------------------

        private const string PhysicalNameName = "PhysicalName";
        private string _physicalName;
        public string PhysicalName
        {
            get
            {
                return _physicalName;
            }
            set
            {
                if (string.Compare(this._physicalName, value, false) != 0)
                {
                    this._physicalName = value;
                    this.OnPropertyChanged(PhysicalNameName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Physical Name for Viewer

        #region Artifact Indexed for Viewer
        //------------------------------------------------------------------------------------

        private const string IndexedName = "Indexed";
        /// <summary>
        /// Defaults to false and is copied from the artifact by Init; Dispose returns it to false
        /// without notifying.
        /// </summary>
        private bool _indexed;
        public bool Indexed
        {
            get
            {
                return _indexed;
            }
            set
            {
                if (this._indexed != value)
                {
                    this._indexed = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.IndexedName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Indexed for Viewer

        #region Artifact Language for Viewer
        //------------------------------------------------------------------------------------

        private const string LanguagePropertyName = "Language";
        /// <summary>
        /// Holds the name of the artifact's language; Dispose leaves it unchanged.
        /// </summary>
        private string _language;
        public string Language
        {
            get
            {
                return _language;
            }
            set
            {
                if (string.Compare(this._language, value, false) != 0)
                {
                    this._language = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.LanguagePropertyName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Language for Viewer

        #region Artifact Source URI
        //------------------------------------------------------------------------------------

        private const string SourceUriPropertyName = "SourceUri";
        /// <summary>
        /// Holds the artifact's source URI as a string; Dispose leaves it unchanged.
        /// </summary>
        private string sourceUri;
        public string SourceUri
        {
            get
            {
                return sourceUri;
            }
            set
            {
                if (string.Compare(this.sourceUri, value, false) != 0)
                {
                    this.sourceUri = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.SourceUriPropertyName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Source URI

        #region Has Parent Artifact
        //------------------------------------------------------------------------------------

        private const string HasParentArtifactPropertyName = "HasParentArtifact";
        /// <summary>
        /// Starts true in the constructor; Init sets it from whether the artifact has its own
        /// parent, and Dispose sets it to false.
        /// </summary>
        private bool hasParentArtifact;
        public bool HasParentArtifact
        {
            get
            {
                return hasParentArtifact;
            }
            set
            {
                if (this.hasParentArtifact != value)
                {
                    this.hasParentArtifact = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.HasParentArtifactPropertyName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Has Parent Artifact

        #region Parent Artifact Identifier for Viewer
        //------------------------------------------------------------------------------------

        private const string ParentArtifactIdentifierPropertyName = "ParentArtifactIdentifier";
        /// <summary>
        /// Init writes 0 when there is no parent, while the constructor starts it at int.MaxValue.
        /// </summary>
        private int parentArtifactIdentifier;
        public int ParentArtifactIdentifier
        {
            get
            {
                return parentArtifactIdentifier;
            }
            set
            {
                if (this.parentArtifactIdentifier != value)
                {
                    this.parentArtifactIdentifier = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.ParentArtifactIdentifierPropertyName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Parent Artifact Identifier for Viewer

        #region Parent Artifact Type for Viewer
        //------------------------------------------------------------------------------------

        private const string ParentArtifactTypePropertyName = "ParentArtifactType";
        /// <summary>
        /// Init sets null when there is no parent; Dispose leaves this field unchanged.
        /// </summary>
        private string parentArtifactType;
        public string ParentArtifactType
        {
            get
            {
                return parentArtifactType;
            }
            set
            {
                if (string.Compare(this.parentArtifactType, value, false) != 0)
                {
                    this.parentArtifactType = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.ParentArtifactTypePropertyName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Parent Artifact Type for Viewer

        #region Parent Artifact Deleted Status for Viewer
        //------------------------------------------------------------------------------------

        private const string IsParentDisconnectedFromEnginePropertyName = "IsParentDisconnectedFromEngine";
        /// <summary>
        /// Copied from the parent's own flag when a parent exists, and false otherwise.
        /// </summary>
        private bool _IsParentDisconnectedFromEngine;
        public bool IsParentDisconnectedFromEngine
        {
            get
            {
                return _IsParentDisconnectedFromEngine;
            }
            set
            {
                // No equality check here, so every set raises PropertyChanged, even when the value
                // is unchanged.
                this._IsParentDisconnectedFromEngine = value;
                this.OnPropertyChanged(ArtifactViewerViewModel.IsParentDisconnectedFromEnginePropertyName);
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Parent Artifact Deleted Status for Viewer

        #region Parent Artifact Name for Viewer
        //------------------------------------------------------------------------------------

        private const string ParentArtifactNamePropertyName = "ParentArtifactName";
        private string parentArtifactName;
        public string ParentArtifactName
        {
            get
            {
                return parentArtifactName;
            }
            set
            {
                if (string.Compare(this.parentArtifactName, value, false) != 0)
                {
                    this.parentArtifactName = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.ParentArtifactNamePropertyName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Parent Artifact Name for Viewer

        #region Artifact Deleted Status for Viewer
        //------------------------------------------------------------------------------------

        private const string IsDisconnectedFromEnginePropertyName = "IsDisconnectedFromEngine";
        /// <summary>
        /// Copied by Init from the shown artifact, independent of whether a parent exists.
        /// </summary>
        private bool _IsDisconnectedFromEngine;
        public bool IsDisconnectedFromEngine
        {
            get
            {
                return _IsDisconnectedFromEngine;
            }
            set
            {
                // Like the parent flag, this raises on every set without comparing values.
                this._IsDisconnectedFromEngine = value;
                this.OnPropertyChanged(ArtifactViewerViewModel.IsDisconnectedFromEnginePropertyName);
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Deleted Status for Viewer

        #region Artifact Syntax Analysis
        //------------------------------------------------------------------------------------

        private const string IsSyntaxAnalysisVisibleName = "IsSyntaxAnalysisVisible";
        /// <summary>
        /// Starts true in the constructor, but Init sets it false before deciding whether analyses
        /// exist.
        /// </summary>
        private bool _isSyntaxAnalysisVisible;
        public bool IsSyntaxAnalysisVisible
        {
            get
            {
                return _isSyntaxAnalysisVisible;
            }
            set
            {
                // Raises on every set. For a non-null artifact Init writes false and then the
                // computed value, so bindings receive two notifications in one call.
                this._isSyntaxAnalysisVisible = value;
                this.OnPropertyChanged(ArtifactViewerViewModel.IsSyntaxAnalysisVisibleName);
            }
        }

        //------------------------------------------------------------------------------------

        private const string IsFormalRepresentationsVisibleName = "IsFormalRepresentationVisible";
        /// <summary>
        /// The name raised below is "IsFormalRepresentationVisible", which matches the property
        /// name.
        /// </summary>
        private bool _isFormalRepresentationVisible;
        public bool IsFormalRepresentationVisible
        {
            get
            {
                return _isFormalRepresentationVisible;
            }
            set
            {
                this._isFormalRepresentationVisible = value;
                this.OnPropertyChanged(ArtifactViewerViewModel.IsFormalRepresentationsVisibleName);
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Syntax Analysis

        #region Artifact Attributes
        //------------------------------------------------------------------------------------

        private const string IsAttributesVisiblePropertyName = "IsAttributesVisible";
        /// <summary>
        /// Starts true; Init writes false whenever the layout is stacked or the ribbon is hidden.
        /// </summary>
        private bool _isAttributesVisible;
        public bool IsAttributesVisible
        {
            get
            {
                return _isAttributesVisible;
            }
            set
            {
                // Compared before raising, so Init's repeated writes of the same value stay
                // silent.
                if (this._isAttributesVisible != value)
                {
                    this._isAttributesVisible = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.IsAttributesVisiblePropertyName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Attributes

        #region Artifact Ribbon
        //------------------------------------------------------------------------------------

        private bool _isRibbonVisible = true;
        /// <summary>
        /// Defaults to true, matching the control's ShowRibbon default.
        /// </summary>
        public bool IsRibbonVisible
        {
            get
            {
                return _isRibbonVisible;
            }
            set
            {
                // Raised under a literal string rather than a constant, so renaming the property
                // means editing this literal too.
                _isRibbonVisible = value;
                OnPropertyChanged("IsRibbonVisible");
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Ribbon

        #region Model Tab
        //------------------------------------------------------------------------------------

        private const string IsModelTabVisibleName = "IsModelTabVisible";
        /// <summary>
        /// Starts false; Dispose sets it back to false without notifying.
        /// </summary>
        private bool _isModelTabVisible;
        public bool IsModelTabVisible
        {
            get
            {
                return _isModelTabVisible;
            }
            set
            {
                // Init writes true for each call, which raises PropertyChanged only the first
                // time, when the flag moves from its false start.
                if (this._isModelTabVisible != value)
                {
                    this._isModelTabVisible = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.IsModelTabVisibleName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Model Tab

        #region Image Tab
        //------------------------------------------------------------------------------------

        private const string IsImageTabVisibleName = "IsImageTabVisible";
        /// <summary>
        /// Starts false in the constructor, like the model tab flag.
        /// </summary>
        private bool _isImageTabVisible;
        public bool IsImageTabVisible
        {
            get
            {
                return _isImageTabVisible;
            }
            set
            {
                if (this._isImageTabVisible != value)
                {
                    this._isImageTabVisible = value;
                    this.OnPropertyChanged(ArtifactViewerViewModel.IsImageTabVisibleName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Image Tab

        #region Artifact Viewer Layout parameters
        //------------------------------------------------------------------------------------

        private const string RowHeight0PropertyName = "RowHeight0";
        /// <summary>
        /// These defaults match the non-QUARINOR branch of RelocateComponents, except RowHeight2.
        /// </summary>
        private GridLength rowHeight0 = new GridLength(1, GridUnitType.Star);
        /// <summary>
        /// Star at weight 1; both layout branches of RelocateComponents keep this value.
        /// </summary>
        public GridLength RowHeight0
        {
            get
            {
                return rowHeight0;
            }
            set
            {
                // GridLength equality compares unit type and value, so re-setting an equal length
                // raises nothing.
                if (rowHeight0 != value)
                {
                    rowHeight0 = value;
                    OnPropertyChanged(RowHeight0PropertyName);
                }
            }
        }

        private const string RowHeight2PropertyName = "RowHeight2";
        /// <summary>
        /// Auto is the value the side-by-side branch of RelocateComponents writes; the stacked
        /// branch writes 1* instead.
        /// </summary>
        private GridLength rowHeight2 = new GridLength(1, GridUnitType.Auto);
        public GridLength RowHeight2
        {
            get
            {
                return rowHeight2;
            }
            set
            {
                if (rowHeight2 != value)
                {
                    rowHeight2 = value;
                    OnPropertyChanged(RowHeight2PropertyName);
                }
            }
        }

        private const string ColumnWidth0PropertyName = "ColumnWidth0";
        private GridLength columnWidth0 = new GridLength(1, GridUnitType.Star);
        public GridLength ColumnWidth0
        {
            get
            {
                return columnWidth0;
            }
            set
            {
                if (columnWidth0 != value)
                {
                    columnWidth0 = value;
                    OnPropertyChanged(ColumnWidth0PropertyName);
                }
            }
        }

        private const string ColumnWidth2PropertyName = "ColumnWidth2";
        private GridLength columnWidth2 = new GridLength(1, GridUnitType.Star);
        public GridLength ColumnWidth2
        {
            get
            {
                return columnWidth2;
            }
            set
            {
                if (columnWidth2 != value)
                {
                    columnWidth2 = value;
                    OnPropertyChanged(ColumnWidth2PropertyName);
                }
            }
        }

        private const string SeparatorRowPropertyName = "SeparatorRow";
        /// <summary>
        /// The separator starts in row 0, column 1; the stacked layout moves it to row 1, column 0.
        /// </summary>
        private int separatorRow = 0;
        public int SeparatorRow
        {
            get
            {
                return separatorRow;
            }
            set
            {
                if (separatorRow != value)
                {
                    separatorRow = value;
                    OnPropertyChanged(SeparatorRowPropertyName);
                }
            }
        }

        private const string SeparatorColumnPropertyName = "SeparatorColumn";
        private int separatorColumn = 1;
        public int SeparatorColumn
        {
            get
            {
                return separatorColumn;
            }
            set
            {
                if (separatorColumn != value)
                {
                    separatorColumn = value;
                    OnPropertyChanged(SeparatorColumnPropertyName);
                }
            }
        }

        private const string SeparatorHeightPropertyName = "SeparatorHeight";
        /// <summary>
        /// Starts as NaN, which leaves the height to the layout; the stacked branch sets 10.
        /// </summary>
        private double separatorHeight = double.NaN;
        public double SeparatorHeight
        {
            get
            {
                return separatorHeight;
            }
            set
            {
                // NaN != NaN is true, so assigning NaN while the field already holds NaN still
                // raises PropertyChanged. The side-by-side branch of RelocateComponents does
                // exactly that against this NaN default.
                if (separatorHeight != value)
                {
                    separatorHeight = value;
                    OnPropertyChanged(SeparatorHeightPropertyName);
                }
            }
        }

        private const string SeparatorWidthPropertyName = "SeparatorWidth";
        /// <summary>
        /// Starts at 10; the stacked branch writes NaN here, and the same NaN comparison then
        /// raises on every such write.
        /// </summary>
        private double separatorWidth = 10;
        public double SeparatorWidth
        {
            get
            {
                return separatorWidth;
            }
            set
            {
                if (separatorWidth != value)
                {
                    separatorWidth = value;
                    OnPropertyChanged(SeparatorWidthPropertyName);
                }
            }
        }

        private const string SeparatorVerticalAlignmentPropertyName = "SeparatorVerticalAlignment";
        /// <summary>
        /// Starts at Stretch; the stacked branch sets Center.
        /// </summary>
        private VerticalAlignment separatorVerticalAlignment = VerticalAlignment.Stretch;
        public VerticalAlignment SeparatorVerticalAlignment
        {
            get
            {
                return separatorVerticalAlignment;
            }
            set
            {
                if (separatorVerticalAlignment != value)
                {
                    separatorVerticalAlignment = value;
                    OnPropertyChanged(SeparatorVerticalAlignmentPropertyName);
                }
            }
        }
        private const string SeparatorHorizontalAlignmentPropertyName = "SeparatorHorizontalAlignment";
        /// <summary>
        /// Starts at Center; the stacked branch sets Stretch so the separator spans the width.
        /// </summary>
        private HorizontalAlignment separatorHorizontalAlignment = HorizontalAlignment.Center;
        public HorizontalAlignment SeparatorHorizontalAlignment
        {
            get
            {
                return separatorHorizontalAlignment;
            }
            set
            {
                if (separatorHorizontalAlignment != value)
                {
                    separatorHorizontalAlignment = value;
                    OnPropertyChanged(SeparatorHorizontalAlignmentPropertyName);
                }
            }
        }

        private const string RightHandSideTabRowPropertyName = "RightHandSideTabRow";
        /// <summary>
        /// Tabs start in row 0 column 2, beside the attributes; the stacked layout moves them to
        /// row 2 column 0, below.
        /// </summary>
        private int rightHandSideTabRow = 0;
        public int RightHandSideTabRow
        {
            get
            {
                return rightHandSideTabRow;
            }
            set
            {
                if (rightHandSideTabRow != value)
                {
                    rightHandSideTabRow = value;
                    OnPropertyChanged(RightHandSideTabRowPropertyName);
                }
            }
        }

        private const string RightHandSideTabColumnPropertyName = "RightHandSideTabColumn";
        private int rightHandSideTabColumn = 2;
        public int RightHandSideTabColumn
        {
            get
            {
                return rightHandSideTabColumn;
            }
            set
            {
                if (rightHandSideTabColumn != value)
                {
                    rightHandSideTabColumn = value;
                    OnPropertyChanged(RightHandSideTabColumnPropertyName);
                }
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Viewer Layout parameters
        #endregion Properties

        #region Custom Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ArtifactViewerViewModel" /> class.
        /// </summary>
        public ArtifactViewerViewModel()
        {
            // These starting flags differ from what Init writes: Init hides syntax analysis until
            // analyses are found and shows the model and image tabs.
            _isSyntaxAnalysisVisible = true;
            _isFormalRepresentationVisible = true;
            _isAttributesVisible = true;
            // Both identifiers start at int.MaxValue, which remains only if Init runs without an
            // artifact.
            _identifier = int.MaxValue;
            parentArtifactIdentifier = int.MaxValue;
            hasParentArtifact = true;
            _isModelTabVisible = false;
            _isImageTabVisible = false;

            // PadRight pads the one-character "a" to a total length of 400, giving 400 'a'
            // characters. Name and the parent name share this same string instance.
            this._description = "a".PadRight(400, 'a');
            this._name = this._description;
            this.parentArtifactName = this._description;
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Returns most values to defaults that differ from the constructor's, such as 0
        /// identifiers instead of int.MaxValue and null names instead of the placeholder.
        /// </summary>
        public void Dispose()
        {
            // Writes backing fields directly, so bindings receive no PropertyChanged for these
            // resets.
            _isSyntaxAnalysisVisible = false;
            _isFormalRepresentationVisible = false;
            _isAttributesVisible = false;

            // 0 here is the same value Init uses for a missing parent identifier.
            _identifier = 0;
            parentArtifactIdentifier = 0;
            hasParentArtifact = false;
            _isModelTabVisible = false;
            _isImageTabVisible = false;

            this._description = null;
            this._name = null;
            this.parentArtifactName = null;
            // new GridLength() is the struct's default value, not the 1* or Auto lengths used
            // elsewhere.
            this.rowHeight0 = new GridLength();
            this.rowHeight2 = new GridLength();

            // ColumnWidth0 goes through its setter, unlike its neighbours, so this is the one
            // reset that can raise PropertyChanged, when the old width differs from the default.
            this.ColumnWidth0 = new GridLength();
            this.columnWidth2 = new GridLength();

            // Language, SourceUri, ParentArtifactType, both disconnected flags, IsRibbonVisible
            // and the separator and tab-position values keep their values.
            this._type = null;
            this._physicalName = null;
            this._indexed = false;
        }
        #endregion
    }
}
