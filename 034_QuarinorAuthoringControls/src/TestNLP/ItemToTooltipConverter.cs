/*
 * Turns a SyntaxAnalysisComposite bound in WPF into tooltip content. Convert picks one source in a
 * fixed order. An applied pattern is passed through GetGridTooltipForPattern to TooltipConverter.
 * Failing that, a token uses the item's own GetTermToolTip. Otherwise a plain TextBlock shows
 * FormattedSemanticAnalysis. Any other input value gives null, and ConvertBack always gives null,
 * so conversion is one-way. GetGridTooltipForToken builds a separate two-column layout for a
 * token's term data: an info icon on the left and five title/value text pairs on the right, with
 * placeholder resource strings where term data is missing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;
using Cake.Utilities.Utilities;
using Quarinor.Authoring.Controls.Properties;


namespace Quarinor.Authoring.Controls.TestNLP
{
    public class ItemToTooltipConverter : IValueConverter
    {
        /// <summary>
        /// A null value or a value of any other type falls through to return null, so the binding
        /// receives no tooltip content.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            UIElement retVal = null;
            if (value != null && value is SyntaxAnalysisComposite)
            {
                SyntaxAnalysisComposite item = (SyntaxAnalysisComposite)value;

                if (item != null)
                {
                    // The pattern check comes first, so an item with both a pattern and a token
                    // gets the pattern tooltip; the token is used only when no pattern is applied.
                    if (item.thePatternApplied != null)
                    {
                        retVal = GetGridTooltipForPattern(item.thePatternApplied);
                    }
                    else if (item.theToken != null)
                    {
                        retVal = item.GetTermToolTip();
                    }
                    else
                    {
                        // Fallback when the item has neither a pattern nor a token: the formatted
                        // analysis text, shown unstyled.
                        retVal = new TextBlock() { Text = item.FormattedSemanticAnalysis };
                    }
                }
            }
            return retVal;

        }

        /// <summary>
        /// Reverse conversion is not supported; whatever the input, null is returned, so the
        /// converter only fits one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Returns null unless both the applied pattern and its Pattern are set. Otherwise it hands
        /// the Pattern to a new TooltipConverter, passing null for target type, parameter and
        /// culture, and casts the result. That converter must therefore return a ToolTip or null
        /// for a Pattern, or the cast throws InvalidCastException.
        /// </summary>
        private ToolTip GetGridTooltipForPattern(AppliedPattern patternApplied)
        {
            ToolTip retVal = null;
            Pattern item = null;

            if (patternApplied != null && patternApplied.Pattern != null)
            {
                if (patternApplied.Pattern != null) item = patternApplied.Pattern;

                if (item != null)
                {
                    retVal = (ToolTip)new TooltipConverter().Convert(item, null, null, null);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds an outer grid with an auto-width icon column and a star column, which holds an
        /// inner grid of ten rows. Rows alternate between bold titles and their values for the
        /// input text, term name, internal code, clusters and kind. A null token yields null.
        /// </summary>
        private Grid GetGridTooltipForToken(SyntaxInputInfo token)
        {
            Grid retVal = null;
            if (token != null)
            {
                retVal = new Grid();

                string lText = token.GetText();
                // Each field starts as the NONE resource text, so any detail the token cannot
                // supply still shows a placeholder rather than an empty row.
                string term_nnformat = Quarinor.Authoring.Controls.Properties.Resources.NONE;
                string term_internalcode = Quarinor.Authoring.Controls.Properties.Resources.NONE;
                string term_clustes = Quarinor.Authoring.Controls.Properties.Resources.NONE;
                string term_kind = Quarinor.Authoring.Controls.Properties.Resources.NONE;

                // With a resolved InputTerm, name and code always come from it, while clusters and
                // kind are read only when present. A blank kind here is kept as is.
                if (token.InputInfo != null && token.InputInfo.InputTerm != null)
                {
                    term_nnformat = token.InputInfo.InputTerm.NormalizedNameFormat;
                    term_internalcode = token.InputInfo.InputTerm.InternalCode.ToString();
                    // Clusters are shown only for a non-null, non-empty list; an empty list keeps
                    // the NONE placeholder.
                    if (token.InputInfo.InputTerm.Clusters != null && token.InputInfo.InputTerm.Clusters.Count > 0)
                    {
                        term_clustes = token.InputInfo.InputTerm.All_Clusters_As_String;
                    }
                    if (token.InputInfo.InputTerm.Kind != null)
                    {
                        term_kind = token.InputInfo.InputTerm.Kind.DescriptionFormat;
                    }
                }
                else
                {
                    // Without an InputTerm, only the kind can be filled, from the tag's
                    // DescriptionFormat.
                    if (token.InputInfo != null && token.InputInfo.InputTerm_Tag != null)
                    {
                        term_kind = token.InputInfo.InputTerm_Tag.DescriptionFormat;
                    }
                    // The value is replaced by UNCLASSIFIED_NOUN only if it is null or whitespace
                    // at this point, for example when a tag exists but its DescriptionFormat is
                    // empty.
                    if (string.IsNullOrWhiteSpace(term_kind))
                    {
                        term_kind = Quarinor.Authoring.Controls.Properties.Resources.UNCLASSIFIED_NOUN;
                    }
                }


                ColumnDefinition col1 = new ColumnDefinition();
                ColumnDefinition col2 = new ColumnDefinition();

                // The icon column is sized to its content, and the star column takes all remaining
                // width for the text.
                col1.Width = new GridLength(1, GridUnitType.Auto);
                col2.Width = new GridLength(1, GridUnitType.Star);

                retVal.ColumnDefinitions.Add(col1);
                retVal.ColumnDefinitions.Add(col2);

                Image img = new Image();
                // A pack URI that loads the 16x16 info icon from the component resources of the
                // assembly named in the path.
                Uri uri = new Uri(@"pack://application:,,,/Zaltador.RequirementsEdition;component/Images/Info_16x16.png");
                img.Source = new BitmapImage(uri);
                img.Height = 16;
                img.Width = 16;
                img.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                // Margins of 5 left and top and 10 right keep the icon off the edge and apart from
                // the text column.
                img.Margin = new Thickness(5, 5, 10, 0);
                Grid.SetColumn(img, 0);
                retVal.Children.Add(img);

                // The inner grid sits in column 1 and holds every title and value block added
                // below.
                Grid grid = new Grid();
                Grid.SetColumn(grid, 1);
                retVal.Children.Add(grid);

                // Ten rows match the five title/value pairs filled below. Adding a pair needs two
                // more rows, because WPF places an element whose row index is past the last row
                // into the last row, where it would overlap.
                RowDefinition row1 = new RowDefinition();
                RowDefinition row2 = new RowDefinition();
                RowDefinition row3 = new RowDefinition();
                RowDefinition row4 = new RowDefinition();
                RowDefinition row5 = new RowDefinition();
                RowDefinition row6 = new RowDefinition();
                RowDefinition row7 = new RowDefinition();
                RowDefinition row8 = new RowDefinition();
                RowDefinition row9 = new RowDefinition();
                RowDefinition row10 = new RowDefinition();

                row1.Height = new GridLength(1, GridUnitType.Star);
                row2.Height = new GridLength(1, GridUnitType.Star);
                row3.Height = new GridLength(1, GridUnitType.Star);
                row4.Height = new GridLength(1, GridUnitType.Star);
                row5.Height = new GridLength(1, GridUnitType.Star);
                row6.Height = new GridLength(1, GridUnitType.Star);
                row7.Height = new GridLength(1, GridUnitType.Star);
                row8.Height = new GridLength(1, GridUnitType.Star);
                row9.Height = new GridLength(1, GridUnitType.Star);
                row10.Height = new GridLength(1, GridUnitType.Star);


                grid.RowDefinitions.Add(row1);
                grid.RowDefinitions.Add(row2);
                grid.RowDefinitions.Add(row3);
                grid.RowDefinitions.Add(row4);
                grid.RowDefinitions.Add(row5);
                grid.RowDefinitions.Add(row6);
                grid.RowDefinitions.Add(row7);
                grid.RowDefinitions.Add(row8);
                grid.RowDefinitions.Add(row9);
                grid.RowDefinitions.Add(row10);


                Style headerStyle = new Style(typeof(TextBlock));
                headerStyle.Setters.Add(new Setter(TextBlock.FontWeightProperty, FontWeights.Bold));
                headerStyle.Setters.Add(new Setter(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center));
                headerStyle.Setters.Add(new Setter(TextBlock.TextDecorationsProperty, TextDecorations.Underline));
                headerStyle.Setters.Add(new Setter(TextBlock.MarginProperty, new Thickness(0, 5, 0, 3)));

                // Titles are bold with 3 units above and below and 5 to the right.
                Style titleStyle = new Style(typeof(TextBlock));
                titleStyle.Setters.Add(new Setter(TextBlock.FontWeightProperty, FontWeights.Bold));
                titleStyle.Setters.Add(new Setter(TextBlock.MarginProperty, new Thickness(0, 3, 5, 3)));

                // Values get a 10-unit bottom margin that separates one pair from the next. They
                // wrap at word breaks, and WrapWithOverflow lets a single long word extend past
                // the width.
                Style valueStyle = new Style(typeof(TextBlock));
                valueStyle.Setters.Add(new Setter(TextBlock.MarginProperty, new Thickness(0, 0, 0, 10)));
                valueStyle.Setters.Add(new Setter(TextBlock.TextTrimmingProperty, TextTrimming.WordEllipsis));
                valueStyle.Setters.Add(new Setter(TextBlock.TextWrappingProperty, TextWrapping.WrapWithOverflow));

                // The row index advances after every element, so pair k has its title in row 2k
                // and its value in row 2k+1; for example, the code title lands in row 4 and its
                // value in row 5.
                int row = 0;


                // The first pair shows the raw token text from GetText, which is filled whether or
                // not a term was resolved.
                TextBlock textInputTitle = new TextBlock();
                textInputTitle.Text = Quarinor.Authoring.Controls.Properties.Resources.TOOLTIP_INPUT_TEXT;
                textInputTitle.Style = titleStyle;
                Grid.SetRow(textInputTitle, row);
                grid.Children.Add(textInputTitle);
                row++;

                TextBlock textInputValue = new TextBlock();
                textInputValue.Text = lText;
                textInputValue.Style = valueStyle;
                Grid.SetRow(textInputValue, row);
                grid.Children.Add(textInputValue);
                row++;

                // The term name shows the NormalizedNameFormat, or NONE when no InputTerm exists.
                TextBlock termNameTitle = new TextBlock();
                termNameTitle.Text = Quarinor.Authoring.Controls.Properties.Resources.TOOLTIP_TERM_NAME;
                termNameTitle.Style = titleStyle;
                Grid.SetRow(termNameTitle, row);
               
                grid.Children.Add(termNameTitle);
                row++;

                TextBlock termNameValue = new TextBlock();
                termNameValue.Text = term_nnformat;
                termNameValue.Style = valueStyle;
                Grid.SetRow(termNameValue, row);
         
                grid.Children.Add(termNameValue);
                row++;


                // The internal code shows InternalCode as text, or NONE when no InputTerm exists.
                TextBlock termCodeTitle = new TextBlock();
                termCodeTitle.Text = Quarinor.Authoring.Controls.Properties.Resources.TOOLTIP_CODE;
                termCodeTitle.Style = titleStyle;
                Grid.SetRow(termCodeTitle, row);

                grid.Children.Add(termCodeTitle);
                row++;

                TextBlock termCodeValue = new TextBlock();
                termCodeValue.Text = term_internalcode;
                termCodeValue.Style = valueStyle;
                Grid.SetRow(termCodeValue, row);
                grid.Children.Add(termCodeValue);
                row++;


                // The semantic pair shows the joined cluster string from All_Clusters_As_String.
                TextBlock semanticsTitle = new TextBlock();
                semanticsTitle.Text = Quarinor.Authoring.Controls.Properties.Resources.TOOLTIP_SEMANTIC;
                semanticsTitle.Style = titleStyle;
                Grid.SetRow(semanticsTitle, row);
                grid.Children.Add(semanticsTitle);
                row++;

                TextBlock semanticValue = new TextBlock();
                semanticValue.Text = term_clustes;
                semanticValue.Style = valueStyle;
                Grid.SetRow(semanticValue, row);
                grid.Children.Add(semanticValue);
                row++;

                // The last pair shows the kind from the term or the tag, with the fallbacks chosen
                // above.
                TextBlock kindTitle = new TextBlock();
                kindTitle.Text = Quarinor.Authoring.Controls.Properties.Resources.TOOLTIP_TAG;
                kindTitle.Style = titleStyle;
                Grid.SetRow(kindTitle, row);
               
                grid.Children.Add(kindTitle);
                row++;

                TextBlock kindValue = new TextBlock();
                kindValue.Text = term_kind;
                kindValue.Style = valueStyle;
                Grid.SetRow(kindValue, row);
               
                grid.Children.Add(kindValue);
                // After the final increment, row equals 10, the number of row definitions, so
                // every row is used exactly once.
                row++;
            }
            return retVal;
        }
    }
}
