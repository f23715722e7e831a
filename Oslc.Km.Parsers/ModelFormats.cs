// Readers of the modelling tools' files that the main window indexes (pure::variants, SysML XMI of EA, MagicDraw and
// Papyrus, FMI 2 FMUs, Simulink, ASCET) and of Excel books by an Excel-to-SRL schema: each model as one SRL artifact
// whose elements (owned artifacts of their types, with their attributes as metaproperties) and relationships it states.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Oslc.Km.Parsers.PureVariant
{
    public static class ProcesserAndParserXML
    {
        /// <summary>
        /// A pure::variants feature model transformed by the XSLT into the SRL form: its features and their parents;
        /// with the variants, each feature's variation type is the kind of the relationship to its parent.
        /// </summary>
        public static List<SRL.Artifact> ReadPVModel(string fileName, bool withVariants, string xsltFileName)
        {
            XsltArgumentList arguments = new XsltArgumentList();
            arguments.AddParam("withVariants", string.Empty, withVariants ? "true" : "false");
            return SRL.SrlForm.Transform(fileName, xsltFileName, arguments);
        }
    }
}

namespace Oslc.Km.Parsers.SysMl
{
    /// <summary>
    /// The modelling tool a SysML XMI file comes from.
    /// </summary>
    public enum ModelType
    {
        EAModelingTool,
        MagicDrawModelingTool,
        PapyrusModelingTool
    }

    public static class ProcesserAndParserXML
    {
        /// <summary>
        /// A SysML model: its classes as blocks, requirements (with their id and text) or classes by the stereotype
        /// applied to them, the parts of a block ("block has part type"), generalizations ("general is a class") and
        /// the dependencies between elements (satisfy, verify, deriveReqt, refine, trace: "client kind supplier").
        /// MagicDraw and Papyrus apply a stereotype as an element of the profile with a base_ reference, EA also in
        /// its extension (an element's properties' stereotype).
        /// </summary>
        public static List<SRL.Artifact> ReadSysMLModel(ModelType modelType, string fileName)
        {
            XDocument document = XDocument.Load(fileName);
            Dictionary<string, XElement> byId = document.Descendants().Where(element => XmiAttribute(element, "id") != null).GroupBy(element => XmiAttribute(element, "id")).ToDictionary(group => group.Key, group => group.First());
            Dictionary<string, XElement> stereotypes = new Dictionary<string, XElement>();
            foreach (XElement application in document.Descendants())
            {
                XAttribute baseReference = application.Attributes().FirstOrDefault(attribute => attribute.Name.LocalName.StartsWith("base_", StringComparison.Ordinal));
                if (baseReference != null)
                {
                    stereotypes[baseReference.Value] = application;
                }
                else if (modelType == ModelType.EAModelingTool && application.Name.LocalName == "element" && XmiAttribute(application, "idref") != null && application.Element("properties")?.Attribute("stereotype") != null)
                {
                    stereotypes[XmiAttribute(application, "idref")] = new XElement(XmlConvert.EncodeLocalName(application.Element("properties").Attribute("stereotype").Value));
                }
            }
            Func<string, string> nameOf = id => id != null && byId.ContainsKey(id) ? (string)byId[id].Attribute("name") : null;
            Func<XElement, string> stereotypeOf = element => stereotypes.TryGetValue(XmiAttribute(element, "id") ?? string.Empty, out XElement application) ? application.Name.LocalName : null;

            XElement model = document.Descendants().FirstOrDefault(element => XmiAttribute(element, "type") == "uml:Model" || element.Name.LocalName == "Model");
            SRL.Artifact artifact = new SRL.Artifact((string)model?.Attribute("name") ?? Path.GetFileNameWithoutExtension(fileName)) { Type = "SysML Model" };
            foreach (XElement umlClass in byId.Values.Where(element => XmiAttribute(element, "type") == "uml:Class" && element.Attribute("name") != null))
            {
                string stereotype = stereotypeOf(umlClass);
                string type = string.Equals(stereotype, "Block", StringComparison.OrdinalIgnoreCase) || string.Equals(stereotype, "Requirement", StringComparison.OrdinalIgnoreCase) ? char.ToUpperInvariant(stereotype[0]) + stereotype.Substring(1).ToLowerInvariant() : "Class";
                SRL.Artifact element = artifact.AddElement((string)umlClass.Attribute("name"), type);
                if (type == "Requirement" && stereotypes[XmiAttribute(umlClass, "id")].HasAttributes)
                {
                    element.MetaProperties.AddRange(stereotypes[XmiAttribute(umlClass, "id")].Attributes().Where(attribute => !attribute.Name.LocalName.StartsWith("base_", StringComparison.Ordinal) && !attribute.Name.NamespaceName.Contains("XMI") && !attribute.IsNamespaceDeclaration).Select(attribute => new SRL.MetaProperty(attribute.Name.LocalName, attribute.Value)));
                }
                foreach (XElement part in umlClass.Elements("ownedAttribute").Where(part => (string)part.Attribute("aggregation") == "composite"))
                {
                    artifact.Relationships.Add(new SRL.Relationship(element.Name, "has part", nameOf(Reference(part, "type")) ?? (string)part.Attribute("name")));
                }
                foreach (XElement generalization in umlClass.Elements("generalization"))
                {
                    artifact.Relationships.Add(new SRL.Relationship(nameOf(Reference(generalization, "general")), "is a", element.Name));
                }
            }
            foreach (XElement dependency in byId.Values.Where(element => new[] { "uml:Abstraction", "uml:Dependency", "uml:Realization", "uml:Usage" }.Contains(XmiAttribute(element, "type"))))
            {
                string client = nameOf(Reference(dependency, "client"));
                string supplier = nameOf(Reference(dependency, "supplier"));
                if (client != null && supplier != null)
                {
                    string stereotype = stereotypeOf(dependency);
                    artifact.Relationships.Add(new SRL.Relationship(client, stereotype != null ? char.ToLowerInvariant(stereotype[0]) + stereotype.Substring(1) : "dependency", supplier));
                }
            }
            return new List<SRL.Artifact> { artifact };
        }

