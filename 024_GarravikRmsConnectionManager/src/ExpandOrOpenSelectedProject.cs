using System;
using System.Windows.Forms;
using Cake.Utilities;
using Microsoft.VisualBasic;

namespace Garravik.RmsConnectionManager
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ExpandOrOpenSelectedProject : Form
    {
        /// <summary>
        /// Callers read DialogResult: Yes means open, No means expand (the default Enter key),
        /// Cancel means neither.
        /// </summary>
        public ExpandOrOpenSelectedProject()
        {
            // This call is required by the designer.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call.
            Load += ExpandOrOpenSelectedProject_Load;
        }

        private void ExpandOrOpenSelectedProject_Load(object sender, EventArgs e)
        {
            // The title is set on Load rather than in the constructor so it follows the running
            // executable.
            Text = WindowExtension.GetCurrentExeTitle();
        }
    }
}
