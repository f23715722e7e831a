/*
 * View model that holds three texts for the block selector window: its title, the header of the
 * search group box, and the message about selecting aggregated blocks. Each setter stores the
 * value and calls OnPropertyChanged with that property's name. The constructor seeds the raw
 * resource strings, and BlockSelectorWindow.UpdateMessages later replaces them with versions
 * formatted for a requirement management system.
 */
using Privara.Windows.MVVM.ViewModels;

namespace Garravik.RmsConnectionManager
{
    public class BlockSelectorWindow_Model : ViewModelBase
    {
        #region WindowTitle

        public BlockSelectorWindow_Model()
        {
            // These are the format strings themselves, not yet filled, so they appear with their
            // placeholders until UpdateMessages runs.
            _WindowTitle = BlockSelectorWindowResources.Window_Title;
            _SearchBlockGroupBox_Header = BlockSelectorWindowResources.SearchBlockGroupBox_Header;
            _AggregatedBlockSelectionMsg = BlockSelectorWindowResources.AggregatedBlockSelectionMsg;
        }

        string _WindowTitle;
        /// <summary>
        /// This property describes the title of the block selector window.
        /// </summary>
        public string WindowTitle { 
            get { return _WindowTitle; }
            set 
            { 
                _WindowTitle = value; 
                OnPropertyChanged(WindowTitlePropertyName); 
            } 
        }
        /// <summary>
        /// Passed to OnPropertyChanged, so it must spell the property's name exactly for a
        /// notification to match the property.
        /// </summary>
        const string WindowTitlePropertyName = "WindowTitle";

        #endregion

        #region SearchBlockGroupBox_Header

        string _SearchBlockGroupBox_Header;
        /// <summary>
        /// This property describes the header of the block search group box.
        /// </summary>
        public string SearchBlockGroupBox_Header
        {
            get { return _SearchBlockGroupBox_Header; }
            set
            {
                _SearchBlockGroupBox_Header = value;
                OnPropertyChanged(SearchBlockGroupBox_HeaderPropertyName);
            }
        }
        const string SearchBlockGroupBox_HeaderPropertyName = "SearchBlockGroupBox_Header";

        #endregion

        #region AggregatedBlockSelectionMsg

        string _AggregatedBlockSelectionMsg;
        /// <summary>
        /// This property describes the message explaining the aggregated selection of blocks
        /// </summary>
        public string AggregatedBlockSelectionMsg
        {
            get { return _AggregatedBlockSelectionMsg; }
            set
            {
                _AggregatedBlockSelectionMsg = value; OnPropertyChanged(AggregatedBlockSelectionMsgPropertyName);
            }
        }
        const string AggregatedBlockSelectionMsgPropertyName = "AggregatedBlockSelectionMsg";

        #endregion
    }
}