        private static string XmiAttribute(XElement element, string name)
        {
            return (string)element.Attributes().FirstOrDefault(attribute => attribute.Name.LocalName == name && attribute.Name.NamespaceName.Contains("XMI"));
        }

        /// <summary>
        /// The id an element refers to by an attribute (MagicDraw, Papyrus) or by a child's xmi:idref (EA).
        /// </summary>
        private static string Reference(XElement element, string name)
        {
            XElement child = element.Element(name);
            return (string)element.Attribute(name) ?? (child != null ? XmiAttribute(child, "idref") : null);
        }
    }
}

namespace Oslc.Km.Parsers.FMIFMU2
{
    public static class FMIFMU2SRL
    {
        /// <summary>
        /// An FMI 2 FMU (a zip holding modelDescription.xml): the model with its attributes, its variables as elements of
        /// type Variable with theirs (and their type's), each stated as "model causality variable".
        /// </summary>
        public static SRL.Artifact TransformModelFMU2SRL(string fileName)
        {
            XDocument description;
            using (ZipArchive archive = new ZipArchive(File.OpenRead(fileName), ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = archive.GetEntry("modelDescription.xml") ?? throw new InvalidDataException("The FMU " + fileName + " holds no modelDescription.xml.");
                using (Stream stream = entry.Open())
                {
                    description = XDocument.Load(stream);
                }
            }
            XElement root = description.Root;
            SRL.Artifact model = new SRL.Artifact((string)root.Attribute("modelName") ?? Path.GetFileNameWithoutExtension(fileName)) { Type = "FMU" };
            model.MetaProperties.AddRange(root.Attributes().Where(attribute => attribute.Name != "modelName").Select(attribute => new SRL.MetaProperty(attribute.Name.LocalName, attribute.Value)));
            foreach (XElement scalar in root.Elements("ModelVariables").Elements("ScalarVariable"))
            {
                SRL.Artifact variable = model.AddElement((string)scalar.Attribute("name"), "Variable");
                variable.MetaProperties.AddRange(scalar.Attributes().Where(attribute => attribute.Name != "name").Select(attribute => new SRL.MetaProperty(attribute.Name.LocalName, attribute.Value)));
                foreach (XElement type in scalar.Elements())
                {
                    variable.MetaProperties.Add(new SRL.MetaProperty("type", type.Name.LocalName));
                    variable.MetaProperties.AddRange(type.Attributes().Select(attribute => new SRL.MetaProperty(attribute.Name.LocalName, attribute.Value)));
                }
                model.Relationships.Add(new SRL.Relationship(model.Name, (string)scalar.Attribute("causality") ?? "local", variable.Name));
            }
            return model;
        }
    }
}

namespace Oslc.Km.Parsers.Simulink
{
    public static class TrcSimulinkProcessor
    {
        /// <summary>
        /// A Simulink model, saved as .slx (a zip of XML under simulink/) or in the text format (.mdl): its blocks as
        /// elements of their block type with their parameters, a subsystem stated as "subsystem contains block", a line
        /// as "source connected to destination" (each branch's destination).
        /// </summary>
        public static List<SRL.Artifact> ProcessModel(string fileName)
        {
            List<XDocument> parts = new List<XDocument>();
            if (string.Equals(Path.GetExtension(fileName), ".mdl", StringComparison.OrdinalIgnoreCase))
            {
                parts.Add(ReadTextFormat(fileName));
            }
            else
            {
                using (ZipArchive archive = new ZipArchive(File.OpenRead(fileName), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(entry => entry.FullName.StartsWith("simulink/", StringComparison.Ordinal) && entry.FullName.EndsWith(".xml", StringComparison.Ordinal)))
                    {
                        using (Stream stream = entry.Open())
                        {
                            parts.Add(XDocument.Load(stream));
                        }
                    }
                }
            }
            XElement modelElement = parts.SelectMany(part => part.Descendants("Model")).FirstOrDefault();
            SRL.Artifact model = new SRL.Artifact((modelElement != null ? Value(modelElement, "Name") : null) ?? Path.GetFileNameWithoutExtension(fileName)) { Type = "Simulink Model" };
            List<XElement> blocks = parts.SelectMany(part => part.Descendants("Block")).ToList();
            Dictionary<string, string> namesBySid = blocks.Where(block => Value(block, "SID") != null).GroupBy(block => Value(block, "SID")).ToDictionary(group => group.Key, group => Value(group.First(), "Name"));
            foreach (XElement block in blocks)
            {
                SRL.Artifact element = model.AddElement(Value(block, "Name"), Value(block, "BlockType"));
                element.MetaProperties.AddRange(block.Elements("P").Select(parameter => new SRL.MetaProperty((string)parameter.Attribute("Name"), parameter.Value)));
                XElement subsystem = block.Ancestors("Block").FirstOrDefault();
                if (subsystem != null)
                {
                    model.Relationships.Add(new SRL.Relationship(Value(subsystem, "Name"), "contains", element.Name));
                }
            }
            foreach (XElement line in parts.SelectMany(part => part.Descendants("Line")))
            {
                string source = BlockOfPort(namesBySid, Value(line, "Src") ?? Value(line, "SrcBlock"));
                foreach (XElement destination in line.Descendants("P").Where(parameter => (string)parameter.Attribute("Name") == "Dst" || (string)parameter.Attribute("Name") == "DstBlock"))
                {
                    model.Relationships.Add(new SRL.Relationship(source, "connected to", BlockOfPort(namesBySid, destination.Value)));
                }
            }
            return new List<SRL.Artifact> { model };
        }

