/*
 * Holds one set of connection settings for a requirements-management system and a target project,
 * and writes them to or reads them from a small XML file. The constructor fills the public fields.
 * SaveSaveToConnectionStringParameters then serializes them under a ConnectionParameters root
 * element, one child element per field in a fixed order. The static
 * LoadSaveToConnectionStringParametersFromXml reverses this: it matches child elements by name,
 * ignoring case and order, and keeps defaults for missing or unparsable ones. Both methods share
 * the node-name constants, so renaming one changes the writer and the reader together. Both log
 * any exception through GenericLog and report failure as false or null instead of throwing.
 */
using System;
using System.Xml;
using System.IO;
using Cake.Engine;
using System.Windows;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Every field is public and mutable, so callers may change values between construction and
    /// saving; the save writes whatever the fields hold at that moment.
    /// </summary>
    public class SaveToConnectionStringParameters
    {
        #region Fields

                          /// <summary>
                          /// RMS selected for connection
                          /// </summary>
                          public RequirementManagementSystem Rms;

                          /// <summary>
                          /// Connection string
                          /// </summary>
                          public string ConnectionString;

                          /// <summary>
                          /// Connection string associated username
                          /// </summary>
                          public string DatabaseUserName;

                          /// <summary>
                          /// Connection string associated Password (ciphed)
                          /// </summary>
                          public string DatabaseCiphedPassword;

                          /// <summary>
                          /// Validation mode ( database or IntegratedSecurity )
                          /// </summary>
                          public int ValidationMode;

                          /// <summary>
                          /// Domain name
                          /// </summary>
                          public string ValidationDomain;

                          /// <summary>
                          /// Server name
                          /// </summary>
                          public string ValidationServer;

                          /// <summary>
                          /// Project name
                          /// </summary>
                          public string ProjectName;

                          /// <summary>
                          /// Project internal code
                          /// </summary>
                          public string ProjectInternalCode;

                          /// <summary>
                          /// Block internal code
                          /// </summary>
                          public string BlockInternalCode;

                          /// <summary>
                          /// Clear destination before saving
                          /// </summary>
                          public bool ClearDestinationBeforeSaving;

                          /// <summary>
                          /// Create traces if possible in the destination
                          /// </summary>
                          public bool CreateTracesIfPossibleInTheDestination;

                          /// <summary>
                          /// Rhapsody project name
                          /// </summary>
                          public string RhapsodyProjectName;

                          /// <summary>
                          /// Rhapsody project path
                          /// </summary>
                          public string RhapsodyProjectPath;

           //Constants

                          private const string XmlVersion = "1.0";

                          /// <summary>
                          /// Written into the XML declaration with version 1.0. XmlDocument.Save
                          /// uses the declaration's encoding when writing to a file.
                          /// </summary>
                          private const string XmlEnconding = "utf-8";

                          /// <summary>
                          /// Name of the single root element. The loader compares the document's
                          /// second top-level node with this name, ignoring case, and returns null
                          /// if they differ.
                          /// </summary>
                          private const string ConnectionParameters_NodeName = "ConnectionParameters";

                          /// <summary>
                          /// The RMS element holds the enum as its integer value. For example, a
                          /// member whose value is 2 is written as "2", not by its name.
                          /// </summary>
                          private const string RMS_NodeName = "RMS";

                          private const string ConnectionString_NodeName = "ConnectionString";

                          private const string UserName_NodeName = "UserName";

                          /// <summary>
                          /// The password element carries the DatabaseCiphedPassword text exactly
                          /// as held; this class does not transform it in either direction.
                          /// </summary>
                          private const string Password_NodeName = "Password";

                          /// <summary>
                          /// ValidationMode is written with int.ToString and read back with
                          /// int.TryParse, so the element always holds a plain number when saved by
                          /// this class.
                          /// </summary>
                          private const string ValidationMode_NodeName = "ValidationMode";

                          private const string ValidationDomain_NodeName = "ValidationDomain";

                          private const string ValidationServer_NodeName = "ValidationServer";

                          private const string ProjectName_NodeName = "ProjectName";

                          private const string ProjectInternalCode_NodeName = "ProjectInternalCode";

                          /// <summary>
                          /// BlockInternalCode and the two Rhapsody values are optional constructor
                          /// arguments, but the save writes their elements whether or not the
                          /// fields hold a value.
                          /// </summary>
                          private const string BlockInternalCode_NodeName = "BlockInternalCode";

                          /// <summary>
                          /// Both flags are written with bool.ToString as "True" or "False". The
                          /// loader reads them with bool.TryParse, which ignores case.
                          /// </summary>
                          private const string ClearDestinationBeforeSaving_NodeName = "ClearDestinationBeforeSaving";

                          private const string CreateTracesIfPossibleInTheDestination_NodeName = "CreateTracesIfPossibleInTheDestination";

                          private const string RhapsodyProjectName_NodeName = "RhapsodyProjectName";

                          /// <summary>
                          /// Last element written. The loader does not depend on this position
                          /// because it matches elements by name.
                          /// </summary>
                          private const string RhapsodyProjectPath_NodeName = "RhapsodyProjectPath";

       #endregion

                          /// <summary>
                          /// Create parameters instance
                          /// </summary>
                          public SaveToConnectionStringParameters(RequirementManagementSystem rms, string connectionString,
                                                                string databaseUserName, string databaseCiphedPassword, int validationMode,
                                                                string validationDomain, string validationServer, string projectName,
                                                                string projectInternalCode,
                                                                bool clearDestinationBeforeSaving, bool createTracesIfPossibleInTheDestination,
                                                                string blockInternalCode = null, string rhapsodyProjectName = null,
                                                                string rhapsodyProjectPath = null)

                          {
                              // Copies each argument straight into its field with no validation.
                              // Null strings and any integer for validationMode are accepted as
                              // given.
                              Rms = rms;
                              ConnectionString = connectionString;
                              DatabaseUserName = databaseUserName;
                              DatabaseCiphedPassword = databaseCiphedPassword;
                              ValidationMode = validationMode;
                              ValidationDomain = validationDomain;
                              ValidationServer = validationServer;
                              ProjectName = projectName;
                              ProjectInternalCode = projectInternalCode;
                              // The two flags arrive before blockInternalCode in the parameter
                              // list, even though the file lists the block code first.
                              ClearDestinationBeforeSaving = clearDestinationBeforeSaving;
                              CreateTracesIfPossibleInTheDestination = createTracesIfPossibleInTheDestination;
                              // The last three parameters default to null, so a caller that omits
                              // them leaves these fields null.
                              BlockInternalCode = blockInternalCode;
                              RhapsodyProjectName = rhapsodyProjectName;
                              RhapsodyProjectPath = rhapsodyProjectPath;
                          }

                          /// <summary>
                          /// Create parameters file
                          /// </summary>
                          /// <param name="filename"></param>
                          /// <returns></returns>
                          public bool SaveSaveToConnectionStringParameters(string filename)
                          {
                              // Starts as false so that a blank filename returns false without
                              // touching the disk.
                              bool returnValue = false;

                              // A null, empty or whitespace-only filename skips all work.
                              if (string.IsNullOrWhiteSpace(filename) == false)
                              {
                                  try
                                  {
                                      // The document is built in memory and written only at the
                                      // end, so no file is created unless every element is built
                                      // without an exception.
                                      XmlDocument doc = new XmlDocument();

                                      XmlDeclaration xmldecl;
                                      xmldecl = doc.CreateXmlDeclaration(XmlVersion, XmlEnconding, null);
                                      // The declaration is appended first, which makes the root
                                      // element the document's second child. The loader reads the
                                      // root from exactly that position, ChildNodes[1].
                                      doc.AppendChild(xmldecl);

                                      XmlElement connectionParameters = doc.CreateElement(ConnectionParameters_NodeName);
                                      // A single root; every setting is nested under it as a
                                      // direct child.
                                      doc.AppendChild(connectionParameters);

                                      XmlElement rmsElement = doc.CreateElement(RMS_NodeName);
                                      // The cast to int means an enum value with no named member
                                      // is still written as its number.
                                      rmsElement.InnerText = ((int)Rms).ToString();
                                      connectionParameters.AppendChild(rmsElement);              

                                      XmlElement connectionStringElement = doc.CreateElement(ConnectionString_NodeName);
                                      // XmlDocument escapes special characters on save. A
                                      // connection string containing < or & is written as entities
                                      // and comes back unchanged when loaded.
                                      connectionStringElement.InnerText = ConnectionString;
                                      connectionParameters.AppendChild(connectionStringElement);

                                      XmlElement caredentialsUserNameElement = doc.CreateElement(UserName_NodeName);
                                      caredentialsUserNameElement.InnerText = DatabaseUserName;
                                      connectionParameters.AppendChild(caredentialsUserNameElement);

                                      XmlElement caredentialsUserPasswordElement = doc.CreateElement(Password_NodeName);
                                      // The password element is written as plain element text, the
                                      // same way as the user name.
                                      caredentialsUserPasswordElement.InnerText = DatabaseCiphedPassword;
                                      connectionParameters.AppendChild(caredentialsUserPasswordElement);

                                      XmlElement validationModeElement = doc.CreateElement(ValidationMode_NodeName);
                                      // For example, a ValidationMode of 1 becomes the text "1".
                                      validationModeElement.InnerText = ValidationMode.ToString();
                                      connectionParameters.AppendChild(validationModeElement);

                                      XmlElement validationDomainElement = doc.CreateElement(ValidationDomain_NodeName);
                                      validationDomainElement.InnerText = ValidationDomain;
                                      connectionParameters.AppendChild(validationDomainElement);

                                      XmlElement validationServerElement = doc.CreateElement(ValidationServer_NodeName);
                                      validationServerElement.InnerText = ValidationServer;
                                      connectionParameters.AppendChild(validationServerElement);

                                      XmlElement projectNameElement = doc.CreateElement(ProjectName_NodeName);
                                      projectNameElement.InnerText = ProjectName;
                                      connectionParameters.AppendChild(projectNameElement);

                                      // The local variables from here on reuse the field names in
                                      // lower case; each is the element for that field, not its
                                      // value.
                                      XmlElement projectInternalCode = doc.CreateElement(ProjectInternalCode_NodeName);
                                      projectInternalCode.InnerText = ProjectInternalCode;
                                      connectionParameters.AppendChild(projectInternalCode);

                                      XmlElement blockInternalCode = doc.CreateElement(BlockInternalCode_NodeName);
                                      blockInternalCode.InnerText = BlockInternalCode;
                                      connectionParameters.AppendChild(blockInternalCode);

                                      XmlElement clearDestinationBeforeSaving = doc.CreateElement(ClearDestinationBeforeSaving_NodeName);
                                      // For example, true is written as "True".
                                      clearDestinationBeforeSaving.InnerText = ClearDestinationBeforeSaving.ToString();
                                      connectionParameters.AppendChild(clearDestinationBeforeSaving);

                                      XmlElement createTracesIfPossibleInTheDestination = doc.CreateElement(CreateTracesIfPossibleInTheDestination_NodeName);
                                      createTracesIfPossibleInTheDestination.InnerText = CreateTracesIfPossibleInTheDestination.ToString();
                                      connectionParameters.AppendChild(createTracesIfPossibleInTheDestination);

                                      XmlElement rhapsodyProjectName = doc.CreateElement(RhapsodyProjectName_NodeName);
                                      rhapsodyProjectName.InnerText = RhapsodyProjectName;
                                      connectionParameters.AppendChild(rhapsodyProjectName);

                                      XmlElement rhapsodyProjectPath = doc.CreateElement(RhapsodyProjectPath_NodeName);
                                      rhapsodyProjectPath.InnerText = RhapsodyProjectPath;
                                      connectionParameters.AppendChild(rhapsodyProjectPath);

                   // paremeters escrits al fitxer, sempre que es pugui

                                      doc.Save(filename);

                                      //Create succeed
                                      returnValue = true;
                                  }
                                  catch (Exception ex)
                                  {
                                      //Create failed
                                      GenericLog.GetInstance().WriteException(ex);
                                      // Any exception, such as a path in a missing folder or a
                                      // file that cannot be written, is logged and turned into
                                      // false.
                                      returnValue = false;
                                  }

                              }

                              // True only when doc.Save returned without throwing.
                              return returnValue;
                          }

                         /// <summary>
                         /// Load saved to conection strint file
                         /// </summary>
                         /// <param name="filename"></param>
                         /// <returns></returns>
                          public static SaveToConnectionStringParameters LoadSaveToConnectionStringParametersFromXml(string filename)
                          {
                              // Null is the result for each failure: a blank name, a missing file,
                              // a wrong or childless root, or any exception while loading.
                              SaveToConnectionStringParameters returnValue = null;

                              if (string.IsNullOrWhiteSpace(filename) == false)
                              {
                                  // A missing file returns null without logging, unlike a file
                                  // that exists but fails to parse.
                                  if (File.Exists(filename))
                                  {
                                      try
                                      {
                                          XmlDocument doc = new XmlDocument();
                                          // Load throws on malformed XML. The catch below turns
                                          // that into a logged null.
                                          doc.Load(filename);

                                          // Requires at least two top-level nodes: the
                                          // declaration, then the root. A file whose root comes
                                          // first, for example one without a declaration, fails
                                          // here or at the name check and loads as null.
                                          if (doc.HasChildNodes && doc.ChildNodes.Count > 1)
                                          {
                                              // Index 1 is where the save method places the root,
                                              // right after the declaration.
                                              XmlNode parameters = doc.ChildNodes[1];
                                              // Ignoring case, "connectionparameters" is also
                                              // accepted. A root with no children returns null
                                              // instead of an object full of defaults.
                                              if (string.Compare(ConnectionParameters_NodeName, parameters.Name, true) == 0
                                                  && parameters.HasChildNodes)
                                              {
                                                  // These defaults survive for any element absent from
                                                  // the file: None for the RMS, null for strings, and
                                                  // 0 for the validation mode.
                                                  RequirementManagementSystem rms = RequirementManagementSystem.None;

                                                  string connectionString = null;

                                                  string uIntegratedUserName = null;
                                                  string uIntegratedPassword = null;

                                                  int validationMode = 0;

                                                  string validationDomain = null;

                                                  string validationServer = null;

                                                  string projectName = null;

                                                  string projectInternalCode = null;

                                                  string blockInternalCode = null;

                                                  // A file without the flag elements loads both
                                                  // flags as true.
                                                  bool clearDestinationBeforeSaving = true;

                                                  bool createTracesIfPossibleInTheDestination = true;

                                                  string rhapsodyProjectName = null;

                                                  string rhapsodyProjectPath = null;

                                                  // Each child is matched by name, ignoring case.
                                                  // Unknown names and non-element nodes fall through
                                                  // every branch and are skipped. If a name appears
                                                  // twice, the later element wins, because each match
                                                  // overwrites the local variable.
                                                  foreach (XmlNode node in parameters.ChildNodes)
                                                  {
                                                      if (string.Compare(node.Name, RMS_NodeName, true) == 0)
                                                      {
                                                          int rmsValue;
                                                          // Non-numeric text keeps the current value. A number
                                                          // with no enum member is still cast; for example,
                                                          // "99" yields an enum holding 99.
                                                          if (int.TryParse(node.InnerText, out rmsValue))
                                                          {
                                                              rms = (RequirementManagementSystem)rmsValue;
                                                          }
                                                      }

                                                      else if (string.Compare(node.Name, ConnectionString_NodeName, true) == 0)
                                                      {
                                                          // InnerText joins the text of all descendants, so
                                                          // nested markup inside an element collapses into one
                                                          // string.
                                                          connectionString = node.InnerText;
                                                      }

                                                      else if (string.Compare(node.Name, UserName_NodeName, true) == 0)
                                                      {
                                                          uIntegratedUserName = node.InnerText;
                                                      }

                                                      else if (string.Compare(node.Name, Password_NodeName, true) == 0)
                                                      {
                                                          uIntegratedPassword = node.InnerText;
                                                      }

                                                      else if (string.Compare(node.Name, ValidationMode_NodeName, true) == 0)
                                                      {
                                                          // TryParse writes 0 to its out argument on failure,
                                                          // so unparsable text, even in a later duplicate
                                                          // element, sets the mode to 0.
                                                          int.TryParse(node.InnerText, out validationMode);
                                                      }

                                                      else if (string.Compare(node.Name, ValidationDomain_NodeName, true) == 0)
                                                      {
                                                          validationDomain = node.InnerText;
                                                      }

                                                      else if (string.Compare(node.Name, ValidationServer_NodeName, true) == 0)
                                                      {
                                                          validationServer = node.InnerText;
                                                      }

                                                      else if (string.Compare(node.Name, ProjectName_NodeName, true) == 0)
                                                      {
                                                          projectName = node.InnerText;
                                                      }

                                                      else if (string.Compare(node.Name, ProjectInternalCode_NodeName, true) == 0)
                                                      {
                                                          projectInternalCode = node.InnerText;
                                                      }

                                                      else if (string.Compare(node.Name, BlockInternalCode_NodeName, true) == 0)
                                                      {
                                                          blockInternalCode = node.InnerText;
                                                      }

                                                      else if (string.Compare(node.Name, ClearDestinationBeforeSaving_NodeName, true) == 0)
                                                      {
                                                          bool flagValue;
                                                          // Accepts "true" or "FALSE" in any case but rejects
                                                          // "1" or "yes". A rejected value keeps the current
                                                          // one, which is true by default.
                                                          if (bool.TryParse(node.InnerText, out flagValue))
                                                          {
                                                              clearDestinationBeforeSaving = flagValue;
                                                          }
                                                      }

                                                      else if (string.Compare(node.Name, CreateTracesIfPossibleInTheDestination_NodeName, true) == 0)
                                                      {
                                                          bool flagValue;
                                                          // Same rule as the other flag: only text that
                                                          // bool.TryParse accepts replaces the default of
                                                          // true.
                                                          if (bool.TryParse(node.InnerText, out flagValue))
                                                          {
                                                              createTracesIfPossibleInTheDestination = flagValue;
                                                          }
                                                      }

                                                      else if (string.Compare(node.Name, RhapsodyProjectName_NodeName, true) == 0)
                                                      {
                                                          rhapsodyProjectName = node.InnerText;
                                                      }

                                                      else if (string.Compare(node.Name, RhapsodyProjectPath_NodeName, true) == 0)
                                                      {
                                                          rhapsodyProjectPath = node.InnerText;
                                                      }

                                                  }


                                                  // Arguments must follow the constructor's order,
                                                  // with the two flags before blockInternalCode and
                                                  // the Rhapsody values last.
                                                  returnValue = new SaveToConnectionStringParameters(rms, connectionString,
                                                                                            uIntegratedUserName, uIntegratedPassword, validationMode,
                                                                                            validationDomain, validationServer,
                                                                                            projectName, projectInternalCode,
                                                                                            clearDestinationBeforeSaving, createTracesIfPossibleInTheDestination, blockInternalCode,
                                                                                            rhapsodyProjectName, rhapsodyProjectPath);
                                              }
                                          }
                                      }

                                      catch (Exception ex)
                                      {
                                          // Exceptions from loading or parsing are logged and
                                          // turned into null, so callers cannot tell them apart
                                          // from a missing file.
                                          GenericLog.GetInstance().WriteException(ex);
                                          returnValue = null;
                                      }
                                  }
                              }

                              // Null unless every check above passed and the object was built.
                              return returnValue;
                          }

    }
}
