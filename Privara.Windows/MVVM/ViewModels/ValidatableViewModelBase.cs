// Privara.Windows: view model base that validates its fields through IDataErrorInfo.
// Subclasses answer OnValidateField with an error text, or an empty one when the field is valid.
using System.ComponentModel;
using System.Reflection;

namespace Privara.Windows.MVVM.ViewModels
{
    public abstract class ValidatableViewModelBase : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Name of the first field that failed in the last IsValid call; empty when all passed.
        /// </summary>
        protected string myLasErrorFieldName = string.Empty;

        protected abstract string OnValidateField(string fieldName);

        public string this[string columnName]
        {
            get { return OnValidateField(columnName) ?? string.Empty; }
        }

        public string Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Validates every public readable property of the view model and stops at the first error.
        /// </summary>
        public virtual bool IsValid()
        {
            myLasErrorFieldName = string.Empty;
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                if (!string.IsNullOrEmpty(OnValidateField(property.Name)))
                {
                    myLasErrorFieldName = property.Name;
                    return false;
                }
            }
            return true;
        }
    }
}