        /// <summary>
        /// The text format as the .slx XML holds it: a line "Key {" opens an element of that name, "}" closes it, a line
        /// "Key value" is a parameter (P) of the element it is in.
        /// </summary>
        private static XDocument ReadTextFormat(string fileName)
        {
            XElement root = new XElement("ModelInformation");
            XElement current = root;
            foreach (string line in File.ReadLines(fileName).Select(line => line.Trim()))
            {
                int separator = line.IndexOfAny(new[] { ' ', '\t' });
                if (line.EndsWith("{", StringComparison.Ordinal))
                {
                    XElement section = new XElement(XmlConvert.EncodeLocalName(line.TrimEnd('{').Trim()));
                    current.Add(section);
                    current = section;
                }
                else if (line == "}")
                {
                    current = current.Parent ?? root;
                }
                else if (separator > 0)
                {
                    current.Add(new XElement("P", new XAttribute("Name", line.Substring(0, separator)), line.Substring(separator).Trim().Trim('"')));
                }
            }
            return new XDocument(root);
        }

        /// <summary>
        /// An element's attribute, else its parameter (P) of that name.
        /// </summary>
        private static string Value(XElement element, string name)
        {
            return (string)element.Attribute(name) ?? element.Elements("P").Where(parameter => (string)parameter.Attribute("Name") == name).Select(parameter => parameter.Value).FirstOrDefault();
        }

        /// <summary>
        /// The block name of a port "SID#out:1", or the block a name gives.
        /// </summary>
        private static string BlockOfPort(Dictionary<string, string> namesBySid, string port)
        {
            string sid = port?.Split('#')[0];
            return sid != null && namesBySid.ContainsKey(sid) ? namesBySid[sid] : sid;
        }
    }
}

namespace Oslc.Km.Parsers.ASCE
{
    public static class ProcesserAndParserASCE
    {
        /// <summary>
        /// An ASCET model transformed by the XSLT into the SRL form: its components and their elements.
        /// </summary>
        public static List<SRL.Artifact> ReadASCEMLModel(string fileName, string xsltFileName)
        {
            return SRL.SrlForm.Transform(fileName, xsltFileName, null);
        }
    }
}

namespace Oslc.Km.Parsers.Excel
{
    public static partial class TrcExcelProcessor
    {
        private const string TextualType = "TEXTUAL";

