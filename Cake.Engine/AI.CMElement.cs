using System.Collections.Generic;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// A stored configuration as the lists show it: an element under configuration management (its code as the
    /// lists read codes, its state) whose row can be checked in a list with check boxes.
    /// </summary>
    public partial class AI : CMElement
    {
        int CMElement.InternalCode
        {
            get { return InternalCode; }
        }

        public CAKEElementState State { get; set; }

        /// <summary>
        /// The configuration's check box in a list of configurations with check boxes.
        /// </summary>
        public bool SelectedCakeElement { get; set; }
    }

    public static class AIExtensions
    {
        /// <summary>
        /// Checks the configurations' boxes in the lists; the others keep their state.
        /// </summary>
        public static void RecuperateCheckboxStatesDatagrid(this HashSet<AI> configurations)
        {
            if (configurations != null)
            {
                foreach (AI configuration in configurations)
                {
                    configuration.SelectedCakeElement = true;
                }
            }
        }
    }
}
