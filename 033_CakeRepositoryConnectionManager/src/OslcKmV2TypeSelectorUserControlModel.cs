/*
 * Version-two selector model with no state of its own: an empty constructor, and a validation
 * override that returns an empty string for every field name.
 */
using System;
using Privara.Windows.MVVM.ViewModels;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    public class OslcKmV2TypeSelectorUserControlModel : ValidatableViewModelBase
    {
        #region Object Creation

        public OslcKmV2TypeSelectorUserControlModel()
        {
        }
        #endregion Object Creation
        #region Validation

        protected override string OnValidateField(string fieldName)
        {
            return string.Empty;
        }
        #endregion Validation
    }
}
