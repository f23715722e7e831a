/*
 * Builds a scrolling page of labelled numeric editors, a precision-level list and a check box, and
 * exposes each value as a typed property. Each property reads or writes its editor directly, so
 * the control keeps no copy of the values. The constructor adds the rows in order through
 * AddNumber and AddRow, which stack them by advancing nextTop, and places the check box below the
 * last row. Number editors are stored in a dictionary by name, and each property looks its editor
 * up by that same string. PropagableRSHPTypes is the only value with no editor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Configuration.Configuration.Retrieval
{
    /// <summary>
    /// The retrieval parameters of a configuration (weights, punishments, thresholds, precision and the
    /// limits of a search), one editor each, as the indexer configuration form's retrieval page shows them.
    /// </summary>
    public class RetrievalConfiguration : UserControl
    {
        /// <summary>
        /// Scrolling host for every row. It must exist before the first AddNumber call, because
        /// AddRow adds into it.
        /// </summary>
        private readonly Panel table;
        /// <summary>
        /// Top of the next row in pixels. It starts at 8 and grows by 26 per row, so after 15 rows
        /// (14 numbers and the precision level) the check box lands at 8 + 15 × 26 = 398.
        /// </summary>
        private int nextTop = 8;
        /// <summary>
        /// Editors keyed by the strings the properties use. Adding a name twice makes
        /// Dictionary.Add throw, and reading a name that was never added throws
        /// KeyNotFoundException in GetNumber or SetNumber.
        /// </summary>
        private readonly Dictionary<string, NumericUpDown> numbers = new Dictionary<string, NumericUpDown>();
        private readonly CheckBox activateSubArtifactsComparisonCheckBox;
        private readonly ComboBox precisionLevelComboBox;

        public RetrievalConfiguration()
        {
            table = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            // The last argument is the number of decimal places. Weights, punishments and
            // thresholds get 2 and step by 0.01; the artifact limits below get 0 and step by 1.
            AddNumber("TopologySemanticPonderation", "Topology / semantic ponderation", 2);
            AddNumber("KERSHPPonderation", "KEs / relationships ponderation", 2);
            AddNumber("RSHPsDifferentTypePunishment", "Relationships of different type punishment", 2);
            AddNumber("KEsAsymetricPunishment", "KEs asymmetric punishment", 2);
            AddNumber("KEsDifferentArtifactsTypePunishment", "KEs of different artifact type punishment", 2);
            AddNumber("Term_ArtifactPunishment", "Term / artifact punishment", 2);
            AddNumber("ChildrenTermPunishment", "Children term punishment", 2);
            AddNumber("ParentTermPunishment", "Parent term punishment", 2);
            AddNumber("SemanticThreshold", "Semantic threshold", 2);
            AddNumber("TopologyThreshold", "Topology threshold", 2);
            AddNumber("MaxNumberOfArtifactsBeforeNotify", "Max. number of artifacts before notifying", 0);
            AddNumber("MaxNumberOfArtifactsInMemoryForRetrieval", "Max. number of artifacts in memory", 0);
            AddNumber("MaxNumberOfAcceptedArtifacts", "Max. number of accepted artifacts", 0);
            AddNumber("MaxNumberOfArtifactsToProcessInRetrieval", "Max. number of artifacts to process", 0);
            precisionLevelComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
            // The list holds the enum values themselves, so PrecisionLevel can cast SelectedItem
            // straight back.
            precisionLevelComboBox.Items.AddRange(new object[] { RetrievalPrecisionLevel.Low, RetrievalPrecisionLevel.Medium, RetrievalPrecisionLevel.High });
            precisionLevelComboBox.SelectedItem = RetrievalPrecisionLevel.Medium;
            AddRow("Precision level", precisionLevelComboBox);
            // Placed by hand at the current nextTop instead of through AddRow, because the check
            // box carries its own text and needs no label.
            activateSubArtifactsComparisonCheckBox = new CheckBox { Text = "Activate sub-artifacts comparison", Left = 8, Top = nextTop, Width = 420 };
            table.Controls.Add(activateSubArtifactsComparisonCheckBox);
            Controls.Add(table);
        }

        private void AddNumber(string name, string text, int decimalPlaces)
        {
            // Each editor takes values from 0, the NumericUpDown default minimum, up to 1000000.
            // Name is set to the dictionary key.
            NumericUpDown upDown = new NumericUpDown { Name = name, DecimalPlaces = decimalPlaces, Maximum = 1000000, Width = 110, Increment = decimalPlaces > 0 ? 0.01M : 1M };
            numbers.Add(name, upDown);
            AddRow(text, upDown);
        }

        private void AddRow(string text, Control editor)
        {
            // The label sits 3 pixels below the editor's top so the two texts line up. Labels span
            // x 8 to 308, and editors start at 316.
            table.Controls.Add(new Label { Text = text, Left = 8, Top = nextTop + 3, Width = 300 });
            editor.Left = 316;
            editor.Top = nextTop;
            table.Controls.Add(editor);
            nextTop += 26;
        }

        private double GetNumber(string name)
        {
            // Converts the decimal Value to double. The int properties then truncate it with a
            // cast, so 12.0 gives 12.
            return (double)numbers[name].Value;
        }

        private void SetNumber(string name, double value)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for values below 0 or above
            // 1000000, so callers must stay in that range.
            numbers[name].Value = Convert.ToDecimal(value);
        }

        public double TopologySemanticPonderation { get { return GetNumber("TopologySemanticPonderation"); } set { SetNumber("TopologySemanticPonderation", value); } }

        public double KERSHPPonderation { get { return GetNumber("KERSHPPonderation"); } set { SetNumber("KERSHPPonderation", value); } }

        public double RSHPsDifferentTypePunishment { get { return GetNumber("RSHPsDifferentTypePunishment"); } set { SetNumber("RSHPsDifferentTypePunishment", value); } }

        public double KEsAsymetricPunishment { get { return GetNumber("KEsAsymetricPunishment"); } set { SetNumber("KEsAsymetricPunishment", value); } }

        public double KEsDifferentArtifactsTypePunishment { get { return GetNumber("KEsDifferentArtifactsTypePunishment"); } set { SetNumber("KEsDifferentArtifactsTypePunishment", value); } }

        public double Term_ArtifactPunishment { get { return GetNumber("Term_ArtifactPunishment"); } set { SetNumber("Term_ArtifactPunishment", value); } }

        public double ChildrenTermPunishment { get { return GetNumber("ChildrenTermPunishment"); } set { SetNumber("ChildrenTermPunishment", value); } }

        public double ParentTermPunishment { get { return GetNumber("ParentTermPunishment"); } set { SetNumber("ParentTermPunishment", value); } }

        public double SemanticThreshold { get { return GetNumber("SemanticThreshold"); } set { SetNumber("SemanticThreshold", value); } }

        public double TopologyThreshold { get { return GetNumber("TopologyThreshold"); } set { SetNumber("TopologyThreshold", value); } }

        public int MaxNumberOfArtifactsBeforeNotify { get { return (int)GetNumber("MaxNumberOfArtifactsBeforeNotify"); } set { SetNumber("MaxNumberOfArtifactsBeforeNotify", value); } }

        public int MaxNumberOfArtifactsInMemoryForRetrieval { get { return (int)GetNumber("MaxNumberOfArtifactsInMemoryForRetrieval"); } set { SetNumber("MaxNumberOfArtifactsInMemoryForRetrieval", value); } }

        public int MaxNumberOfAcceptedArtifacts { get { return (int)GetNumber("MaxNumberOfAcceptedArtifacts"); } set { SetNumber("MaxNumberOfAcceptedArtifacts", value); } }

        public int MaxNumberOfArtifactsToProcessInRetrieval { get { return (int)GetNumber("MaxNumberOfArtifactsToProcessInRetrieval"); } set { SetNumber("MaxNumberOfArtifactsToProcessInRetrieval", value); } }

        public RetrievalPrecisionLevel PrecisionLevel
        {
            get { return (RetrievalPrecisionLevel)precisionLevelComboBox.SelectedItem; }
            set { precisionLevelComboBox.SelectedItem = value; }
        }

        public bool ActivateSubArtifactsComparison
        {
            get { return activateSubArtifactsComparisonCheckBox.Checked; }
            set { activateSubArtifactsComparisonCheckBox.Checked = value; }
        }

        /// <summary>
        /// The codes of the relationship types along which the retrieval propagates.
        /// </summary>
        public HashSet<int> PropagableRSHPTypes { get; set; } = new HashSet<int>();
    }
}
