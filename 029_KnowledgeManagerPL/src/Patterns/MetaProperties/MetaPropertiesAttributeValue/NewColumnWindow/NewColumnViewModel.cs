/*
 * Holds the column name and value type chosen in the new-column dialog. Each setter raises a
 * property-change notification, and validation is supplied through the base class's
 * OnValidateField hook. The constructor offers only String and Double and preselects String.
 * OKCommand is assigned by the owning window, which points it at its own confirm logic.
 */
using Cake.Engine.Enums;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Privara.Windows.MVVM.ViewModels;
using Cake.Indexer.PatternsTree;

namespace KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttributeValue.NewColumnWindow
{
    internal class NewColumnViewModel : ValidatableViewModelBase
    {
        #region ColumnNamePropertyName 

        private string _columnName;
        /// <summary>
        /// OnValidateField matches fieldName against this string. It must therefore stay equal to
        /// the property's name, or the empty-name check will never run.
        /// </summary>
        private const string columnNamePropertyName = "ColumnName";

        #endregion

        #region SelectedColumnTypePropertyName

        private METAPROPERTIESIndexValueType _SelectedColumnType;
        private const string SelectedColumnTypePropertyName = "SelectedColumnType";

        #endregion

        public NewColumnViewModel()
        {
            METAPROPERTIESIndexValueType[] types =
                        new METAPROPERTIESIndexValueType[]
                        {
                            METAPROPERTIESIndexValueType.String,
                            METAPROPERTIESIndexValueType.Double,
                        };
            // A new list is built per instance, so changing one dialog's choices leaves the others
            // alone.
            ColumnTypes = new List<METAPROPERTIESIndexValueType>();
            ColumnTypes.AddRange(types);
            SelectedColumnType = METAPROPERTIESIndexValueType.String;
        }

        #region Column name

        public String ColumnName
        {
            get
            {
                return _columnName;
            }
            set
            {
                _columnName = value;
                OnPropertyChanged(columnNamePropertyName);
            }
        }
        #endregion

        #region ColumnType properties

        public List<METAPROPERTIESIndexValueType> ColumnTypes
        {
            get;
            set;
        }

        /// <summary>
        /// The setter notifies even when the value is unchanged, so bound views are refreshed on
        /// every assignment.
        /// </summary>
        public METAPROPERTIESIndexValueType SelectedColumnType
        {
            get
            {
                return _SelectedColumnType;
            }
            set
            {
                _SelectedColumnType = value;
                OnPropertyChanged(SelectedColumnTypePropertyName);
            }
        }

        #endregion

        private ICommand _OKCommand;
        public ICommand OKCommand
        {
            get { return _OKCommand; }
            set
            {
                _OKCommand = value;
                // Notifies with a literal name rather than a constant, so a rename of the property
                // must update this string too.
                OnPropertyChanged("OKCommand");
            }
        }

        /// <summary>
        /// Returns an empty string when the field is valid. ColumnName fails when it is null, empty
        /// or whitespace only, for example "  ". SelectedColumnType has no rule, and any other
        /// field name also yields an empty string.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            String errorMsg = String.Empty;

            switch (fieldName)
            {
                case columnNamePropertyName:
                    if (String.IsNullOrWhiteSpace(ColumnName))
                    {
                        errorMsg = NewColumnResources.EMPTY_NAME_ERROR;
                    }
                    break;
                case SelectedColumnTypePropertyName:
                    break;

            }
            return errorMsg;
        }
    }
}