        /// <summary>
        /// An Excel book read by its Excel-to-SRL schema (the Excel-to-SRL editor's file; by its bare name, beside the
        /// program): on the schema's sheet, each row under the headers gives, for each component column, an element of
        /// the column's type named by the cell (one per name when the schema merges equal artifacts), a textual
        /// column's cell as a metaproperty named by its header, the property columns as metaproperties of the row's
        /// artifact, and the parent column's cell as the parent element of that type ("parent view child", the view
        /// the schema names, else "contains").
        /// </summary>
        public static List<SRL.Artifact> ParseExcel(string fileName, string schemaFileName)
        {
            ExcelDataModel schema = new ExcelDataModel();
            using (XmlReader reader = XmlReader.Create(SRL.SrlForm.FileBesideProgram(schemaFileName), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                schema.ReadXml(reader, XmlReadMode.IgnoreSchema);
            }
            ExcelDataModel.GeneralRow general = schema.General.FirstOrDefault();
            string sheetName = general != null && !general.IsSheetNameNull() ? general.SheetName : null;
            bool merge = general != null && string.Equals(general.MergeEqualArtifacts, "true", StringComparison.OrdinalIgnoreCase);
            string artifactColumn = schema.Nodes.Where(node => node.Type != TextualType).Select(node => node.Column).FirstOrDefault();

            SRL.Artifact book = new SRL.Artifact(Path.GetFileNameWithoutExtension(fileName)) { Type = "Excel" };
            Dictionary<string, SRL.Artifact> elements = new Dictionary<string, SRL.Artifact>();
            Func<string, string, SRL.Artifact> element = (name, type) =>
            {
                if (!merge || !elements.ContainsKey(type + "\n" + name))
                {
                    elements[type + "\n" + name] = book.AddElement(name, type);
                }
                return elements[type + "\n" + name];
            };
            List<Dictionary<string, string>> rows = ReadRows(fileName, sheetName);
            foreach (Dictionary<string, string> row in rows.Skip(1))
            {
                Func<string, string> cell = column => column != null && row.ContainsKey(column) ? row[column] : string.Empty;
                if (string.IsNullOrWhiteSpace(cell(artifactColumn)))
                {
                    continue;
                }
                SRL.Artifact rowArtifact = null;
                foreach (ExcelDataModel.NodesRow node in schema.Nodes.OrderBy(node => node.Number).Where(node => node.Type != TextualType && cell(node.Column).Length > 0))
                {
                    SRL.Artifact nodeElement = element(cell(node.Column), node.Type);
                    rowArtifact = rowArtifact ?? nodeElement;
                }
                foreach (ExcelDataModel.NodesRow node in schema.Nodes.Where(node => node.Type == TextualType && cell(node.Column).Length > 0))
                {
                    rowArtifact.MetaProperties.Add(new SRL.MetaProperty(rows[0].ContainsKey(node.Column) ? rows[0][node.Column] : node.Column, cell(node.Column)));
                }
                foreach (ExcelDataModel.PropertyRow property in schema._Property.Where(property => property.Column == artifactColumn))
                {
                    rowArtifact.MetaProperties.Add(new SRL.MetaProperty(property.Key, cell(property.Value)));
                }
                foreach (ExcelDataModel.GeneralRow parent in schema.General.Where(parent => !string.IsNullOrEmpty(parent.ParentColumnArtifact) && cell(parent.ParentColumnArtifact).Length > 0))
                {
                    element(cell(parent.ParentColumnArtifact), string.IsNullOrEmpty(parent.ParentColumnArtifactType) ? rowArtifact.Type : parent.ParentColumnArtifactType);
                    book.Relationships.Add(new SRL.Relationship(cell(parent.ParentColumnArtifact), parent.IsHierarchicalViewNameNull() || parent.HierarchicalViewName.Length == 0 ? "contains" : parent.HierarchicalViewName, rowArtifact.Name));
                }
            }
            return new List<SRL.Artifact> { book };
        }

        /// <summary>
        /// The named sheet's rows (the first sheet's when none is named), each cell's text by its column letters.
        /// </summary>
        private static List<Dictionary<string, string>> ReadRows(string fileName, string sheetName)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(fileName, false))
            {
                WorkbookPart workbookPart = document.WorkbookPart;
                Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().FirstOrDefault(s => string.IsNullOrEmpty(sheetName) || s.Name.Value == sheetName)
                    ?? throw new InvalidDataException("The book " + fileName + " has no sheet " + sheetName + ".");
                Worksheet worksheet = ((WorksheetPart)workbookPart.GetPartById(sheet.Id.Value)).Worksheet;
                return worksheet.GetFirstChild<SheetData>().Elements<Row>()
                    .Select(row => row.Elements<Cell>().ToDictionary(cell => new string(cell.CellReference.Value.TakeWhile(char.IsLetter).ToArray()), cell => GetCellText(workbookPart, cell).Trim()))
                    .ToList();
            }
        }
    }
}
