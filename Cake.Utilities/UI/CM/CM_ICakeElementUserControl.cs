// Cake.Utilities: a control that lists elements under configuration management and can ask for the
// differences of one of them.
using System;

namespace Cake.Utilities.CM
{
    public interface CM_ICakeElementUserControl
    {
        delegate void DiffEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised when the user asks to see the differences of the selected element.
        /// </summary>
        event DiffEventHandler CM_ViewDiffDetails;
    }
}
