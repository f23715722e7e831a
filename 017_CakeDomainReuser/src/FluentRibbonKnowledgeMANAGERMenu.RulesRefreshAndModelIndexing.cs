/*
 * Reloads the rule engine for whichever rule views are already open, turns an external model file
 * into an engine artifact for review, and imports terminology from a spreadsheet window.
 * IndexModel picks a parser from the chosen file's extension. Most Index methods parse the file,
 * convert the first parsed artifact with an OSLCRSHP2Cake visitor bound to dataStore.Engine, and
 * pass the result to ShowIndexingResultsInWpfWindow. The CSV paths read a semicolon-separated file
 * into a DataTable and group its rows into artifacts by the second column. Every method here works
 * through the shared dataStore field and its Engine.
 */
namespace Cake.DomainReuser

{
    using System;

    using System.Collections.Generic;

    using System.ComponentModel;


    using System.Linq;


    using System.Runtime.CompilerServices;

    using Fluent;

    using System.Windows;

    using System.Windows.Controls;


    using System.Windows.Documents;

    using System.Windows.Forms.Integration;


    using Microsoft.Win32;



    using Cake.Engine.Enums;

    using System.IO;

    using System.Data.OleDb;

    using Cake.SpecialSentenceManager;


    using System.Collections.ObjectModel;


    using Newtonsoft.Json;

    using Cake.DomainReuser.BLL;
    using Cake.Engine;
    using Cake.Utilities;





    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged

