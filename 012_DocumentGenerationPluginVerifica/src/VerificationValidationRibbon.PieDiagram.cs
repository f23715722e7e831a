using System;
using Microsoft.Office.Interop.Word;

namespace Document.Generation.Plugin.VerificationAndValidation
{
    public partial class VerificationValidationRibbon
    {
        /// <summary>
        /// Inserts the status pie diagram placeholder: one label¬value pair per result state, the
        /// title, and one chart config entry (label¬color) per state, followed by an embedded
        /// Excel pie chart whose GUID is appended to the tag. The artifact type tells verification
        /// from validation in the tag; isValidation titles the chart for validation.
        /// </summary>
        private void InsertPieDiagram(string artifactType, bool isValidation)
        {
            try
            {
                this.vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);

                Selection selection = PrepareSelection();

                string title = isValidation ? Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ValidationStatusDiagram
                    : Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationStatusDiagram;

                // "VerifiedLabel¬Verified($TRC_PARM$)...($TRC_PARM$)Title($TRC_PARM$)($TRC_CHARTCONFIG$)VerifiedLabel¬Color..."
                string dataAlternativeText = VerifiedLabelPropertyName + escapeCharacter + VerifiedPropertyName;
                dataAlternativeText += ParameterSeparatorChar + SuggestedAsVerifiedLabelPropertyName + escapeCharacter + SuggestedAsVerifiedPropertyName;
                dataAlternativeText += ParameterSeparatorChar + NotVerifiedLabelPropertyName + escapeCharacter + NotVerifiedPropertyName;
                dataAlternativeText += ParameterSeparatorChar + SuggestedAsNotVerifiedLabelPropertyName + escapeCharacter + SuggestedAsNotVerifiedPropertyName;
                dataAlternativeText += ParameterSeparatorChar + StatusDiagramResultOnGoingLabelName + escapeCharacter + StatusDiagramResultOnGoingPropertyName;
                dataAlternativeText += ParameterSeparatorChar + NotApplicableLabelPropertyName + escapeCharacter + NotApplicablePropertyName;
                dataAlternativeText += ParameterSeparatorChar + NotTreatedLabelPropertyName + escapeCharacter + NotTreatedPropertyName;
                dataAlternativeText += ParameterSeparatorChar + title;
                dataAlternativeText += ParameterSeparatorChar + "($TRC_CHARTCONFIG$)" + VerifiedLabelPropertyName + escapeCharacter + VerifiedColorPropertyName;
                dataAlternativeText += ParameterSeparatorChar + "($TRC_CHARTCONFIG$)" + SuggestedAsVerifiedLabelPropertyName + escapeCharacter + SuggestedAsVerifiedColorPropertyName;
                dataAlternativeText += ParameterSeparatorChar + "($TRC_CHARTCONFIG$)" + NotVerifiedLabelPropertyName + escapeCharacter + NotVerifiedColorPropertyName;
                dataAlternativeText += ParameterSeparatorChar + "($TRC_CHARTCONFIG$)" + SuggestedAsNotVerifiedLabelPropertyName + escapeCharacter + SuggestedAsNotVerifiedColorPropertyName;
                dataAlternativeText += ParameterSeparatorChar + "($TRC_CHARTCONFIG$)" + StatusDiagramResultOnGoingLabelName + escapeCharacter + StatusDiagramResultOnGoingColorName;
                dataAlternativeText += ParameterSeparatorChar + "($TRC_CHARTCONFIG$)" + NotApplicableLabelPropertyName + escapeCharacter + NotApplicableColorPropertyName;
                dataAlternativeText += ParameterSeparatorChar + "($TRC_CHARTCONFIG$)" + NotTreatedLabelPropertyName + escapeCharacter + NotTreatedColorPropertyName;

                string labelResults = string.Format(idendifierCodeFormat, "Chart", "Chart Multielement", artifactType, Guid.NewGuid().ToString());
                labelResults = labelResults + characterSeparator + dataAlternativeText;

                this.deletableControl = this.vstoDocument.Controls.AddRichTextContentControl(selection.Range, labelResults);
                this.deletableControl.Title = title;
                this.deletableControl.LockContents = false;
                this.deletableControl.PlaceholderText = title;
                this.deletableControl.Tag = labelResults;
                this.deletableControl.Range.Select();

                InlineShape inlineShape = this.deletableControl.Range.InlineShapes.AddOLEObject(ClassType: "Excel.Chart");
                inlineShape.Height = 120;
                inlineShape.Width = 300;

                var chartIdentificationString = Guid.NewGuid().ToString();
                this.deletableControl.Tag = deletableControl.Tag + ParameterSeparatorChar + ParameterChartIdentificatorChar + chartIdentificationString;
                inlineShape.AlternativeText = chartIdentificationString;

                Microsoft.Office.Interop.Excel.Workbook workbook = (Microsoft.Office.Interop.Excel.Workbook)inlineShape.OLEFormat.Object;
                workbook.ActiveChart.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlPie;
            }
            catch (Exception ex)
            {
                Core.Logging.CoreLog.GetInstance().WriteException(ex);
            }
        }
    }
}
