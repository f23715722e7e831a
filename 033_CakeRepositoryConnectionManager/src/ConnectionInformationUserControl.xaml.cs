using System;
using System.Windows;
using System.Windows.Controls;
using Cake.Utilities;
using System.Windows.Markup;
using KnowledgeManager.PL;
using Microsoft.Win32;
using System.ComponentModel;
using DevExpress.Xpf.Grid;
using Privara.Windows.MVVM.ViewModels;
using Cake.RepositoryConnectionManager;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Interaction logic for ConnectionInformationUserControl.xaml
    /// </summary>
    public partial class ConnectionInformationUserControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionInformationUserControl"/> class.
        /// </summary>
        public ConnectionInformationUserControl()
        {
            // InitializeComponent must run first because it creates the ViewModel field that the
            // properties and Init read.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the new Name of the connection after validation
        /// </summary>
        public string ConnectionName
        {
            get
            {
                return ViewModel.ConnectionName;
            }
        }

        /// <summary>
        /// Gets the new Description of the connection after validation
        /// </summary>
        public string ConnectionDescription
        {
            get
            {
                return ViewModel.ConnectionDescription;
            }
        }

        /// <summary>
        /// Initialize the control to change a connection name and description
        /// </summary>
        /// <param name="connectionId">The Id of the connection which display name</param>
        /// <param name="connectionName">The name of the connection</param>
        /// <param name="connectionDescription">The description of the connection</param>
        /// <param name="nameValidationFunction">The function needed to validate the name, takes as parameter a candidate connection name (as a string) and the candidate connection identifier (as an int?),
        /// returns True if the candidate name already exists, False elsewhere</param>
        /// <returns>
        ///   <c>true</c> if the control have been initialized, <c>false</c> otherwise
        /// </returns>
        public bool Init(int? connectionId, string connectionName, string connectionDescription, Func<string, int?, bool> nameValidationFunction)
        {
            bool r = true;


            // The id is assigned before the name. That way, when the name change triggers
            // validation, the duplicate check already sees the right connection id.
            ViewModel.ConnectionId = connectionId;
            ViewModel.ConnectionName = connectionName; 
            ViewModel.ConnectionDescription = connectionDescription;
            ViewModel.NameValidationFunction = nameValidationFunction;

            // This always returns true. Callers can rely on the boolean, but no input here makes
            // it false.
            return r;
        }

        /// <summary>
        /// Validates the new name of the connection
        /// </summary>
        /// <returns>True if the current choices are valid</returns>
        public bool Validate()
        {
            // Validation runs against the values currently bound in the view model, not against
            // the values passed to Init.
            return ViewModel.IsValid();
        }


    }
}