    {

        #region RBS methods

        /// <summary>
        /// Reinitialises the RBS engine at most once, and only when at least one of the rules,
        /// groups or tasks controls has been created, then refreshes each created control. Any
        /// exception is logged and swallowed, so the caller never sees it, and controls after the
        /// failing step are left unrefreshed.
        /// </summary>
        private void RefreshRulesUIAfterCopyTo()
        {
            try
            {
                // Set by whichever branch reloads first. For example, with the rules and tasks
                // controls created but not the groups control, the rules branch calls
                // InitRBSEngine and the tasks branch skips it.
                var isLoaded = false;
                Cake.RBS.PL.RBS.RBSRulesUserControl_Winforms controlRules = GetRbsRulesControlIfCreated();
                if (controlRules != null)
                {
                    // The engine is reloaded before Refresh, so the control redraws after the
                    // reload has run.
                    dataStore.InitRBSEngine(true, true);
                    isLoaded = true;
                    controlRules.Refresh();
                }
                Cake.RBS.PL.RBS.Groups.RBS_RuleGroupsUserControl_Winforms controlGroups = GetRbsGroupsControlIfCreated();
                if (controlGroups != null)
                {
                    if (!isLoaded)
                    {
                        dataStore.InitRBSEngine(true, true);
                        isLoaded = true;
                    }
                    controlGroups.Refresh();
                }
                Cake.RBS.PL.RBS.Tasks.RBS_TasksUserControl_Winforms controlTasks = GetRbsTasksControlIfCreated();
                if (controlTasks != null)
                {
                    if (!isLoaded)
                    {
                        dataStore.InitRBSEngine(true, true);
                        isLoaded = true;
                    }
                    controlTasks.Refresh();
                }
            }
            catch (Exception ex)
            {
                Engine.GenericLog.GetInstance().WriteException(ex);
            }
        }

        #endregion

        #region IndexOntology

        /// <summary>
        /// Runs only when the full-KM check passes, and opens the ontology settings dialog modally,
        /// owned by this window. With UseOwlApi, all selected paths are parsed together with JENA
        /// processing into one artifact, which is converted as a domain artifact. Otherwise,
        /// several paths are parsed one at a time and attached under a new container artifact,
        /// while a single path is converted directly. In both non-OwlApi cases, DomainArtifactSave
        /// chooses VisitDomainArtifact over Visit.
        /// </summary>
        private void IndexOntology_OwlTurtle()
        {
            if (Program.CheckFullKMForThisOperation())
            {

                DomainReuser.IndexingAndSearch.Indexing.TestNLP.v17.OwlOntologySettings.WpfOwlOntology wpfOwlOntology = new IndexingAndSearch.Indexing.TestNLP.v17.OwlOntologySettings.WpfOwlOntology();
                wpfOwlOntology.Owner = this;
                wpfOwlOntology.Init();
                var res = wpfOwlOntology.ShowDialog();

                // GetValueOrDefault(false) treats a null dialog result as a cancel. An OK with no
                // selected paths also does nothing.
                if (res.GetValueOrDefault(false) == true && wpfOwlOntology.SelectedPaths != null && wpfOwlOntology.SelectedPaths.Count > 0)
                {
                    var trcOwlProcessor = new Oslc.Km.Parsers.Owl.TrcOwlProcessor();

                    SRL.Artifact artifact = null;

                    Cake.Engine.Artifact domainArtifact;

                    var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
                    if (wpfOwlOntology.UseOwlApi)
                    {
                        artifact = trcOwlProcessor.ParseOntologyFileWithOwlApi(wpfOwlOntology.SelectedPaths, Oslc.Km.Parsers.Owl.OwlProcessingType.TypeOwlProcessing.JENA);
                        domainArtifact = rshp2cake.VisitDomainArtifact(artifact);
                    }
                    else
                    {
                        {
                            ArtifactType ontCollType;
                            int idx = 1;
                            // With two or more files, a container artifact of type "Ontology
                            // Collection" named "Imported Ontologies" is created in the engine to
                            // hold each converted file.
                            if (wpfOwlOntology.SelectedPaths.Count > 1)
                            {
                                ontCollType = new ArtifactType(dataStore.Engine, "Ontology Collection");
                                domainArtifact = new Cake.Engine.Artifact(dataStore.Engine, "Imported Ontologies", ontCollType, workingLanguage: dataStore.Engine.WorkingLanguage);
                                foreach (var item in wpfOwlOntology.SelectedPaths)
                                {
                                    artifact = trcOwlProcessor.ParseOntologyFile(item);
                                    Engine.Artifact axml;

                                    if (wpfOwlOntology.DomainArtifactSave)
                                    {
                                        axml = rshp2cake.VisitDomainArtifact(artifact);
                                    }
                                    else
                                    {
                                        axml = rshp2cake.Visit(artifact, null);
                                    }
                                    // Links the container to the converted child, passing the
                                    // running position both as a byte and as an int. The third
                                    // file gets 3 in both. Because the byte cast is unchecked, the
                                    // 256th file would get byte 0 but int 256. The KE instance
                                    // itself is not kept here.
                                    var ke = new Cake.Engine.KE(domainArtifact, axml, (byte)idx, idx);
                                    idx++;

                                }
                            }
                            else
                            {
                                // Count is already known to be exactly one here, so FirstOrDefault
                                // returns the single selected path.
                                artifact = trcOwlProcessor.ParseOntologyFile(wpfOwlOntology.SelectedPaths.FirstOrDefault());
                                if (wpfOwlOntology.DomainArtifactSave)
                                {
                                    domainArtifact = rshp2cake.VisitDomainArtifact(artifact);
                                }
                                else
                                {
                                    domainArtifact = rshp2cake.Visit(artifact, null);
                                }
                            }
                        }


                    }

                    // Every branch above assigns domainArtifact before this point, so the results
                    // window always receives the converted artifact.
                    ShowIndexingResultsInWpfWindow(domainArtifact);
                }
            }
        }

        /// <summary>
        /// Runs only when the full-KM check passes. The file comes from a WinForms open dialog, and
        /// its extension is compared case-insensitively against each known extension in turn. Every
        /// matching branch runs, not just the first. A file with no matching extension, or no
        /// extension at all, produces no action and no message.
        /// </summary>
        private void IndexModel()
        {
            if (Program.CheckFullKMForThisOperation())
            {
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

                openFileDialog1.Title = Properties.Resources.OPEN_MODEL;

                openFileDialog1.Filter = Properties.Resources.FILTER_ORCAD_FILE;

                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    var fileName = openFileDialog1.FileName;

                    // Path.GetExtension keeps the leading dot, so "Plant.XLSX" yields ".XLSX",
                    // which matches ".xlsx" because the comparisons ignore case. A name without an
                    // extension yields an empty string, and the IsNullOrWhiteSpace guards then
                    // skip every branch.
                    var fileExt = Path.GetExtension(fileName);


                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, modelicaFileExtension, true) == 0)
                    {
                        IndexModelica(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, pvModelFileExtension, true) == 0)
                    {
                        IndexVariabilityModel(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, rpModelFileExtension, true) == 0)
                    {
                        IndexXMIModel(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, mdModelFileExtension, true) == 0)
                    {
                        IndexMagicDrawModel(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, ".xlsx", true) == 0)
                    {
                        IndexExcelModel(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, textModelFileExtension, true) == 0)
                    {
                        IndexUnstructuredModel(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, papyrusModelFileExtension, true) == 0)
                    {
                        IndexPapyrusDrawModel(fileName);
                    }
                    // Two separate extension fields both route to the Simulink indexer.
                    if (!string.IsNullOrWhiteSpace(fileExt) && (string.Compare(fileExt, smModelFileExtension, true) == 0 || string.Compare(fileExt, smv2ModelFileExtension, true) == 0))
                    {
                        IndexSimulinkModel(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, acseModelFileExtension, true) == 0)
                    {
                        IndexAcceModel(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, ".json", true) == 0)
                    {
                        IndexJson(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, csvFileExtension, true) == 0)
                    {
                        IndexCsv2(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, fmuFileExtension, true) == 0)
                    {
                        IndexFmu(fileName);
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, owlModelFileExtension, true) == 0)
                    {
                        // OWL and Turtle files share one indexer and differ only in the processing
                        // type passed in: JENA here, TURTLE below.
                        IndexOntology(fileName, Oslc.Km.Parsers.Owl.OwlProcessingType.TypeOwlProcessing.JENA);
                        return;
                    }
                    if (!string.IsNullOrWhiteSpace(fileExt) && string.Compare(fileExt, turtleModelFileExtension, true) == 0)
                    {
                        IndexOntology(fileName, Oslc.Km.Parsers.Owl.OwlProcessingType.TypeOwlProcessing.TURTLE);
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Opens the results window modally, owned by this window and initialised with the shared
        /// dataStore and the given artifact. Callers resume only after the user closes it, and a
        /// null artifact is passed through unchanged.
        /// </summary>
        private void ShowIndexingResultsInWpfWindow(Cake.Engine.Artifact artifact)
        {
            var indexingResults = new DomainReuser.IndexingAndSearch.Indexing.TestNLP.v17.ArtifactIndexingResultsWindowWpf();
            indexingResults.Owner = this;
            indexingResults.Init(dataStore, artifact);
            indexingResults.ShowDialog();
        }

        /// <summary>
        /// Wraps the single path in a list because ParseOntologyFileWithOwlApi takes a list of
        /// paths, parses it with the caller's processing type, and always converts the result as a
        /// domain artifact.
        /// </summary>
        private void IndexOntology(string fileName, Oslc.Km.Parsers.Owl.OwlProcessingType.TypeOwlProcessing OntologyType)
        {
            var trcOwlProcessor = new Oslc.Km.Parsers.Owl.TrcOwlProcessor();
            SRL.Artifact artifact = null;
            var listaPaths = new System.Collections.Generic.List<string>();
            listaPaths.Add(fileName);
            artifact = trcOwlProcessor.ParseOntologyFileWithOwlApi(listaPaths, OntologyType);



            Cake.Engine.Artifact axml;
            var artifacts = new System.Collections.Generic.List<SRL.Artifact>();
            artifacts.Add(artifact);
            artifact = artifacts.FirstOrDefault();
            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            axml = rshp2cake.VisitDomainArtifact(artifact);




            ShowIndexingResultsInWpfWindow(axml);

        }

        /// <summary>
        /// Parses the file as a JSON exchange document with the generic parser, then converts only
        /// the first returned artifact. If the parser returns no artifacts, null is what reaches
        /// VisitDomainArtifact.
        /// </summary>
        private void IndexJson(string fileName)
        {
            var artifacts = Oslc.Km.Parsers.OslcKmGenericParser.Parse(Oslc.Km.Parsers.OslcKmType.JsonExchange, fileName, null, null);
            SRL.Artifact artifact = null;

            artifact = artifacts.FirstOrDefault();
            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            Cake.Engine.Artifact axml = rshp2cake.VisitDomainArtifact(artifact);

            ShowIndexingResultsInWpfWindow(axml);
        }


        private void IndexModelica(string fileName)
        {
        }

        /// <summary>
        /// Reads the variability model with the flag set to true and the named XSLT, then converts
        /// only the first artifact with Visit and a null second argument.
        /// </summary>
        private void IndexVariabilityModel(string fileName)
        {
            System.Collections.Generic.List<SRL.Artifact> artifacts = new System.Collections.Generic.List<SRL.Artifact>();

            artifacts = Oslc.Km.Parsers.PureVariant.ProcesserAndParserXML.ReadPVModel(fileName, true, "xsltModelVarPlano.xslt");

            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            var axml = rshp2cake.Visit(artifacts.FirstOrDefault(), null);


            ShowIndexingResultsInWpfWindow(axml);

        }

        /// <summary>
        /// Parses the file as a SysML export of the EAModelingTool kind and converts the first
        /// artifact with Visit.
        /// </summary>
        private void IndexXMIModel(string fileName)
        {
            System.Collections.Generic.List<SRL.Artifact> artifacts = new System.Collections.Generic.List<SRL.Artifact>();

            artifacts = Oslc.Km.Parsers.SysMl.ProcesserAndParserXML.ReadSysMLModel(Oslc.Km.Parsers.SysMl.ModelType.EAModelingTool,
                fileName);


            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            var axml = rshp2cake.Visit(artifacts.FirstOrDefault(), null);

            ShowIndexingResultsInWpfWindow(axml);

        }

        /// <summary>
        /// Same SysML reader as the XMI path but with the MagicDraw model type. The first artifact
        /// is converted with VisitDomainArtifact rather than Visit.
        /// </summary>
        private void IndexMagicDrawModel(string fileName)
        {
            System.Collections.Generic.List<SRL.Artifact> artifacts = new System.Collections.Generic.List<SRL.Artifact>();

            artifacts = Oslc.Km.Parsers.SysMl.ProcesserAndParserXML.ReadSysMLModel(Oslc.Km.Parsers.SysMl.ModelType.MagicDrawModelingTool,
                fileName);


            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            var axml = rshp2cake.VisitDomainArtifact(artifacts.FirstOrDefault());

            ShowIndexingResultsInWpfWindow(axml);

        }

        /// <summary>
        /// The FMU transform returns a single artifact, which is placed in a list so it follows the
        /// same first-artifact conversion as the other indexers.
        /// </summary>
        private void IndexFmu(string fileName)
        {
            System.Collections.Generic.List<SRL.Artifact> artifacts = new System.Collections.Generic.List<SRL.Artifact>();

            artifacts.Add(Oslc.Km.Parsers.FMIFMU2.FMIFMU2SRL.TransformModelFMU2SRL(fileName));
            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            var axml = rshp2cake.Visit(artifacts.FirstOrDefault(), null);

            ShowIndexingResultsInWpfWindow(axml);
        }
        /// <summary>
        /// Parses the workbook against the named schema file and converts the first artifact as a
        /// domain artifact.
        /// </summary>
        private void IndexExcelModel(string fileName)
        {
            System.Collections.Generic.List<SRL.Artifact> artifacts = new System.Collections.Generic.List<SRL.Artifact>();

            artifacts = Oslc.Km.Parsers.Excel.TrcExcelProcessor.ParseExcel(fileName, "ExcelSchema.xml");


            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            var artifact = artifacts.FirstOrDefault();
            var axml = rshp2cake.VisitDomainArtifact(artifact);

            ShowIndexingResultsInWpfWindow(axml);
        }

        /// <summary>
        /// The text processor is given dataStore.Engine and returns engine artifacts directly, so
        /// no visitor step is needed before showing the first one.
        /// </summary>
        private void IndexUnstructuredModel(string fileName)
        {
            OSLC.Km.Parsers.UnstructuredInfo.TrcTextProcessor unstrProcessor;

            System.Collections.Generic.List<SRL.Artifact> artifacts;

            unstrProcessor = new OSLC.Km.Parsers.UnstructuredInfo.TrcTextProcessor();

            artifacts = new System.Collections.Generic.List<SRL.Artifact>();

            var cakeArtifact = unstrProcessor.ParseUnstructuredFileAsList(fileName, "Unstructured.xml", dataStore.Engine).FirstOrDefault();

            ShowIndexingResultsInWpfWindow(cakeArtifact);
        }

        /// <summary>
        /// Reads a delimited text file through the OLE DB text driver. The directory becomes the
        /// data source and the file name becomes the table. HDR is set to Yes or No from
        /// isFirstRowHeader. A closing bracket in the name is doubled so it stays inside the
        /// bracketed identifier: "a]b.csv" becomes [a]]b.csv]. Fill opens and closes the connection
        /// itself, and the using blocks dispose the connection, command and adapter.
        /// </summary>
        static private System.Data.DataTable GetDataTableFromCsv(string path, bool isFirstRowHeader)
        {
            string header = isFirstRowHeader ? "Yes" : "No";

            string pathOnly = Path.GetDirectoryName(path);
            string fileName = Path.GetFileName(path);

            string sql = @"SELECT * FROM [" + (fileName ?? string.Empty).Replace("]", "]]") + "]";

            var connectionStringBuilder = new OleDbConnectionStringBuilder();
            connectionStringBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";
            connectionStringBuilder.DataSource = pathOnly ?? string.Empty;
            connectionStringBuilder["Extended Properties"] = "Text;HDR=" + header;

            using (OleDbConnection connection = new OleDbConnection(connectionStringBuilder.ConnectionString))
            using (OleDbCommand command = new OleDbCommand(sql, connection))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
            {
                System.Data.DataTable dataTable = new System.Data.DataTable();
                dataTable.Locale = System.Globalization.CultureInfo.CurrentCulture;
                adapter.Fill(dataTable);

                return dataTable;

            }
        }

        /// <summary>
        /// Splits the first line on ';' to get the column names, then splits each following line
        /// the same way. A line whose field count differs from the header's is dropped silently:
        /// with a four-field header, "a;b;c" is skipped. There is no quote handling, so a ';'
        /// inside a value shifts the fields. An empty file makes ReadLine return null, so Split
        /// throws, and duplicate header names make Columns.Add throw.
        /// </summary>
        public static System.Data.DataTable ConvertCSVtoDataTable(string strFilePath)
        {

            System.Data.DataTable dt = new System.Data.DataTable();
            using (StreamReader sr = new StreamReader(strFilePath))
            {
                string[] headers = sr.ReadLine().Split(';');
                foreach (string header in headers)
                {
                    dt.Columns.Add(header);
                }
                while (!sr.EndOfStream)
                {
                    string[] rows = sr.ReadLine().Split(';');
                    if (rows.Length == headers.Length)
                    {
                        System.Data.DataRow dr = dt.NewRow();
                        for (int i = 0; i < headers.Length; i++)
                        {
                            dr[i] = rows[i];
                        }
                        dt.Rows.Add(dr);
                    }
                }

            }
            return dt;

        }

        /// <summary>
        /// Builds SRL artifacts from CSV rows. Column 1 names the subject, column 2 names a
        /// property, column 3 holds its value, and column 0 is ignored. All subjects are attached
        /// under one artifact named after the file, which is then visited. The results window is
        /// given the engine's DomainArtifact rather than the visitor's return value. Rows need at
        /// least four columns, or indexing them throws.
        /// </summary>
        void IndexCsv(string fileName)
        {

            var dataTable = ConvertCSVtoDataTable(fileName);
            var artifacts = new System.Collections.Generic.Dictionary<string, SRL.Artifact>();
            var curArtifactType = new SRL.ArtifactType("OWLClass");

            var mainArtifact = new SRL.Artifact(System.IO.Path.GetFileNameWithoutExtension(fileName));
            mainArtifact.SetArtifactType(new SRL.ArtifactType("Owl Ontology"));
            SRL.Artifact curArtifact;
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (System.Data.DataRow item in dataTable.Rows)
                {
                    // Rows sharing a column-1 value update the same artifact. For example,
                    // "x;Pump;type;Component" followed by "x;Pump;pressure;5" yields one Pump
                    // artifact of type Component with two meta properties, type and pressure.
                    if (artifacts.ContainsKey(item[1]?.ToString()))
                    {
                        curArtifact = artifacts[item[1]?.ToString()];
                    }
                    else
                    {
                        curArtifact = new SRL.Artifact(item[1]?.ToString());
                        artifacts.Add(item[1]?.ToString(), curArtifact);
                    }

                    if (string.Compare(@"type", item[2]?.ToString(), true) == 0)
                    {
                        curArtifactType = new SRL.ArtifactType(item[3]?.ToString());
                        curArtifact.SetArtifactType(curArtifactType);
                    }

                    // Type rows are also recorded as meta properties, so the type appears both as
                    // the artifact type and as a property.
                    curArtifact.GetMetaPropertiesAsList().Add(new SRL.MetaProperty(item[2]?.ToString(), item[3]?.ToString()));
                }
            }


            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            foreach (var item in artifacts.Values)
            {
                mainArtifact.GetOwnedArtifactsAsList().Add(item);
            }
            MessageBox.Show( "Iniciando VIsitor");
            var axml = rshp2cake.Visit(mainArtifact, null);

            ShowIndexingResultsInWpfWindow(dataStore.Engine.DomainArtifact);

        }
        /// <summary>
        /// Uses the same row layout as IndexCsv but creates engine artifacts directly, with no
        /// visitor. Each new subject becomes an SCM-type artifact linked under an "OWLModel" main
        /// artifact that is named after the file. "type" rows assign a type, and every row adds a
        /// Meta to its subject. The main artifact is what the results window shows.
        /// </summary>
        void IndexCsv2(string fileName)
        {
            var dataTable = ConvertCSVtoDataTable(fileName);
            var artifacts = new System.Collections.Generic.Dictionary<string, Cake.Engine.Artifact>();

            ArtifactType curArtifactType, curOntType;
            int curId = 1;
            curOntType = new ArtifactType(dataStore.Engine, "OWLModel", DBStructureType: dataStore.Engine.InterfaceArtifactType);

            Artifact mainArtifact = new Cake.Engine.Artifact(dataStore.Engine, Path.GetFileNameWithoutExtension(fileName), curOntType, fileName, fileName, dataStore.Engine.WorkingLanguage);
            Cake.Engine.Artifact curArtifact;
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (System.Data.DataRow item in dataTable.Rows)
                {
                    if (artifacts.ContainsKey(item[1]?.ToString()))
                    {
                        curArtifact = artifacts[item[1]?.ToString()];
                    }
                    else
                    {
                        curArtifact = new Engine.Artifact(dataStore.Engine, item[1]?.ToString(), dataStore.Engine.SCMArtifactType, fileName, fileName, dataStore.Engine.WorkingLanguage);
                        artifacts.Add(item[1]?.ToString(), curArtifact);
                        // Only a subject's first row creates the link, so positions count from 1
                        // in order of first appearance. For example, subjects Pump, Valve, Pump
                        // get 1 and 2. The byte argument wraps after 255.
                        KE ke = new KE(mainArtifact, curArtifact, (byte)curId, curId);
                        curId++;
                    }

                    if (string.Compare(@"type", item[2]?.ToString(), true) == 0)
                    {
                        // An existing engine type with that name is reused. A new one with the
                        // interface DB structure is created only when the lookup returns null, so
                        // repeated type names share one type.
                        curArtifactType = dataStore.Engine.ArtifactTypeFromName(item[3]?.ToString());
                        if (curArtifactType == null)
                        {
                            curArtifactType = new ArtifactType(dataStore.Engine, item[3]?.ToString(), DBStructureType: dataStore.Engine.InterfaceArtifactType);
                        }
                        curArtifact.ArtifactType = curArtifactType;
                    }
                    // A Meta is created for every row, including type rows. The instance is not
                    // kept here.
                    Meta meta = new Meta(curArtifact, true, item[2]?.ToString(), item[3]?.ToString());
                }
            }


