using System;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Delegate for event Checking licence
    /// </summary>
    public class CheckLicenseDelegate
    {

        /// <summary>
        /// Returns true when the check passes. On false, errorMessage is expected to hold the text
        /// to show, which is why it is passed by reference.
        /// </summary>
        public delegate bool CheckLicense(ref string errorMessage);
    }

    /// <summary>
    /// View model of connection information user control
    /// </summary>
    public class ConnectionInformationUserControlModel : Privara.Windows.MVVM.ViewModels.ValidatableViewModelBase
    {

        /// <summary>
        /// The identifier of the connection
        ///
        /// Can be nothing for a new connection
        /// </summary>
        private int? _connectionId;

        /// <summary>
        /// The property name for the <see cref="ConnectionId" /> property
        /// </summary>
        private const string ConnectionIdPropertyName = "ConnectionId";

        /// <summary>
        /// Backing fields for <see cref="ConnectionName" />
        /// </summary>
        private string _connectionName;

        /// <summary>
        /// The property name for the <see cref="ConnectionName" /> property
        /// </summary>
        private const string ConnectionNamePropertyName = "ConnectionName";

        /// <summary>
        /// Backing fields for <see cref="ConnectionDescription" />
        /// </summary>
        private string _connectionDescription;

        /// <summary>
        /// The property name for the <see cref="ConnectionDescription" /> property
        /// </summary>
        private const string ConnectionDescriptionPropertyName = "ConnectionDescription";

        /// <summary>
        /// Backing fields for <see cref="NameValidationFunction" />
        /// </summary>
        private Func<string, int?, bool> _nameValidationFunction;

        /// <summary>
        /// The property name for the <see cref="NameValidationFunction" /> property
        /// </summary>
        private const string NameValidationFunctionPropertyName = "NameValidationFunction";

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionInformationUserControlModel"/> class
        /// </summary>
        public ConnectionInformationUserControlModel() : base()
        {
        }

        /// <summary>
        /// Null means the connection is not saved yet. It is passed to NameValidationFunction so
        /// that an existing connection does not clash with its own current name.
        /// </summary>
        public int? ConnectionId
        {
            get
            {
                return _connectionId;
            }
            set
            {
                _connectionId = value;
                OnPropertyChanged(ConnectionIdPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the connection name
        /// </summary>
        public string ConnectionName
        {
            get
            {
                return _connectionName;
            }
            set
            {
                _connectionName = value;
                OnPropertyChanged(ConnectionNamePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the connection description
        /// </summary>
        public string ConnectionDescription
        {
            get
            {
                return _connectionDescription;
            }
            set
            {
                _connectionDescription = value;
                OnPropertyChanged(ConnectionDescriptionPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the function to be call to check if the connection name is valid
        /// </summary>
        /// <remarks>
        /// Takes as parameter a candidate connection name and the id of the connection (null when new) and return a boolean
        /// true to indicate that the name already exists
        /// </remarks>
        public Func<string, int?, bool> NameValidationFunction
        {
            get
            {
                return _nameValidationFunction;
            }
            set
            {
                _nameValidationFunction = value;
                OnPropertyChanged(NameValidationFunctionPropertyName);
            }
        }

        /// <summary>
        /// Determines whether this instance is valid
        /// </summary>
        /// <returns><c>true</c> when this instance is valid; otherwise, <c>false</c>.</returns>
        public override bool IsValid()
        {
            // Raising PropertyChanged with a null name tells WPF bindings that every property
            // changed. That re-queries each field's validation, so the errors show even on fields
            // the user never touched.
            OnPropertyChanged(null);
            return base.IsValid();
        }

        /// <summary>
        /// Validates the field.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns>Empty string if valid, else an error message</returns>
        protected override string OnValidateField(string fieldName)
        {
            string r = string.Empty;

            // The field name is matched case-insensitively. Only ConnectionName is validated, and
            // any other field, including the description, always returns an empty string.
            if (string.Compare(fieldName, ConnectionNamePropertyName, true) == 0)
            {
                // A name that is null, empty or only whitespace is rejected before the duplicate
                // check runs, so the validation function never sees a blank name.
                if (string.IsNullOrWhiteSpace(ConnectionName))
                {
                    r = My.Resources.ConnectionInformationUserControlResources.ConnectionNameEmpty;
                }
                else if (NameValidationFunction?.Invoke(ConnectionName, ConnectionId) == true)
                {
                    r = My.Resources.ConnectionInformationUserControlResources.ConnectionNameExistsMessage;
                }
            }

            return r;
        }
    }
}
