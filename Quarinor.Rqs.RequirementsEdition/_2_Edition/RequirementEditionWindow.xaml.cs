using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using Cake.Engine;
using Cake.Indexer;
using Garravik.RmsConnectionManager;
using Quarinor.Bll;
using Quarinor.IndividualMetrics;

namespace Quarinor.Rqs.RequirementsEdition._2_Edition
{
    /// <summary>
    /// Edits one requirement: its text (kept as RTF, as the Office add-ins paste it) with the
    /// quality last assessed for it. On OK the edited text is GetCurrentFormattedText.
    /// </summary>
    public partial class RequirementEditionWindow : Window, IDisposable
    {
        private IRequirementQuality requirement;

        public RequirementEditionWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the requirement of an authoring session; false when there is none to show.
        /// </summary>
        public bool Init(bool showQuality, bool allowEdition, Indexer indexer, CAKERetrieval retrieval, DataBaseManager dbManager,
            TermGroups termGroups, RuleGroups ruleGroups, IRequirementQuality requirementQuality, Window owner,
            QuarinorSessionData sessionData, string headerText, bool readOnly, bool showHeader, bool showDescription,
            string[] similarRequirements, bool showSimilar, bool showInconsistent, string title)
        {
            requirement = requirementQuality;
            if (requirement == null)
            {
                return false;
            }

            Owner = owner;
            if (!string.IsNullOrEmpty(title))
            {
                Title = title;
            }
            txtHeader.Text = showHeader ? (string.IsNullOrEmpty(headerText) ? requirement.Header : headerText) : string.Empty;
            txtHeader.Visibility = showHeader ? Visibility.Visible : Visibility.Collapsed;
            txtQuality.Visibility = showQuality ? Visibility.Visible : Visibility.Collapsed;
            txtQuality.Text = requirement.QualityValue.HasValue
                ? string.Format("Quality {0:0.##} ({1:d})", requirement.QualityValue, requirement.QualityDate)
                : "Not assessed yet";
            rtbRequirement.IsReadOnly = readOnly || !allowEdition;
            SetText(showDescription ? requirement.Description : string.Empty);
            return true;
        }

        /// <summary>
        /// The same for a requirement of a model tool (Rhapsody), whose text is always editable.
        /// </summary>
        public bool InitRequirementWindow4Rhapsody(bool showQuality, Indexer indexer, CAKERetrieval retrieval, DataBaseManager dbManager,
            TermGroups termGroups, RuleGroups ruleGroups, IRequirementQuality requirementQuality, Window owner,
            QuarinorSessionData sessionData, string headerText, bool readOnly, bool showHeader, bool showDescription,
            string[] similarRequirements, bool showSimilar, bool showInconsistent, string title)
        {
            return Init(showQuality, true, indexer, retrieval, dbManager, termGroups, ruleGroups, requirementQuality, owner,
                sessionData, headerText, readOnly, showHeader, showDescription, similarRequirements, showSimilar, showInconsistent, title);
        }

        /// <summary>
        /// The edited text as RTF.
        /// </summary>
        public string GetCurrentFormattedText()
        {
            TextRange content = new TextRange(rtbRequirement.Document.ContentStart, rtbRequirement.Document.ContentEnd);
            using (MemoryStream stream = new MemoryStream())
            {
                content.Save(stream, DataFormats.Rtf);
                return Encoding.Default.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Text given as RTF keeps its formatting; plain text is shown as it is.
        /// </summary>
        private void SetText(string text)
        {
            TextRange content = new TextRange(rtbRequirement.Document.ContentStart, rtbRequirement.Document.ContentEnd);
            if (!string.IsNullOrEmpty(text) && text.StartsWith(@"{\rtf"))
            {
                using (MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(text)))
                {
                    content.Load(stream, DataFormats.Rtf);
                }
            }
            else
            {
                content.Text = text ?? string.Empty;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        public void Dispose()
        {
            requirement = null;
        }
    }
}