            ShowIndexingResultsInWpfWindow(mainArtifact);
        }
        private void IndexPapyrusDrawModel(string fileName)
        {
            System.Collections.Generic.List<SRL.Artifact> artifacts = new System.Collections.Generic.List<SRL.Artifact>();

            artifacts = Oslc.Km.Parsers.SysMl.ProcesserAndParserXML.ReadSysMLModel(Oslc.Km.Parsers.SysMl.ModelType.PapyrusModelingTool,
                fileName);


            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            var axml = rshp2cake.Visit(artifacts.FirstOrDefault(), null);

            ShowIndexingResultsInWpfWindow(axml);

        }

        /// <summary>
        /// Converts the first Simulink artifact with ExcludeTermsThatNotHaveClusters set to false,
        /// then shows the indexing results. Because that window is modal, the retrieval tester
        /// opens only after it closes. The tester is seeded with the composites loaded from the
        /// same converted artifact.
        /// </summary>
        private void IndexSimulinkModel(string fileName)
        {
            System.Collections.Generic.List<SRL.Artifact> artifacts = new System.Collections.Generic.List<SRL.Artifact>();

            artifacts = Oslc.Km.Parsers.Simulink.TrcSimulinkProcessor.ProcessModel(fileName);


            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine) { ExcludeTermsThatNotHaveClusters = false };

            var axml = rshp2cake.Visit(artifacts.FirstOrDefault(), null);

            ShowIndexingResultsInWpfWindow(axml);

            var testMatcher = new DomainReuser.IndexingAndSearch.Indexing.TestNLP.RetrievalTesterForm();
            ObservableCollection<RSHPKEComposite> myWords = DomainReuser.IndexingAndSearch.Indexing.TestNLP.v17.ArtifactIndexingResultsUserControlWpf.LoadCompositesFromArtifact(axml);
            testMatcher.Init(dataStore, myWords, axml);

            testMatcher.ShowDialog();


        }
        /// <summary>
        /// Reads the ASCE model through the named XSLT and converts the first artifact with Visit.
        /// </summary>
        private void IndexAcceModel(string fileName)
        {
            System.Collections.Generic.List<SRL.Artifact> artifacts = new System.Collections.Generic.List<SRL.Artifact>();

            artifacts = Oslc.Km.Parsers.ASCE.ProcesserAndParserASCE.ReadASCEMLModel(fileName, "ASCETransform.xslt");


            var rshp2cake = new Oslc.Km.Rshp2CakeParser.Visitor.OSLCRSHP2Cake(dataStore.Engine);
            var axml = rshp2cake.Visit(artifacts.FirstOrDefault(), null);

            ShowIndexingResultsInWpfWindow(axml);
        }

        #endregion

        #region Import structured model

        /// <summary>
        /// Opens the term extractor modally, seeded with the available languages and the engine's
        /// noun type. Only on a true dialog result does it recalculate hierarchical structures,
        /// report counts and show any import errors. Failures are logged and reported with a
        /// generic message.
        /// </summary>
        private void TerminologyTBImportTerms2_Click(object sender, RoutedEventArgs e)
        {
            Cake.DomainReuser.Domain.Terminology.ExcelImports.TermExtractorWindow excelForm = null;
            try
            {
                excelForm = new Cake.DomainReuser.Domain.Terminology.ExcelImports.TermExtractorWindow();
                var avLangs = new List<Cake.Engine.Language>();
                // The working language goes first, followed by the other languages. If there is no
                // working language, the list stays empty and the other languages are not added
                // either.
                if (dataStore?.Engine?.WorkingLanguage != null)
                {
                    avLangs.Add(dataStore.Engine.WorkingLanguage);
                    avLangs.AddRange(dataStore.OtherLanguages);
                }

                excelForm.Init(this.dataStore, avLangs, dataStore.Engine.NounType);
                // The window is centred on its owner only when an owner was found.
                excelForm.Owner = Window.GetWindow(this);
                if (excelForm.Owner != null)
                    excelForm.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                
                var res = excelForm.ShowDialog();
                // A false or null result means the user cancelled, so nothing is recalculated or
                // reported.
                if (res.HasValue && res.Value)
                {
                    // Hierarchies are recalculated from the domain artifact before the summary is
                    // shown, so the imported terms are included.
                    this.dataStore.Engine.CalculateAllHierarchicalStructures(dataStore.Engine.DomainArtifact);

                    // Stays zero when the extractor produced no error table.
                    var errorsSum = 0;
                    if (excelForm.errorsAsDataTable != null && excelForm.errorsAsDataTable.Rows != null)
                        errorsSum = excelForm.errorsAsDataTable.Rows.Count;

                    // The resource format receives, in order, the terms added, the terms updated
                    // and the error count. For example, 12 added, 3 updated and 2 errors.
                    MessageBox.Show(string.Format(Properties.RibbonMenuResources.TERMSIMPORTEDFROMEXCEL,
                        excelForm.TermsAdded, excelForm.TermsUpdated, errorsSum),
                        Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    // The error grid has two columns, term and error, and is opened with Show
                    // rather than ShowDialog. It therefore stays open after this handler returns.
                    if (excelForm.errorsAsDataTable != null && excelForm.errorsAsDataTable.Rows.Count > 0)
                    {
                        var ccTermTitle = new ColumnConfiguration(null, default(ColumnsTypeEnum),
                            Cake.DomainReuser.Domain.Terminology.ExcelImports.TermExtractorResources.COLUMNTERMTITLE,
                            Cake.DomainReuser.Domain.Terminology.ExcelImports.TermExtractorResources.COLUMNTERMTITLE);
                        var ccErrorsTitle = new ColumnConfiguration(null, default(ColumnsTypeEnum),
                            Cake.DomainReuser.Domain.Terminology.ExcelImports.TermExtractorResources.COLUMNERRORTITLE,
                            Cake.DomainReuser.Domain.Terminology.ExcelImports.TermExtractorResources.COLUMNERRORTITLE);
                        var columns = new List<ColumnConfiguration>();
                        columns.Add(ccTermTitle);
                        columns.Add(ccErrorsTitle);
                        var configGrid = new DataGridConfiguration(columnsConfigurations: columns, doubleClickConf: DoubleClickOption);
                        var errors = new GenericDevExpressForm();
                        errors.Init(Core.Enums.RQSApp.kmCake, null, configGrid, excelForm.errorsAsDataTable);
                        errors.Show();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from building, initialising or running the import is logged here,
                // and a generic Excel import message replaces it for the user.
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(Properties.RibbonMenuResources.GENERICEXCELIMPORTERROR,
                    Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                // Runs in every outcome, including after an exception in Init or ShowDialog. The
                // null check covers a failure inside the window's constructor, where excelForm was
                // never assigned.
                if (excelForm != null)
                {
                    excelForm.Close();
                    excelForm = null;
                }
            }
        }

        #endregion


    }
}
