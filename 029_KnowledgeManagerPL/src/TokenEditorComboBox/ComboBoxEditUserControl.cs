using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using DevExpress.Xpf.Editors;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL.TokenEditorComboBox
{
    /// <summary>
    /// The token editor: a combo box over the knowledge elements (as tokens) the caller offers, holding one token
    /// or, when not single, several. Its edit value may be set to an element, a token or a list of either.
    /// </summary>
    public class ComboBoxEditUserControl : UserControl
    {
        private bool singleToken = true;

        public ComboBoxEditUserControl()
        {
            ComboBox = new ComboBoxEditEx();
            ComboBox.EditValueChanged += ComboBox_EditValueChanged;
            Content = ComboBox;
        }

        public ComboBoxEditEx ComboBox { get; private set; }

        /// <summary>
        /// The semantic item the offered elements were filtered by (their clusters descend from it).
        /// </summary>
        public SemanticItem SemanticItemToFilter { get; set; }

        /// <summary>
        /// Whether the advanced view of the window hosting the control is on.
        /// </summary>
        public bool UIAdvancedMode { get; set; }

        /// <summary>
        /// Raised with the tokens once the edit value changes.
        /// </summary>
        public event EventHandler<List<IGenericContainer>> TokensSelectedChangeHandler;

        public List<IGenericContainer> SelectedTokens
        {
            get { return ToTokens(ComboBox.EditValue); }
        }

        public IGenericContainer SelectedToken
        {
            get { return SelectedTokens.FirstOrDefault(); }
        }

        /// <summary>
        /// A token is given, and only one when the control holds a single token.
        /// </summary>
        public bool IsValid
        {
            get
            {
                int count = SelectedTokens.Count;
                return count > 0 && (!singleToken || count == 1);
            }
        }

        /// <summary>
        /// Offers the tokens (of the language only when filterByLanguage and a language are given) and starts with
        /// the selected ones.
        /// </summary>
        public void Init(DataStore dataStore,
            List<IGenericContainer> selectedTokens,
            bool singleToken,
            bool autoComplete,
            bool isTextEditable,
            SemanticItem semantic,
            ObservableCollection<IGenericContainer> tokens,
            bool filterByLanguage,
            Language language)
        {
            this.singleToken = singleToken;
            ComboBox.AutoComplete = autoComplete;
            ComboBox.IsTextEditable = isTextEditable;
            IEnumerable<IGenericContainer> offered = tokens ?? new ObservableCollection<IGenericContainer>();
            if (filterByLanguage && language != null)
            {
                offered = offered.Where(t => !(t.CakeElement is Term) || ((Term)t.CakeElement).Language == null || ((Term)t.CakeElement).Language == language);
            }
            ComboBox.ItemsSource = offered.ToList();
            ComboBox.EditValue = selectedTokens;
        }

        /// <summary>
        /// The tokens an edit value stands for: a token, an element (made a token) or a list of either; none for null.
        /// </summary>
        internal static List<IGenericContainer> ToTokens(object editValue)
        {
            List<IGenericContainer> tokens = new List<IGenericContainer>();
            IEnumerable values = editValue as IEnumerable;
            if (values == null || editValue is string)
            {
                values = new[] { editValue };
            }
            foreach (object value in values)
            {
                IGenericContainer token = value as IGenericContainer ?? (value as CAKEElement).BuildGenericContainer();
                if (token != null)
                {
                    tokens.Add(token);
                }
            }
            return tokens;
        }

        private void ComboBox_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            EventHandler<List<IGenericContainer>> handler = TokensSelectedChangeHandler;
            if (handler != null)
            {
                handler(this, SelectedTokens);
            }
        }
    }
}
