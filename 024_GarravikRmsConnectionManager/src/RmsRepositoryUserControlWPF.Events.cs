using System;
using System.Windows.Forms;

namespace Garravik.RmsConnectionManager
{
    public partial class RmsRepositoryUserControlWPF
    {
        /// <summary>
        /// The events' handlers under the names the VB-style code reads them by (the event's name plus "Event").
        /// </summary>
        private DataGridViewCellEventHandler ConnectionSelectedEvent
        {
            get { return ConnectionSelected; }
        }

        private EventHandler RMSConnectionChangedEvent
        {
            get { return RMSConnectionChanged; }
        }

        private GetCredentialsEventHandler GetCredentialsEvent
        {
            get { return GetCredentials; }
        }

        /// <summary>
        /// The grid's selection changed: the listeners read the selected connection from this control.
        /// </summary>
        private void RMSConnectionChangedTrigger()
        {
            RMSConnectionChanged?.Invoke(null, null);
        }

        /// <summary>
        /// The selected connection is accepted as the one to connect to, as a double click or Enter on its row.
        /// </summary>
        private void Accept()
        {
            if (this.availableRequirementRepositoryDataGridView.SelectedItem != null)
            {
                ConnectionSelected?.Invoke(this, null);
            }
        }
    }
}
