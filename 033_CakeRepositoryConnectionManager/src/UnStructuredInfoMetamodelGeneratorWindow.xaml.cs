/*
 * Hosts a modal WPF dialog that edits one parsing configuration for unstructured text: a regular
 * expression, pattern and anti-pattern selections, indexing patterns and several enum and flag
 * options. Init wires the pattern controls and commands. If the given file exists, Init then reads
 * it as UnstructuredModelData and pushes its first row into the view model and controls through
 * SetConfigurationFromRow. Accept and ExportConfigurations both run Validate and then
 * GetUnstructuredModel, which builds a fresh single-row model from the current UI state. Pattern
 * selections travel inside that row as XML strings of codes, written by
 * SerializePatternGroupsAndPatterns and resolved back to engine objects by the two deserializers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using Cake.Engine;
using Cake.Utilities;
using Cake.RepositoryConnectionManager.My.Resources;
using Privara.Windows.MVVM.Commands;
using OSLC.Km.Parsers.UnstructuredInfo;
using InMemoryGrammarParser = OSLC.Km.Parsers.UnstructuredInfo.UnstructuredModelData.TypeParseRow;

namespace Cake.RepositoryConnectionManager
{
    public partial class UnStructuredInfoMetamodelGeneratorWindow : Window
    {
        /// <summary>
        /// Path of the configuration file. It starts as the path given to Init and is replaced by a
        /// generated temporary path when Accept runs without one.
        /// </summary>
        private string _unstructuredParsingOptionsFileName;

        public UnStructuredInfoMetamodelGeneratorWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets the caller read the path that Accept actually wrote to, including a generated
        /// temporary path, once the dialog has closed.
        /// </summary>
        public string UnstructuredParsingOptionsFileName
        {
            get
            {
                return _unstructuredParsingOptionsFileName;
            }
        }

        /// <summary>
        /// Engine passed to Init. It is used to initialise the pattern controls and to resolve
        /// stored pattern and group codes back into objects.
        /// </summary>
        private CAKEEngine engine;

        /// <summary>
        /// The three pattern controls are first initialised empty. SetConfigurationFromRow may
        /// later re-initialise them with the sets loaded from the file. The commands are assigned
        /// before any file is read, so they exist even when loading fails.
        /// </summary>
        public bool Init(ImageSource logo, ImageSource background, string unstructuredParsingOptionsFileName, CAKEEngine engine, bool canUseCustomOntology, string ontologyName, Window owner)
        {
            patternGroupsAndPatternUserControl.SelectionHasBeenChangedNotification += () =>
            {
                // Recomputed on every selection change: true when the main pattern control holds
                // at least one pattern or at least one pattern group.
                ViewModel.AreTherePatternsSelected = patternGroupsAndPatternUserControl != null && ((patternGroupsAndPatternUserControl.Patterns != null && patternGroupsAndPatternUserControl.Patterns.Count > 0) || (patternGroupsAndPatternUserControl.PatternGroups != null && patternGroupsAndPatternUserControl.PatternGroups.Count > 0));
            };

            bool result = false;

            //Indicate the owner window for the modal dialog
            this.Owner = owner;

            quarinorBanner.Init(logo, background);

            this.engine = engine;
            _unstructuredParsingOptionsFileName = unstructuredParsingOptionsFileName;

            ViewModel.IsUseCustomOntologyNameVisible = canUseCustomOntology;
            ViewModel.ConnectedOntologyName = ontologyName;

            antiPatternGroupsAndPatternUserControl.Init(engine, allowAddObject: true, isDragAndDropFromEngineEnabled: false, patternGroupsDestinationDragAndDrop: null, patternDestinationDragAndDrop: null, patternsActions: null, externalIconForWorkProductGraph: null);
            patternGroupsAndPatternUserControl.Init(engine, allowAddObject: true, isDragAndDropFromEngineEnabled: false, patternGroupsDestinationDragAndDrop: null, patternDestinationDragAndDrop: null, patternsActions: null, externalIconForWorkProductGraph: null);
            indexingPatternGroupsAndPatternUserControl.Init(engine, allowAddObject: true, isDragAndDropFromEngineEnabled: false, patternGroupsDestinationDragAndDrop: null, patternDestinationDragAndDrop: null, patternsActions: null, externalIconForWorkProductGraph: null);

            ViewModel.AcceptCommand = new DelegateCommand<object>(obj => Accept());
            ViewModel.CancelCommand = new DelegateCommand<object>(obj => Cancel());
            ViewModel.ExportCommand = new DelegateCommand<object>(obj => ExportConfigurations());

            // Loading is skipped for a blank or missing path, and the dialog then keeps its
            // default values.
            if (!string.IsNullOrWhiteSpace(unstructuredParsingOptionsFileName) && File.Exists(unstructuredParsingOptionsFileName))
            {
                var unstructuredModel = new UnstructuredModelData();
                try
                {
                    // The reader rejects DTDs and has no resolver, so the file cannot pull in
                    // external resources while it is parsed.
                    using (var reader = XmlReader.Create(unstructuredParsingOptionsFileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        unstructuredModel.ReadXml(reader);
                    }

                    // Only the first TypeParse row is applied. Any further rows in the file are
                    // ignored.
                    if (unstructuredModel?.TypeParse?.Rows.Count > 0)
                    {
                        SetConfigurationFromRow(unstructuredModel.TypeParse?.FirstOrDefault());
                    }
                }
                catch (Exception ex)
                {
                    // A read or parse failure is only logged, and the dialog opens with whatever
                    // state had been set before the exception.
                    LogV15.GetInstance().WriteException(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Applies one stored row to the UI. Blocks run regex, then anti-pattern, then pattern, and
        /// each present block overwrites SelectedTabPageIndex. The last block that applies decides
        /// the tab shown: a row with both a regex and patterns ends on tab 1.
        /// </summary>
        private void SetConfigurationFromRow(UnstructuredModelData.TypeParseRow dr)
        {
            if (dr != null)
            {
                // The Is…Null check guards a column that may hold no value before its string is
                // read.
                if (!dr.IsRegExpNull() && !string.IsNullOrEmpty(dr.RegExp))
                {
                    ViewModel.SelectedTabPageIndex = 3;
                    regExTextBox.Document.Blocks.Clear();
                    regExTextBox.Document.Blocks.Add(new Paragraph(new Run(dr.RegExp)));
                }

                // An empty string means no anti-patterns were saved, because the serializer
                // returns an empty string for an empty selection.
                if (!string.IsNullOrEmpty(dr.AntiPattern))
                {
                    ViewModel.SelectedTabPageIndex = 2;
                    HashSet<Pattern_Group> pgSet = null;
                    HashSet<Pattern> pSet = null;
                    DeserializePatternGroupsAndPatternsFromXmlConfiguration(dr.AntiPattern, ref pgSet, ref pSet);
                    antiPatternGroupsAndPatternUserControl.Init(engine, true, false, pgSet, pSet);
                }

                if (!string.IsNullOrEmpty(dr.Pattern))
                {
                    ViewModel.SelectedTabPageIndex = 1;
                    HashSet<Pattern_Group> pgSet = null;
                    HashSet<Pattern> pSet = null;
                    DeserializePatternGroupsAndPatternsFromXmlConfiguration(dr.Pattern, ref pgSet, ref pSet);
                    patternGroupsAndPatternUserControl.Init(engine, true, false, pgSet, pSet);
                }

                // Stored integers are turned into strings and parsed into the enums. A stored
                // Level of 2 becomes "2" and then the enum member whose underlying value is 2. On
                // a failed parse, TryParse writes the enum's default value into the out variable,
                // and that default is what is assigned back.
                var level = ViewModel.Level;
                Enum.TryParse(dr.Level.ToString(), out level);
                ViewModel.Level = level;
                var filterType = ViewModel.FilterType;
                Enum.TryParse(dr.TypeMatchFIlter.ToString(), out filterType);
                ViewModel.FilterType = filterType;
                var extractionMethod = ViewModel.ExtractionMethod;
                Enum.TryParse(dr.ExtractorType.ToString(), out extractionMethod);
                ViewModel.ExtractionMethod = extractionMethod;
                var matchType = ViewModel.MatchType;
                Enum.TryParse(dr.MatchConfig.ToString(), out matchType);
                ViewModel.MatchType = matchType;

                if (!dr.IsCharacterToRemoveNull() && !string.IsNullOrEmpty(dr.CharacterToRemove))
                {
                    string[] cArr = null;
                    // Reverses GetStringsToRemove, which puts the separator after every item.
                    // "a<SQACHARACTERSEPARATOR>b<SQACHARACTERSEPARATOR>" splits into "a", "b" and
                    // a trailing empty entry, and RemoveEmptyEntries drops that empty entry.
                    cArr = dr.CharacterToRemove.Split(new[] { "<SQACHARACTERSEPARATOR>" }, StringSplitOptions.RemoveEmptyEntries);

                    if (cArr != null && cArr.Count() > 0)
                    {
                        charactersToRemove.EditValue = cArr;
                    }
                }

                // A missing ProcessStyles value reads as unchecked.
                ViewModel.IsIncludeStyleNameInfomationChecked = !dr.IsProcessStylesNull() && dr.ProcessStyles;
                // ProcessTables is stored as text ("True" or "False", from bool.ToString). It
                // stays false when the value is missing or cannot be parsed.
                bool processTables = false;
                if (!dr.IsProcessTablesNull())
                {
                    bool.TryParse(dr.ProcessTables, out processTables);
                }
                ViewModel.IsParseTableParagrpahsChecked = processTables;
                ViewModel.IsProcessInfoAsSrlChecked = !dr.IsIsArtifactNull() && dr.IsArtifact;

                // Indexing patterns are restored only when the artifact flag is set. This mirrors
                // GetUnstructuredModel, which writes PatternIndexing only in that case.
                if (ViewModel.IsProcessInfoAsSrlChecked)
                {
                    HashSet<Pattern_Group> pgSet = null;
                    HashSet<Pattern> pSet = null;
                    DeserializePatternGroupsAndPatternsFromXmlConfiguration(dr.PatternIndexing, ref pgSet, ref pSet);
                    indexingPatternGroupsAndPatternUserControl.Init(engine, true, false, pgSet, pSet);
                }
            }
        }

        /// <summary>
        /// Both helpers read the same XML string independently, and each keeps only its own kind of
        /// entry, so a single string yields the two sets.
        /// </summary>
        private void DeserializePatternGroupsAndPatternsFromXmlConfiguration(string xmlString, ref HashSet<Pattern_Group> patternGroups, ref HashSet<Pattern> patterns)
        {
            patterns = DeserializePatternsFromXmlConfiguration(xmlString, engine);
            patternGroups = DeserializePatternGroupsFromXmlConfiguration(xmlString, engine);
        }

        /// <summary>
        /// Builds a new single-row model from the current UI state. It never reuses the model read
        /// at startup, so it reflects only what the dialog now shows.
        /// </summary>
        private UnstructuredModelData GetUnstructuredModel()
        {
            var result = new UnstructuredModelData();
            // The row is created detached from its table. It joins the table only through
            // AddTypeParseRow at the end, so WriteXml includes it only after that call.
            InMemoryGrammarParser row = (InMemoryGrammarParser)result.TypeParse.NewRow();

            var regEx = GetRegEx();
            if (!string.IsNullOrEmpty(regEx))
            {
                // Type starts at 1 when a regex is present. A pattern selection below overrides it
                // to 2, so a row with both a regex and patterns gets Type 2 while still keeping
                // RegExp.
                row.Type = 1;
                row.RegExp = regEx;
            }
            if ((patternGroupsAndPatternUserControl.Patterns != null && patternGroupsAndPatternUserControl.Patterns.Count > 0) || (patternGroupsAndPatternUserControl.PatternGroups != null && patternGroupsAndPatternUserControl.PatternGroups.Count > 0))
            {
                row.Type = 2;
                row.Pattern = SerializePatternGroupsAndPatterns(patternGroupsAndPatternUserControl.PatternGroups, patternGroupsAndPatternUserControl.Patterns);
            }
            // Anti-patterns are always serialized. An empty selection produces an empty string,
            // which SetConfigurationFromRow treats as absent.
            row.AntiPattern = SerializePatternGroupsAndPatterns(antiPatternGroupsAndPatternUserControl.PatternGroups, antiPatternGroupsAndPatternUserControl.Patterns);
            row.Level = (int)ViewModel.Level;
            row.MatchConfig = (int)ViewModel.MatchType;
            // These two enums are stored as numeric strings. An extraction method with underlying
            // value 1 is written as "1" and parsed back the same way on load.
            row.TypeMatchFIlter = ((int)ViewModel.FilterType).ToString();
            row.ExtractorType = ((int)ViewModel.ExtractionMethod).ToString();
            row.IsArtifact = ViewModel.IsProcessInfoAsSrlChecked;
            if (ViewModel.IsProcessInfoAsSrlChecked)
            {
                row.PatternIndexing = SerializePatternGroupsAndPatterns(indexingPatternGroupsAndPatternUserControl.PatternGroups, indexingPatternGroupsAndPatternUserControl.Patterns);
            }
            row.ProcessStyles = ViewModel.IsIncludeStyleNameInfomationChecked;
            // Every item in the token editor, including the last one, is followed by the
            // separator.
            row.CharacterToRemove = GetStringsToRemove();
            // Stored as "True" or "False" to match the bool.TryParse used on load.
            row.ProcessTables = ViewModel.IsParseTableParagrpahsChecked.ToString();
            result.TypeParse.AddTypeParseRow(row);
            return result;
        }

        /// <summary>
        /// Returns the whole rich-text content with line breaks removed. A paragraph "a+" reads
        /// from the TextRange as "a+" plus a line break and comes back as "a+". Several paragraphs
        /// are joined into one expression.
        /// </summary>
        private string GetRegEx()
        {
            string regEx = null;
            if (regExTextBox.Document != null && regExTextBox.Document.ContentStart != null && regExTextBox.Document.ContentEnd != null)
            {
                var tr = new TextRange(regExTextBox.Document.ContentStart, regExTextBox.Document.ContentEnd);
                regEx = tr.Text;
                if (!string.IsNullOrEmpty(regEx))
                {
                    regEx = regEx.Replace(Environment.NewLine, string.Empty);
                }
            }

            return regEx;
        }

        private string GetStringsToRemove()
        {
            string result = string.Empty;
            // The token editor's value may be a List<object> after editing or the string array
            // set on load, so it is read as any enumerable.
            var values = charactersToRemove.EditValue as System.Collections.IEnumerable;
            if (values != null)
            {
                // Cast<object> copes with both shapes described above. Each item is written
                // through its string form.
                var characters = values.Cast<object>().ToArray();
                for (int index = 0; index < characters.Length; index++)
                {
                    var item = characters[index];
                    result = result + item + "<SQACHARACTERSEPARATOR>";
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null for an empty string. Otherwise it returns a set of the entries marked as
        /// Pattern whose codes the engine can resolve. Codes the engine does not resolve are
        /// dropped without notice, and duplicate objects collapse in the HashSet.
        /// </summary>
        private HashSet<Pattern> DeserializePatternsFromXmlConfiguration(string xmlString, CAKEEngine engine)
        {
            HashSet<Pattern> result = null;

            if (string.Compare(xmlString, string.Empty, true) != 0)
            {
                result = new HashSet<Pattern>();

                List<CustomSerializableEnginePatternGroup> list = null;
                var xs = new XmlSerializer(typeof(List<CustomSerializableEnginePatternGroup>));
                using (var tr = XmlReader.Create(new StringReader(xmlString), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    var obj = xs.Deserialize(tr);
                    if (obj != null)
                    {
                        list = (List<CustomSerializableEnginePatternGroup>)obj;
                    }
                }

                if (list?.Count > 0)
                {
                    foreach (var item in list)
                    {
                        if (item.Type == (int)CustomSerializableEnginePatternGroup.PatternType.Pattern)
                        {
                            var p = engine.PatternFromCode(item.Code);
                            if (p != null)
                            {
                                result.Add(p);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same as the pattern deserializer, except that it keeps entries marked as Pattern_Group
        /// and resolves them with Pattern_GroupFromCode.
        /// </summary>
        private HashSet<Pattern_Group> DeserializePatternGroupsFromXmlConfiguration(string xmlString, CAKEEngine engine)
        {
            HashSet<Pattern_Group> result = null;

            if (string.Compare(xmlString, string.Empty, true) != 0)
            {
                result = new HashSet<Pattern_Group>();

                List<CustomSerializableEnginePatternGroup> list = null;
                var xs = new XmlSerializer(typeof(List<CustomSerializableEnginePatternGroup>));
                using (var tr = XmlReader.Create(new StringReader(xmlString), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    var obj = xs.Deserialize(tr);
                    if (obj != null)
                    {
                        list = (List<CustomSerializableEnginePatternGroup>)obj;
                    }
                }

                if (list != null && list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        if (item.Type == (int)CustomSerializableEnginePatternGroup.PatternType.Pattern_Group)
                        {
                            var p = engine.Pattern_GroupFromCode(item.Code);
                            if (p != null)
                            {
                                result.Add(p);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes groups first and then patterns as one XML list of code, text and kind entries.
        /// Groups store their Name and patterns their Description. Null items are skipped. An empty
        /// result produces an empty string, not an empty XML list, which the loaders use to detect
        /// "nothing saved".
        /// </summary>
        public string SerializePatternGroupsAndPatterns(IEnumerable<Pattern_Group> patternGroups, IEnumerable<Pattern> patterns)
        {
            string result = string.Empty;
            var list = new List<CustomSerializableEnginePatternGroup>();

            if (patternGroups != null && patternGroups.Count() > 0)
            {
                foreach (var pattern in patternGroups)
                {
                    if (pattern != null)
                    {
                        list.Add(new CustomSerializableEnginePatternGroup(pattern.InternalCode, pattern.Name, CustomSerializableEnginePatternGroup.PatternType.Pattern_Group));
                    }
                }
            }

            if (patterns != null && patterns.Count() > 0)
            {
                foreach (var pattern in patterns)
                {
                    if (pattern != null)
                    {
                        list.Add(new CustomSerializableEnginePatternGroup(pattern.InternalCode, pattern.Description, CustomSerializableEnginePatternGroup.PatternType.Pattern));
                    }
                }
            }

            if (list.Count > 0)
            {
                using (var sw = new StringWriter())
                {
                    var xs = new XmlSerializer(list.GetType());
                    xs.Serialize(sw, list);
                    result = sw.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Runs validation, builds the model and writes it, then sets DialogResult to true, which
        /// closes the modal dialog. A save failure is logged and reported, and the dialog stays
        /// open.
        /// </summary>
        private void Accept()
        {
            string message = string.Empty;
            if (Validate(ref message))
            {
                var configuration = GetUnstructuredModel();
                if (configuration != null)
                {
                    try
                    {
                        if (string.IsNullOrWhiteSpace(_unstructuredParsingOptionsFileName))
                        {
                            // GetTempFileName creates an empty file. Only a name with the
                            // ".sqatxtconfig" extension is kept, so the created file itself is
                            // deleted on a best-effort basis, and a failed delete is ignored.
                            var tmpFileName = Path.GetTempFileName();
                            _unstructuredParsingOptionsFileName = Path.ChangeExtension(tmpFileName, ".sqatxtconfig");
                            //We delete the original filename
                            try
                            {
                                File.Delete(tmpFileName);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // The chosen path is stored in the field before writing, so
                        // UnstructuredParsingOptionsFileName reports it to the caller.
                        configuration.WriteXml(_unstructuredParsingOptionsFileName);
                        this.DialogResult = true;
                    }
                    catch (Exception ex)
                    {
                        GenericLog.GetInstance().WriteException(ex);
                        MessageBox.Show(Window.GetWindow(this), UnStructuredInfoMetamodelGeneratorWindowResources.CANNOT_SAVE_FILE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(Window.GetWindow(this), UnStructuredInfoMetamodelGeneratorWindowResources.NoDataToSave, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(Window.GetWindow(this), message, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Closes with DialogResult false only after the user confirms with Yes. Answering No
        /// leaves the dialog open and unchanged.
        /// </summary>
        private void Cancel()
        {
            if (MessageBox.Show(Window.GetWindow(this), UnStructuredInfoMetamodelGeneratorWindowResources.CloseWindowText, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                this.DialogResult = false;
            }
        }

        /// <summary>
        /// Collects every failure message, one per line, so that an invalid regex and a missing
        /// pattern selection are reported together. The caller shows the combined text.
        /// </summary>
        private bool Validate(ref string errorMessage)
        {
            errorMessage = string.Empty;
            var messages = new System.Text.StringBuilder();
            bool valid = true;

            // The regex is compiled only when the extraction method is not CustomConfiguration. An
            // empty regex passes.
            if (ViewModel.ExtractionMethod != TextualParsingEnums.ExtractionMethod.CustomConfiguration)
            {
                var regEx = GetRegEx();
                if (!string.IsNullOrEmpty(regEx))
                {
                    valid = ValidateRegularExpression(regEx);
                    if (!valid)
                    {
                        messages.AppendLine(UnStructuredInfoMetamodelGeneratorWindowResources.RegularExpressionInvalid);
                    }
                }
            }

            // Unless the filter type is NoPatterns, at least one pattern or pattern group must be
            // selected in the main pattern control. Anti-pattern and indexing selections do not
            // count.
            if (ViewModel.FilterType != TextualParsingEnums.FilterType.NoPatterns)
            {
                if ((patternGroupsAndPatternUserControl.Patterns == null || patternGroupsAndPatternUserControl.Patterns.Count == 0) & (patternGroupsAndPatternUserControl.PatternGroups == null || patternGroupsAndPatternUserControl.PatternGroups.Count == 0))
                {
                    messages.AppendLine(UnStructuredInfoMetamodelGeneratorWindowResources.PatternsEmpty);
                    valid = false;
                }
            }

            errorMessage = messages.ToString();
            return valid;
        }

        /// <summary>
        /// Checks the syntax by constructing a Regex. A malformed expression such as "(ab" throws,
        /// and the catch turns that into false.
        /// </summary>
        private bool ValidateRegularExpression(string regexp)
        {
            bool result = true;
            try
            {
                if (!string.IsNullOrEmpty(regexp) || regexp.Trim().Length > 0)
                {
                    var re = new Regex(regexp);
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Uses the same validation and model building as Accept, but writes to a path the user
        /// picks. It neither closes the dialog nor changes the stored file name. If the save dialog
        /// is cancelled, nothing is written.
        /// </summary>
        private void ExportConfigurations()
        {
            string message = string.Empty;
            if (Validate(ref message))
            {
                var configuration = GetUnstructuredModel();
                if (configuration != null)
                {
                    var saveFileDialog = new SaveFileDialog();
                    saveFileDialog.FileName = "UnstructuredSchema";
                    saveFileDialog.DefaultExt = UnStructuredInfoMetamodelGeneratorWindowResources.XmlExtension;
                    saveFileDialog.Filter = string.Format(My.Resources.Resources.SQATextualTemplateFilter, WindowExtension.GetCurrentExeTitle());
                    if (saveFileDialog.ShowDialog() == true)
                    {
                        configuration.WriteXml(saveFileDialog.FileName);
                    }
                }
                else
                {
                    MessageBox.Show(Window.GetWindow(this), UnStructuredInfoMetamodelGeneratorWindowResources.NoDataToSave, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(Window.GetWindow(this), message, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void PageView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
