/*
 * Backs the artifacts control with its selected artifact, the orientation flag and command, a
 * label, and every size and position value the layout grid binds to. The host sets the layout
 * properties as a group when switching orientation. The field defaults describe the stacked
 * layout: two star rows, a 10-high separator in row 1 and the tab in row 2, column 0. The layout
 * setters notify only on an actual change, so re-applying the current layout is mostly silent. The
 * properties above them notify on every assignment, except DataStore, which never notifies.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using System;
using System.Windows;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    public class ArtifactsUserControlViewModel : ViewModelBase
    {
        #region DataStore

        /// <summary>
        /// Unlike every other property here, the setter raises no PropertyChanged, so a binding to
        /// DataStore will not see a later reassignment.
        /// </summary>
        private DataStore _dataStore;
        public DataStore DataStore
        {
            get { return _dataStore; }
            set { _dataStore = value; }
        }

        #endregion DataStore



        #region ArtifactSelected

        /// <summary>
        /// The name strings in this class must match the property names exactly for WPF bindings to
        /// refresh.
        /// </summary>
        private static string ArtifactSelectedName = "ArtifactSelected";
        private Artifact _artifactSelected;
        public Artifact ArtifactSelected
        {
            get { return _artifactSelected; }
            set { _artifactSelected = value; OnPropertyChanged(ArtifactSelectedName); }
        }

        #endregion

        #region RelocateComponents

        /// <summary>
        /// True means the side-by-side arrangement and false the stacked one; the flag alone moves
        /// nothing until something re-applies the layout from it.
        /// </summary>
        private static string RelocateComponentsName = "RelocateComponents";
        private bool _relocateComponents;
        public bool RelocateComponents
        {
            get { return _relocateComponents; }
            set { _relocateComponents = value; OnPropertyChanged(RelocateComponentsName); }
        }

        #endregion

        #region ChangeOrientation
        /// <summary>
        /// Assigned by the host control; a binding that reaches it before that gets a null command.
        /// </summary>
        private static string ChangeOrientationName = "ChangeOrientation";
        private DelegateCommand<object> _changeOrientationCommand;
        public DelegateCommand<object> ChangeOrientation
        {
            get { return _changeOrientationCommand; }
            set { _changeOrientationCommand = value; OnPropertyChanged(ChangeOrientationName); }
        }


        #endregion


        #region Orientation components label


        /// <summary>
        /// Filled from a resource format string with the orientation name, so it reads as null
        /// until a layout is first applied.
        /// </summary>
        private static string OrientationComponentsLabelName = "OrientationComponentsLabel";
        private string _orientationComponentsLabel;
        public string OrientationComponentsLabel
        {
            get { return _orientationComponentsLabel; }
            set { _orientationComponentsLabel = value; OnPropertyChanged(OrientationComponentsLabelName); }
        }

        #endregion

        #region Xaml components positions
        /// <summary>
        /// GridLength equality compares both the number and the unit, so Star 1 versus Auto 1
        /// counts as a change and raises the notification.
        /// </summary>
        private GridLength rowHeight0 = new GridLength(1, GridUnitType.Star);
        public GridLength RowHeight0
        {
            get { return rowHeight0; }
            set
            {
                // Skipping equal values avoids redundant layout passes when the same orientation
                // is applied twice.
                if (rowHeight0 != value)
                {
                    rowHeight0 = value;
                    OnPropertyChanged(RowHeight0PropertyName);
                }
            }
        }
        private const string RowHeight0PropertyName = "RowHeight0";

        private GridLength rowHeight2 = new GridLength(1, GridUnitType.Star);
        public GridLength RowHeight2
        {
            get { return rowHeight2; }
            set
            {
                if (rowHeight2 != value)
                {
                    rowHeight2 = value;
                    OnPropertyChanged(RowHeight2PropertyName);
                }
            }
        }
        private const string RowHeight2PropertyName = "RowHeight2";

        private GridLength columnWidth0 = new GridLength(1, GridUnitType.Star);
        public GridLength ColumnWidth0
        {
            get { return columnWidth0; }
            set
            {
                if (columnWidth0 != value)
                {
                    columnWidth0 = value;
                    OnPropertyChanged(ColumnWidth0PropertyName);
                }
            }
        }
        private const string ColumnWidth0PropertyName = "ColumnWidth0";

        /// <summary>
        /// Auto in the stacked default, so column 2 shrinks to its content when nothing is placed
        /// there.
        /// </summary>
        private GridLength columnWidth2 = new GridLength(1, GridUnitType.Auto);
        public GridLength ColumnWidth2
        {
            get { return columnWidth2; }
            set
            {
                if (columnWidth2 != value)
                {
                    columnWidth2 = value;
                    OnPropertyChanged(ColumnWidth2PropertyName);
                }
            }
        }
        private const string ColumnWidth2PropertyName = "ColumnWidth2";




        /// <summary>
        /// Row 1 is the middle row of the stacked layout; the side-by-side layout moves the
        /// separator to row 0, column 1.
        /// </summary>
        private int separatorRow = 1;
        public int SeparatorRow
        {
            get { return separatorRow; }
            set
            {
                if (separatorRow != value)
                {
                    separatorRow = value;
                    OnPropertyChanged(SeparatorRowPropertyName);
                }
            }
        }
        private const string SeparatorRowPropertyName = "SeparatorRow";

        private int separatorColumn = 0;
        public int SeparatorColumn
        {
            get { return separatorColumn; }
            set
            {
                if (separatorColumn != value)
                {
                    separatorColumn = value;
                    OnPropertyChanged(SeparatorColumnPropertyName);
                }
            }
        }
        private const string SeparatorColumnPropertyName = "SeparatorColumn";

        /// <summary>
        /// 10 is the separator's thickness when stacked; side by side, this becomes NaN and the
        /// width takes the 10.
        /// </summary>
        private double separatorHeight = 10.0;
        public double SeparatorHeight
        {
            get { return separatorHeight; }
            set
            {
                if (separatorHeight != value)
                {
                    separatorHeight = value;
                    OnPropertyChanged(SeparatorHeightPropertyName);
                }
            }
        }
        private const string SeparatorHeightPropertyName = "SeparatorHeight";

        /// <summary>
        /// NaN is never equal to itself, so assigning NaN while the field already holds NaN still
        /// passes the check below and raises a notification each time.
        /// </summary>
        private double separatorWidth = Double.NaN;
        public double SeparatorWidth
        {
            get { return separatorWidth; }
            set
            {
                if (separatorWidth != value)
                {
                    separatorWidth = value;
                    OnPropertyChanged(SeparatorWidthPropertyName);
                }
            }
        }
        private const string SeparatorWidthPropertyName = "SeparatorWidth";

        /// <summary>
        /// Centered vertically with stretched width fits a horizontal bar; the side-by-side layout
        /// swaps these to a vertical bar.
        /// </summary>
        private VerticalAlignment separatorVerticalAlignment = VerticalAlignment.Center;
        public VerticalAlignment SeparatorVerticalAlignment
        {
            get { return separatorVerticalAlignment; }
            set
            {
                if (separatorVerticalAlignment != value)
                {
                    separatorVerticalAlignment = value;
                    OnPropertyChanged(SeparatorVerticalAlignmentPropertyName);
                }
            }
        }
        private const string SeparatorVerticalAlignmentPropertyName = "SeparatorVerticalAlignment";

        private HorizontalAlignment separatorHorizontalAlignment = HorizontalAlignment.Stretch;
        public HorizontalAlignment SeparatorHorizontalAlignment
        {
            get { return separatorHorizontalAlignment; }
            set
            {
                if (separatorHorizontalAlignment != value)
                {
                    separatorHorizontalAlignment = value;
                    OnPropertyChanged(SeparatorHorizontalAlignmentPropertyName);
                }
            }
        }
        private const string SeparatorHorizontalAlignmentPropertyName = "SeparatorHorizontalAlignment";

        /// <summary>
        /// Together with the column below, places the viewer's tab area: row 2, column 0 when
        /// stacked, row 0, column 2 side by side.
        /// </summary>
        private int rightHandSideTabRow = 2;
        public int RightHandSideTabRow
        {
            get { return rightHandSideTabRow; }
            set
            {
                if (rightHandSideTabRow != value)
                {
                    rightHandSideTabRow = value;
                    OnPropertyChanged(RightHandSideTabRowPropertyName);
                }
            }
        }
        private const string RightHandSideTabRowPropertyName = "RightHandSideTabRow";

        private int rightHandSideTabColumn = 0;
        public int RightHandSideTabColumn
        {
            get { return rightHandSideTabColumn; }
            set
            {
                if (rightHandSideTabColumn != value)
                {
                    rightHandSideTabColumn = value;
                    OnPropertyChanged(RightHandSideTabColumnPropertyName);
                }
            }
        }
        private const string RightHandSideTabColumnPropertyName = "RightHandSideTabColumn";


        #endregion
    }


}
