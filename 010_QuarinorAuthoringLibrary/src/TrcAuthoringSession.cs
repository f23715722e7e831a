/*
 * Wraps a requirements-authoring session around the base session. It connects, builds an indexer,
 * a retrieval configuration, term and rule groups and a DataBaseManager, then serves authoring,
 * quality, pattern, term and report calls through the manager's RequirementsAuthoringRepository.
 * Callers set up context in order: Connect, then InitProject, then InitBlock, then
 * InitRequirement; each step clears what the steps after it built. The shared fields _project,
 * _module and _workproductInformation hold the current project, block and requirement. Most public
 * methods report through an ErrorCode out parameter and return true only when it ends as NoError.
 */
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.EngineManagement;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using Cake.Utilities;
using Quarinor.Authoring.Controls;
using Quarinor.Authoring.Library.Auxiliar;
using Quarinor.Authoring.Library.Errors;
using Quarinor.Bll;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Quarinor.Face.Enums;
using Quarinor.IndividualMetrics;
using Garravik.RmsConnectionManager;
using Ralleno.NET.Processor.Requirements;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Quarinor.Authoring.Library
{
  /// <summary>
  /// Holds at most one project, one block and one requirement at a time. Opening a project drops
  /// the old block and requirement, and opening a block drops the old requirement, so later calls
  /// always see a consistent chain or missing links that surface as ErrorCode values.
  /// </summary>
  public class TrcAuthoringSession : BaseCakeSession
  {
    #region Attributes
    /// <summary>
    /// Retrieval configuration chosen in Connect and disposed in Disconnect. Methods that need it
    /// report SessionDisposedOrExpired while it is null, that is, before a successful Connect or
    /// after Disconnect.
    /// </summary>
    private CAKERetrieval _retrieval;

    /// <summary>
    /// Indexer built in Connect from the suitable indexer configuration. The CCC-view report call
    /// takes it by reference, so that call may replace this field.
    /// </summary>
    private Indexer _indexer;

    /// <summary>
    /// Preprocessed term groups built from the indexer in Connect; they are only handed to
    /// Calculate_Quality.
    /// </summary>
    private TermGroups _termGroups;

    /// <summary>
    /// Preprocessed rule groups built from the engine in Connect; like the term groups, they only
    /// feed Calculate_Quality.
    /// </summary>
    private RuleGroups _ruleGroups;

    /// <summary>
    /// Uri of the custom spell checker dictionary refreshed in Connect; Disconnect only drops the
    /// reference.
    /// </summary>
    private Uri _customSpellCheckerDictionary;

    /// <summary>
    /// Both ids are set through the mode properties by the constructor and cleared by Dispose.
    /// Connect builds nothing unless both have values, so a disposed session cannot be reconnected
    /// into a working state.
    /// </summary>
    private Byte? _indexerConfigurationId;
    private Byte? _retrievalConfigurationId;

    /// <summary>
    /// Quality database id passed unchanged into the session data that InitProject builds.
    /// </summary>
    private int _qualityDatabaseId;

    /// <summary>
    /// Log path taken from the generic log in Connect and passed to both report generators.
    /// </summary>
    private String _logfileWorkingProcess;

    /// <summary>
    /// Central gateway created in Connect; null until then and again after Disconnect. Almost every
    /// public method checks it first and reports SessionDisposedOrExpired when it is missing.
    /// </summary>
    private DataBaseManager _databaseManager;

    /// <summary>
    /// Session data built in InitProject from the mapped requirement system, the project, the
    /// manager, the login and the quality database id.
    /// </summary>
    private QuarinorSessionData _sessionData;
    
    /// <summary>
    /// Authoring database of the current project; replaced in InitProject and disconnected by
    /// ClearFace.
    /// </summary>
    private IDatabase _dataBase;
    
    /// <summary>
    /// Current project; required by InitBlock, SetMetricsTemplates and the report, and closed by
    /// ClearFace.
    /// </summary>
    private IProject _project;
    
    /// <summary>
    /// Current block; InitBlock finds it among the project's blocks or creates it, and ClearBlock
    /// clears its workproducts.
    /// </summary>
    private IBlock _module;
    
    /// <summary>
    /// Current requirement; replaced by InitRequirement and, during a report, pointed at each batch
    /// requirement in turn.
    /// </summary>
    private IWorkproductInformation _workproductInformation;

    /// <summary>
    /// RMS identity captured in the constructor. The user name also becomes the Cake user and is
    /// passed as the user name to authoring and quality calls.
    /// </summary>
    private String _rmsUserName, _rmsUserCode, _rmsCompanyName, _rmsCompanyCode;

    #endregion

    #region Constructors

    /// <summary>
    /// Passes the connection settings and feature manager to the base session and keeps the rest.
    /// It does not connect: Connect must be called before any other method can succeed.
    /// </summary>
    public TrcAuthoringSession(
      CAKEDBConnectionType dbType,
      string dbServer,
      string dbName,
      string dbUser,
      string dbPassword,
      bool useWindowsAuthentication,
      string securityInformation,
      Byte indexerConfigurationId,
      Byte retrievalConfigurationId,
      object featureManager,
      Int32 qualityDatabaseId,
      string rmsUserName,
      string rmsUserCode,
      string rmsCompanyName,
      string rmsCompanyCode) :
      base(
      dbType,
      dbServer,
      dbName,
      dbUser,
      dbPassword,
      useWindowsAuthentication,
      featureManager,
      securityInformation)
    {
      _qualityDatabaseId = qualityDatabaseId;
      _rmsUserName = rmsUserName;
      _rmsUserCode = rmsUserCode;
      _rmsCompanyName = rmsCompanyName;
      _rmsCompanyCode = rmsCompanyCode;
      // The property setters store the bytes into the nullable fields, so after construction both
      // ids have values and Connect can build the indexer and retrieval.
      this.IndexerMode = indexerConfigurationId;
      this.RetrievalMode = retrievalConfigurationId;
      // Registers the RMS user name with the base session as the Cake user, after the fields it
      // comes from have been stored.
      SetCakeUser(_rmsUserName);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Reports 0 when the id is null, for example after Dispose, instead of throwing on a missing
    /// value.
    /// </summary>
    public override byte IndexerMode
    {
      get => (byte)(_indexerConfigurationId.HasValue ? _indexerConfigurationId.Value : 0);
      set { _indexerConfigurationId = value; }
    }

    /// <summary>
    /// Same rule as IndexerMode: 0 when the retrieval id is null.
    /// </summary>
    public override byte RetrievalMode
    {
      get => (byte)(_retrievalConfigurationId.HasValue ? _retrievalConfigurationId.Value : 0);
      set { _retrievalConfigurationId = value; }
    }

    /// <summary>
    /// Tells the base session that reloading is not used; Reload below still forwards to the base
    /// whenever it is called.
    /// </summary>
    public override bool UseReload => false;

    /// <summary>
    /// The four RMS properties return the constructor arguments unchanged and have no setters.
    /// </summary>
    public string RmsUserName => _rmsUserName;

    public string RmsUserCode => _rmsUserCode;

    public string RmsCompanyName => _rmsCompanyName;

    public string RmsCompanyCode => _rmsCompanyCode;

    #endregion

    #region Methods

    /// <summary>
    /// Returns true only when the base connection succeeds, both configuration ids are set and
    /// every build step completes. If the base call fails, nothing is built and its error outputs
    /// pass through unchanged.
    /// </summary>
    public override bool Connect(out int errorType, out string errorMessage)
    {
      bool result = false;
      // errorType and errorMessage keep the base session's values unless the build below throws
      // and overwrites them.
      result = base.Connect(out errorType, out errorMessage);

      // With either id missing the method returns false even if the base connection succeeded, and
      // the error outputs still hold the base's values.
      if (_indexerConfigurationId.HasValue && _retrievalConfigurationId.HasValue)
      {
        if (result)
        {
          try
          {
            // The manager gets the engine's connection factory and both ids; every repository call
            // made later in this class goes through it.
            _databaseManager = new DataBaseManager(Engine.ConnectionFactory, _indexerConfigurationId.Value, _retrievalConfigurationId.Value);
            // The log path is read once here and reused by the report generators.
            _logfileWorkingProcess = GenericLog.GetInstance().GetLogPath();

            //- Load the working language 
            string projectId = string.Empty;
            // The working language, with its rules, is set on the engine before any configuration
            // or indexer is built from that engine.
            Language language = Language.GetLanguageWithRules(Engine, ref projectId);
            Engine.WorkingLanguage = language;

            //- Load the Indexer Configuration
            IndexerConfiguration indexerConfiguration;
            // Inside the outer check both ids have values, so these locals take the stored ids;
            // the 0 defaults apply only if those checks were false.
            Byte indexerConfigurationParam = 0;
            Byte retrievalConfigurationParam = 0;

            if (_indexerConfigurationId.HasValue)
            {
              indexerConfigurationParam = _indexerConfigurationId.Value;
            }
            if (_retrievalConfigurationId.HasValue)
            {
              retrievalConfigurationParam = _retrievalConfigurationId.Value;
            }

            // Both ids are passed by reference, so the helpers may change the locals; the fields
            // keep the ids given to the constructor.
            indexerConfiguration = DataBaseManager.GetSuitableIndexerConfiguration(Engine, ref indexerConfigurationParam);
            _retrieval = DataBaseManager.GetSuitableRetrievalConfiguration(Engine, ref retrievalConfigurationParam);

            //- DISCARD the Retrieval which is created with the indexer. The Retrieval must have a correct IndexerIdConfiguration.
            DataBaseManager.FixNewRetrievalConfigurationAIsNotToBeSaved(Engine);

            //- Instantiate the Indexer
            _indexer = new Indexer(Engine, indexerConfiguration);
            // Forces file logging on the indexer's configuration.
            _indexer.IndexerConfiguration.Log_Type = Log_TypeV6.FILE_LOG;
            // Refreshes the patterns tree with all indexable patterns before the term groups are
            // built from this indexer.
            _indexer.RefreshPatternsTreeWithAllIndexablePatterns();

            // Preprocessed structures for INL metrics
            _termGroups = new TermGroups(_indexer);
            // Rule groups read from the engine rather than from the indexer.
            _ruleGroups = new RuleGroups(Engine);

            //-Load the active custom spell checker dictionary
            _customSpellCheckerDictionary = DataBaseManager.RefreshCustomOntologyDictionary(Engine);
            
            // Loads knowledge from the knowledge interfaces into the engine, with null as the
            // second argument.
            Cake.DomainReuser.Libraries.
              LibrariesUserControl_v17.
              LoadKnowledgeFromKnowledgeInterfaces(
              Engine,
              null);

            // Reached only when every step above returned without throwing.
            result = true;
          }
          catch(Exception ex)
          {
            // Any exception in the build steps maps to error type 9999 with the exception's
            // message. Objects assigned before the throw stay in their fields until Disconnect.
            errorType = 9999;
            errorMessage = ex.Message;
            result = false;
          }
        }
      }
      else
      {
          // Covers the case where either configuration id is missing.
          result = false;
      }

      return result;
    }

    /// <summary>
    /// Cleanup all your used resources here.
    /// </summary>
    public override void Disconnect()
    {
      // The base session disconnects first; then the engine-bound objects, the preprocessed
      // groups, the dictionary reference, the manager and finally the face objects are released.
      // Each field is nulled after release, so a second Disconnect finds them null and skips them.
      base.Disconnect();

      // Engine bound objects
      if(_retrieval != null)
      {
        _retrieval.Dispose();
        _retrieval = null;
      }

      if(_indexer != null)
      {
        _indexer.Dispose();
        _indexer = null;
      }

      // Preprocessed structures
      if(_termGroups != null)
      {
        _termGroups.Dispose();
        _termGroups = null;
      }

      if(_ruleGroups != null)
      {
        _ruleGroups.Dispose();
        _ruleGroups = null;
      }

      if(_customSpellCheckerDictionary != null)
      {
        // A Uri holds no resources, so the reference is only dropped.
        _customSpellCheckerDictionary = null;
      }

      if(_databaseManager!=null)
      {
        // The manager is nulled here before ClearFace runs, so the repository EndRequirement call
        // inside ClearWorkproductInformation is skipped during Disconnect.
        _databaseManager.Dispose();
        _databaseManager = null;
      }

      // Authoring "face" objects
      ClearFace();
    }
      /// <summary>
      /// Libera todas las instancias de la cara del wrapper
      /// </summary>
      private void ClearFace()
      {
          // Exceptions from disconnecting the database and closing the project are swallowed, so
          // both fields are always nulled and ClearBlock always runs.
          if (_dataBase != null)
          {
              try
              {
                  _dataBase.Disconnect();
              }
              catch (Exception)
              {
              }
              _dataBase = null;
          }
          if (_project != null)
          {
              try
              {
                 // The project is closed after the database has been disconnected.
                 _project.Close();
              }
              catch (Exception)
              {
              }
              _project = null;
          }
          // Clearing the project cascades to the block and then to the requirement.
          ClearBlock();
      }

      private void ClearBlock()
      {
          // The block's workproducts are cleared before the block reference is dropped; this step
          // is not wrapped in a try block.
          if (_module != null)
          {
              _module.ClearWorkproducts();
              _module = null;
          }
          // The requirement is cleared even when no block was set.
          ClearWorkproductInformation();
      }

      private void ClearWorkproductInformation()
      {
          // Detaching happens only when the requirement belongs to a block: it is excluded from
          // that block, cleared, and the repository's current requirement is ended. Exceptions are
          // swallowed and the field is always nulled.
          if (_workproductInformation != null)
          {
              try
              {
                  if (_workproductInformation.Block != null)
                  {
                      // Excluding removes this requirement from its block's list, so the block no
                      // longer counts it.
                      _workproductInformation.Block.ExcludeWorkproductFromBlock(_workproductInformation);
                      _workproductInformation.Clear();
                      //- *** Do not remove the next. This cleans the quality cache context **
                      if(_databaseManager!=null)
                      {
                        _databaseManager.RequirementsAuthoringRepository.EndRequirement();
                      }
                      //- *** Do not remove the next. This cleans the quality cache context **
                  }
              }
              catch (Exception)
              {
              }
              // Set outside the try block, so it runs even when detaching threw.
              _workproductInformation = null;
          }
      }
      
      public override void Dispose()
    {
      // After the base dispose both ids become null; IndexerMode and RetrievalMode then read 0 and
      // a later Connect returns false without building anything.
      base.Dispose();
      _indexerConfigurationId = null;
      _retrievalConfigurationId = null;
    }

    public override bool Equals(object obj)
    {
      // Keeps the base session's equality, so sessions compare the way the base class decides.
      return base.Equals(obj);
    }

    public override int GetHashCode()
    {
      // Kept consistent with Equals by using the base hash as well.
      return base.GetHashCode();
    }

    public override bool Reload(
      out int errorType, out string errorMessage,
      bool resetTimer = false, long timerTimeOut = -1,
      EventHandler onTimeout = null)
    {
      // Passes every argument, including the default timer values, straight to the base.
      return base.Reload(out errorType, out errorMessage, resetTimer, timerTimeOut, onTimeout);
    }

    public override string ToString()
    {
      // Uses the base session's text form unchanged.
      return base.ToString();
    }

    /// <summary>
    /// Inicializa el proyecto
    /// </summary>
    /// <param name="rms"></param>
    /// <param name="databaseServer"></param>
    /// <param name="databaseName"></param>
    /// <param name="projectLocation">Defines the type of project (Integrity/Synergy/Slate/Caliber/Generic). It is used to sort out the hierarchy of IBlocks and the location on requirements.</param>
    /// <param name="projectName">The name of the project in the RMS (name of the projec in Synergy, name of the project in Integrity, name of the workspace in DOORS, name of the collection in Doors Next Generation...). But the Location setting must define whether it is a physical, logical name, a system location, a path or a URL.</param>
    /// <param name="projectCode">The Code of the project is the unique identifier of the project in the current RMS (see 13606-... ISO).</param>
    /// <param name="errorCode"></param>
    /// <returns>True if everything has gone well.</returns>
    public bool InitProject(
      DatabaseType rms, string rmsLogin, string databaseServer, string databaseName,
      string projectLocation, string projectName, string projectCode,
      out ErrorCode errorCode)
    {
      // Requires a live session and a manager, which exist only after a successful Connect. Any
      // exception while building the project is logged and reported as Unknown.
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        if (_databaseManager != null)
        {
          try
          {
            // This initial value is what the Generic case keeps, since that case assigns nothing.
            RequirementManagementSystem rmsInternal = RequirementManagementSystem.Synergy;

            // Maps the caller's database type to the internal requirement system. Any value not
            // listed falls to the default case, which replaces both rms and rmsInternal, so the
            // database below is also built with that fallback type.
            switch (rms)
            {
              case DatabaseType.CSV:
                rmsInternal = RequirementManagementSystem.Generic;
                break;
              case DatabaseType.Doors:
                rmsInternal = RequirementManagementSystem.Doors;
                break;
              case DatabaseType.DoorsNextGeneration:
                rmsInternal = RequirementManagementSystem.DoorsNextGeneration;
                break;
              case DatabaseType.Integrity:
                rmsInternal = RequirementManagementSystem.Integrity;
                break;
              case DatabaseType.RequisitePro:
                rmsInternal = RequirementManagementSystem.RequisitePro;
                break;
              case DatabaseType.Slate:
                rmsInternal = RequirementManagementSystem.Slate;
                break;
              case DatabaseType.SparxEnterpriseArchitect:
                rmsInternal = RequirementManagementSystem.EnterpriseArchitect;
                break;
              case DatabaseType.Synergy:
                rmsInternal = RequirementManagementSystem.Synergy;
                break;
              case DatabaseType.Generic:
                break;
              default:
                rmsInternal = RequirementManagementSystem.Doors;
                rms = DatabaseType.Doors;
                break;
            }

            // Clears the previous database, project, block and requirement first, so after a new
            // InitProject both InitBlock and InitRequirement must be called again.
            ClearFace();
            // The database takes the mapped type, server, name and login, with empty strings in
            // the other two places.
            _dataBase = new Quarinor.Face.Authoring.AuthoringDatabase(rms, databaseServer, databaseName, string.Empty, rmsLogin, string.Empty);
          
             // The project is built over the new database from the location, name, code and login,
             // with every boolean flag set to true.
             _project = new AuthoringProject(
              _dataBase,
              projectLocation,
              projectName,
              projectCode,
              rmsLogin,
              true, true,
              true,
              true,
              true);

            // The session data combines the mapped system, the project, the manager, the login and
            // the quality database id.
            _sessionData = new QuarinorSessionData(
              rmsInternal,
              string.Empty,
              _project,
              _databaseManager,
              rmsLogin,
              string.Empty,
              false,
              _qualityDatabaseId);
            
            // Registers the project with the authoring repository under the TRC application, with
            // both trailing flags false.
            _databaseManager.RequirementsAuthoringRepository.InitProject(
              Core.Enums.RQSApp.TRC,
              _project, false, false);
          }
          catch (Exception ex)
          {
            GenericLog.GetInstance().WriteException(ex);
            // Fields already replaced before the exception keep their new values.
            errorCode = ErrorCode.Unknown;
          }
        }
        else
        {
          // A missing manager and a disposed session give the same code, so callers cannot tell
          // them apart.
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }

      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Inicializa el módulo
    /// </summary>
    /// <param name="blockCode"></param>
    /// <param name="blockName"></param>
    /// <param name="blockLocation"></param>
    /// <param name="blockDescription"></param>
    /// <param name="blockUrl"></param>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool InitBlock(
      string blockCode, string blockName, string blockLocation,
      string blockDescription, string blockUrl,
      out ErrorCode errorCode)
    {
      // Returns true once the block is set and the repository has been initialised with it.
      // Requires InitProject to have created the database and project; otherwise the result is
      // ProjectHasNotBeenInitialized.
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        if (_databaseManager != null)
        {
          try
          {
            // Both fields are set together by InitProject, so in practice they are both present or
            // both missing.
            if (_dataBase != null && _project != null)
            {
              // ClearBlock nulls _module and the current requirement, so the test below always
              // finds _module null and searches the project's blocks again.
              ClearBlock();
              if (_module == null
                || string.Compare(blockCode, _module.Code) != 0)
              {
             
                // Matches by exact, case-sensitive string.Compare equality on the block code; the
                // first match wins when several blocks share a code.
                _module = _project.Blocks.Where(b => string.Compare(b.Code, blockCode) == 0).FirstOrDefault();

                if (_module == null)
                {
                  // When the project has no block with that code, a new block is created from the
                  // arguments with every flag true.
                  _module = new Quarinor.Face.Authoring.AuthoringBlock(
                    _project as AuthoringProject,
                    blockCode, blockName, blockLocation,
                    blockDescription, blockUrl,
                    true, true, true, true, true, true,true,true);
                }
              }
              //- Only create the quality cache for the current project and block
              var projectId = _databaseManager.ProjectRepository.GetIdByProject( _project,null);
              // If the project has no id or no row in the database, the quality cache is not
              // built, but the repository is still initialised with the block below.
              if(projectId.HasValue)
              {
                // The project row supplies the id, database and path used to describe the single
                // connected project for the cache.
                IrqaProject.IrqaProjectRow project = _databaseManager.ProjectRepository.GetProjectByID(projectId.Value);
                if(project!=null)
                {
                  // Builds the cache for a one-item list holding only this project and its block
                  // codes, using the database's capability for whether block codes are unique
                  // across the repository.
                  _databaseManager.CreateQualityCacheForProjectFromDatabase(
                  new List<ConnectedProjectsInfo>(1)
                  {
                    new ConnectedProjectsInfo(
                    project.id,
                    project.IrqaDataBase,
                    _dataBase.Capabilities.BlockInternalCodesAreUniqueAtRepositoryLevel,
                    project.NullablePath,
                    _project.GetBlockCodes())
                  }, _project.IsLoadingLogVerboseLevelEnabled());
                }
              }
              // The repository takes the engine and the chosen block; later calls such as
              // HasBlockMetrics read the block back from the repository.
              _databaseManager.RequirementsAuthoringRepository.InitBlock(
                Engine, _module, true);
            }
            else
            {
              // Set when InitProject has not run or failed before both fields were assigned.
              errorCode = ErrorCode.ProjectHasNotBeenInitialized;
            }
          }
          catch (Exception ex)
          {
            GenericLog.GetInstance().WriteException(ex);
            errorCode = ErrorCode.Unknown;
          }
        }
        else
        {
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }

      return errorCode == ErrorCode.NoError;
    }

    public bool InitRequirement(
      string absoluteNumber, string header, string description,
      string url, string authorName, string userName, DateTime creationDate,
      DateTime lastModificationDate, string lastModificationUser, int level,
      string code, Link[] traces, int versionCount, int numOleObjects, int moduleVolatilityCount,
      string authorEmailAddress, AdditionalAttribute[] attrs, out ErrorCode errorCode)
    {
      // Replaces the current requirement with one built from the arguments and makes the block
      // hold only that requirement. Creation and modification dates are set to DateTime.Now rather
      // than the values passed in.
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        // The check covers the manager only; InitBlock is expected to have set _module before this
        // runs.
        if (_databaseManager != null)
        {
          // The previous requirement is detached from its block and the repository's requirement
          // is ended before the new one exists.
          ClearWorkproductInformation();
          // After construction the block's requirement list is emptied and this requirement added,
          // so the block holds exactly one requirement.
          _workproductInformation = new Quarinor.Face.Authoring.AuthoringRequirement(
            _module as AuthoringBlock,
            string.Empty,
            code ,
            absoluteNumber,
            _module.Name,
            url,
            header,
            description,
            level, DateTime.Now, DateTime.Now,
            authorName, string.Empty,
            string.Empty, null, string.Empty, null, null, 0, 0,
            authorEmailAddress,
            0, 0, attrs);

          (_module as AuthoringBlock).ClearBlockRequirements();
          (_module as AuthoringBlock).AddBlockRequirement(_workproductInformation as AuthoringRequirement, false);

          //- Only create the quality cache for the current project and block
          var projectId = _databaseManager.ProjectRepository.GetIdByProject( _project,null);
          // The quality cache is rebuilt for this project just as in InitBlock, and skipped
          // silently when the project has no id or row.
          if(projectId.HasValue)
          {
            IrqaProject.IrqaProjectRow project = _databaseManager.ProjectRepository.GetProjectByID(projectId.Value);
            if(project!=null)
            {
              _databaseManager.CreateQualityCacheForProjectFromDatabase(
              new List<ConnectedProjectsInfo>
              {
                new ConnectedProjectsInfo(
                project.id,
                project.IrqaDataBase,
                _dataBase.Capabilities.BlockInternalCodesAreUniqueAtRepositoryLevel,
                project.NullablePath,
                _project.GetBlockCodes())

              }, _project.IsLoadingLogVerboseLevelEnabled());
            }
          }
          // The repository block is re-initialised after the block's list changed, so it sees the
          // block holding only the new requirement.
          _databaseManager.RequirementsAuthoringRepository.InitBlock(
            Engine, _module, true);

          // Makes this requirement the repository's current workproduct; GetRequirementAttributes
          // and SaveRequirement test that workproduct, not _workproductInformation.
          _databaseManager.RequirementsAuthoringRepository.InitRequirement(
             Engine, _workproductInformation,
             null, true);
        }
        else
        {
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }

      return errorCode == ErrorCode.NoError;
    }

    public bool GetRequirementAttributes(
      out string requirementCode, out string requirementHeader, out string requirementText, out ErrorCode errorCode)
    {
      // All three text outputs start empty, so every failure path returns empty strings rather
      // than nulls.
      errorCode = ErrorCode.NoError;
      requirementCode = string.Empty;
      requirementText = string.Empty;
      requirementHeader = string.Empty;
      if (Disposed() == false)
      {
        // Needs the indexer, engine, retrieval and manager, all of which exist only after a
        // successful Connect.
        if (_indexer != null
              && Engine != null && _retrieval!=null
              && _databaseManager != null)
        {
          // The repository's workproduct is set by its InitRequirement call; without it the result
          // is RequirementHasNotBeenInitialized.
          if (_databaseManager.RequirementsAuthoringRepository.Workproduct != null)
          {
            // The repository fills the code, header and text through the ref parameters.
            _databaseManager.RequirementsAuthoringRepository.GetRequirementAttributes(
              ref requirementCode, ref requirementHeader, ref requirementText);
            errorCode = ErrorCode.NoError;
          }
          else
          {
            errorCode = ErrorCode.RequirementHasNotBeenInitialized;
          }
        }
        else
        {
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }

      return errorCode == ErrorCode.NoError;
    }

    public bool SaveRequirement(
      String headerText, String descriptionText, 
      Int32 authoringPatternGroupId, Int32 authoringPatternId, bool allAuthoringGroups, 
      out ErrorCode errorCode)
    {
      // These locals only receive the ref outputs of the save call and are discarded when the
      // method returns.
      Int32 qualityId = 0;
      String commonProperties = String.Empty, reqXml = String.Empty;
      DateTime qualityDate = DateTime.Now;
      Int32 workproductId = 0;
      String authoringLog = String.Empty;
      Double qualityValue = 0;
      // The user name is taken from the manager's database user; the null-conditional gives null
      // when there is no manager, and that case fails the check below anyway.
      String username = _databaseManager?.DBUser;

      errorCode = ErrorCode.NoError;
      
      if (Disposed() == false)
      {
        if (_indexer != null
              && Engine != null && _retrieval!=null
              && _databaseManager != null)
        {
          if (_databaseManager.RequirementsAuthoringRepository.Workproduct != null)
          {
            // A new processor is created for each save and not kept afterwards.
            CorrectnessProcessor correctnessProcessor  = new CorrectnessProcessor();
              
            // Saves the quality of the text being edited using the pattern group and pattern codes
            // passed in; the repository's bool alone decides between NoError and
            // CouldNotSaveEditingWorkproduct.
            if (_databaseManager.RequirementsAuthoringRepository.SaveEditingRequirementQuality(
              _indexer, Engine, _retrieval, headerText, descriptionText,
              authoringPatternGroupId, authoringPatternId, allAuthoringGroups,
              correctnessProcessor, ref qualityId, ref commonProperties, ref reqXml,
              ref qualityDate, ref workproductId, ref authoringLog,
              ref qualityValue, username, false))
            {
              errorCode = ErrorCode.NoError;
            }
            else
            {
              errorCode = ErrorCode.CouldNotSaveEditingWorkproduct;
            }
          }
          else
          {
            errorCode = ErrorCode.RequirementHasNotBeenInitialized;
          }
        }
        else
        {
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }

      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Al finalizar todos los requisitos.
    /// </summary>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool EndRequirement(out ErrorCode errorCode)
    {
      // Ends the current requirement and maps the repository's result to NoError or Unknown.
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        if (_databaseManager != null )
        {
          // When the current requirement belongs to a block, clearing it already calls the
          // repository's EndRequirement once, so the call below is the second.
          ClearWorkproductInformation();
          // Its bool result decides the error code; a false result becomes Unknown.
          if (_databaseManager.RequirementsAuthoringRepository.EndRequirement() )
          {
            errorCode = ErrorCode.NoError;
          }
          else
          {
            errorCode = ErrorCode.Unknown;
          }
        }
        else
        {
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    public bool HasBlockMetrics(
      out bool hasBlockMetrics,
      out ErrorCode errorCode)
    {
      // hasBlockMetrics starts false, so every failure path reports no metrics.
      errorCode = ErrorCode.NoError;
      hasBlockMetrics = false;
      if (Disposed() == false)
      {
        if (_databaseManager != null)
        {
          // Reads the repository's block, set by its InitBlock, rather than _module.
          if (_databaseManager.RequirementsAuthoringRepository.Block != null)
          {
            // Only reached when the repository has a block; without one the result is
            // ModuleHasNotBeenSet.
            hasBlockMetrics = _databaseManager.RequirementsAuthoringRepository.HasBlockMetrics();
            errorCode = ErrorCode.NoError;
          }
          else
          {
            errorCode = ErrorCode.ModuleHasNotBeenSet;
          }
        }
        else
        {
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Select the default metric templates available in the database.
    /// </summary>
    /// <param name="templates"></param>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool GetMetricsTemplates(
      out MetricTemplate[] templates, out ErrorCode errorCode)
    {
      // Lists the database's default blocks for default metrics as templates; an empty table gives
      // an empty array and still returns true.
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        if (_databaseManager!=null )
        {
          IrqaBlock.IrqaBlockDataTable blockrows =
            _databaseManager.BlockRepository.GetDefaultBlocksForDefaultMetrics();

          // Each block row becomes one template: its id is the template code, its name the
          // template name and its nullable metrics description the description.
          List<MetricTemplate> list = new List<MetricTemplate>();
          foreach(IrqaBlock.IrqaBlockRow row in blockrows)
          {
            MetricTemplate item = new MetricTemplate();
            item.metricTemplateCode = row.id;
            item.metricTemplateName = row.Name;
            item.metricTemplatDescription = row.NullableMetricsDescription;
            list.Add(item);
          }

          // Set only on this path; every other path sets templates to null.
          templates = list.ToArray();
        }
        else
        {
          templates = null;
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        templates = null;
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Assigns a default metric template to the current block.
    /// </summary>
    /// <param name="metricsTemplateId"></param>
    /// <param name="metricsTemplateName"></param>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool SetMetricsTemplates(
      int metricsTemplateId, string metricsTemplateName,
      out ErrorCode errorCode)
    {
      // Applies a metric template to the current block, then re-initialises the block and rebuilds
      // the quality cache.
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        if (_databaseManager != null && Engine != null)
        {
          if (_project != null)
          {
            // The module check comes after the project check, so a missing project reports
            // ProjectHasNotBeenInitialized even when the block is missing too.
            if (_module != null)
            {
              bool isOk = false;

              // Only the write to the database runs under the base session's lock; the lock is
              // held until the repository call returns.
              lock (DatabaseLock)
              {
                // Sets the default metrics of the repository's block from the template id and
                // name, with the final flag false.
                isOk = _databaseManager.RequirementsAuthoringRepository.SetDefaultMetricsForBlock(
                  Engine, metricsTemplateId, metricsTemplateName, false);
              }

              // On success the repository block is re-initialised and the project's quality cache
              // rebuilt, in that order and outside the lock.
              if (isOk)
              {
                _databaseManager.RequirementsAuthoringRepository.InitBlock(Engine, _module, true);
                //- Only create the quality cache for the current project and block
                var projectId = _databaseManager.ProjectRepository.GetIdByProject( _project,null);
                if(projectId.HasValue)
                {
                  IrqaProject.IrqaProjectRow project = _databaseManager.ProjectRepository.GetProjectByID(projectId.Value);
                  if(project!=null)
                  {
                    _databaseManager.CreateQualityCacheForProjectFromDatabase(
                      new List<ConnectedProjectsInfo>
                      {
                      new ConnectedProjectsInfo(
                      project.id,
                      project.IrqaDataBase,
                      _dataBase.Capabilities.BlockInternalCodesAreUniqueAtRepositoryLevel,
                      project.NullablePath,
                  _project.GetBlockCodes())
                      }, _project.IsLoadingLogVerboseLevelEnabled());
                  }
                }
              }
              else
              {
                // A failed template assignment is reported with this code.
                errorCode = ErrorCode.CouldNotSetSelectedBaseline;
              }
            }
            else
            {
              errorCode = ErrorCode.ModuleHasNotBeenSet;
            }
          }
          else
          {
            errorCode = ErrorCode.ProjectHasNotBeenInitialized;
          }
        }
        else
        {
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Calcula la calidad de un texto
    /// </summary>
    /// <param name="headerText"></param>
    /// <param name="descriptionText"></param>
    /// <param name="featuresByMetric"></param>
    /// <param name="globalqualityAbsoluteValue"></param>
    /// <param name="globalqualityId"></param>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool CalculateQuality(
      String headerText, String descriptionText,
      out AuthoringMetric[] featuresByMetric, out double globalqualityAbsoluteValue, out int globalqualityId,
      out ErrorCode errorCode)
    {
      // These locals only receive the repository's ref outputs and are dropped on return.
      Int32 patternsFollowed = 0;
      String clusterLog = string.Empty;
      featuresByMetric = null; ;
      Artifact firstSuccessfullArtifact = null;
      List<AuthoringInfo> authoringInfoList = null;
      MatchingState matchingState = MatchingState.UNRECOGNIZED;
      MatchedPattern[] matchedPatterns = null;
      MatchedPatternMismatch matchedPatternMismatch = null;
      String matchedPath = string.Empty;
      String authoringLog = string.Empty;
      globalqualityId = 0;
      globalqualityAbsoluteValue = 0;
      // A new processor is created for each quality calculation.
      CorrectnessProcessor correctnessProcessor  = new CorrectnessProcessor();

      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        // Needs the manager, engine, indexer and retrieval, which exist only after Connect.
        if (_databaseManager != null
          && Engine != null
          && _indexer != null && _retrieval != null)
        {
          bool hasBlockMetrics = false;
          // HasBlockMetrics overwrites errorCode. For example, with no repository block it returns
          // ModuleHasNotBeenSet, and the else branch then replaces that with
          // ModuleHasNotBeenSetOrHasNoMetrics.
          if (HasBlockMetrics(out hasBlockMetrics, out errorCode) == true
            && hasBlockMetrics == true
            && errorCode == ErrorCode.NoError)
          {
            // The requirement must have been created by InitRequirement or by the report batch;
            // otherwise the result is RequirementHasNotBeenInitialized.
            if (_workproductInformation != null)
            {
              try
              {
                // The active user is passed by reference, so the repository may replace only this
                // local, not the engine's user.
                User user = Engine.ActiveUser;
                // Computes the quality of the header and description with the preprocessed term
                // and rule groups, passing null for the two arguments after the texts; the global
                // id, absolute value and per-metric features come back through the ref parameters.
                if (_databaseManager.RequirementsAuthoringRepository.Calculate_Quality(
                  _indexer, _retrieval, _termGroups, _ruleGroups, _rmsUserName, ref user, 
                  headerText, descriptionText, null, null,
                  correctnessProcessor, ref matchingState, ref matchedPatterns,
                  ref globalqualityId, ref globalqualityAbsoluteValue, ref featuresByMetric,
                  ref firstSuccessfullArtifact,  ref authoringInfoList,
                  ref matchedPatternMismatch, ref patternsFollowed))
                {
                  errorCode = ErrorCode.NoError;
                }
                else
                {
                  errorCode = ErrorCode.ErrorAuthoringRequirement;
                  // On a failed calculation the outputs take the same values as the error paths:
                  // NaN, -1 and null.
                  globalqualityAbsoluteValue = Double.NaN;
                  globalqualityId = -1;
                  featuresByMetric = null;
                }
                errorCode = ErrorCode.NoError;
              }
              catch (Exception ex)
              {
                // Exceptions are logged and reported as Unknown, with the quality outputs reset to
                // NaN, -1 and null.
                GenericLog.GetInstance().WriteException(ex);
                errorCode = ErrorCode.Unknown;
                globalqualityAbsoluteValue = Double.NaN;
                globalqualityId = -1;
                featuresByMetric = null;
              }
            }
            else
            {
              // Each error path below resets the outputs the same way, so callers can detect
              // failure by a NaN value or an id of -1.
              globalqualityAbsoluteValue = Double.NaN;
              globalqualityId = -1;
              featuresByMetric = null;
              errorCode = ErrorCode.RequirementHasNotBeenInitialized;
            }
          }
          else
          {
            globalqualityAbsoluteValue = Double.NaN;
            globalqualityId = -1;
            featuresByMetric = null;
            errorCode = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
          }
        }
        else
        {
          globalqualityAbsoluteValue = Double.NaN;
          globalqualityId = -1;
          featuresByMetric = null;
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        globalqualityAbsoluteValue = Double.NaN;
        globalqualityId = -1;
        featuresByMetric = null;
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Establece los términos manuales externos en la sesión
    /// </summary>
    /// <param name="externalTerms"></param>
    /// <returns></returns>
    public bool SetExternalTerms(ExternalTerm[] externalTerms)
    {

      // Does not check Disposed; it only needs the manager and engine. A null or empty array
      // returns false and leaves the terms held by the repository untouched.
      Boolean result = false;
      if (_databaseManager != null && Engine != null)
      {
        if (externalTerms != null && externalTerms.Length > 0)
        {
          ICollection<TermsAssistantItem> terms = new List<TermsAssistantItem>();

          // Each external term becomes an assistant item with its name and tag, all three flags
          // false, and its semantic clusters as a list, or null when it has none.
          foreach (ExternalTerm extTerm in externalTerms)
          {
            terms.Add(new TermsAssistantItem(
              null, extTerm.TermName,
              extTerm.TermTag, false, false, false, null,
              ArrayToList(extTerm.SemanticClusters)));
          }

          // The list is handed to the repository with the engine and null as the second argument.
          _databaseManager.RequirementsAuthoringRepository.SetTermsFromTheOutside(
            Engine, null, terms);
          result = true;
        }
      }
      return result; 
    }

    /// <summary>
    /// Convert from an array of Strings to a List of Strings
    /// </summary>
    /// <param name="input">The Array of Strings that we want to convert.</param>
    /// <returns></returns>
    private List<String> ArrayToList(String[] input)
    {
      // Returns null for null input rather than an empty list; otherwise returns a new list
      // holding the same strings.
      List<String> result = null;
      if (input != null)
      {
        result = input.ToList<String>();
      }

      return result;
    }

    /// <summary>
    /// Limpia los términos manuales externos de la sesión
    /// </summary>
    /// <returns></returns>
    public bool ClearExternalTerms()
    {
      // Returns true whenever the manager and engine exist, without checking what the repository
      // removed.
      Boolean result = false;

      if (_databaseManager != null && Engine != null)
      {
        // Removes the terms that SetExternalTerms supplied.
        _databaseManager.RequirementsAuthoringRepository.RemovePreviousTermsFromTheOutside();
        result = true;
      }

      return result;
    }

    /// <summary>
    /// Retrieve the pattern groups of the current project.
    /// </summary>
    /// <param name="patternGroups"></param>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool GetPatternGroups(
      out AuthoringPatternGroup[] patternGroups, out ErrorCode errorCode)
    {
      // Does not check Disposed. Builds the group list shown to callers: a synthetic No group
      // entry with code -1, the repository's groups, and a synthetic All entry with code -2 when
      // the repository has none with that code.
      errorCode = ErrorCode.NoError;
      if (_databaseManager != null && Engine != null)
      {
        try
        {
          // Requires the repository block, its row, its CCC metrics configuration and block
          // metrics; otherwise the result is ModuleHasNotBeenSetOrHasNoMetrics.
          if (_databaseManager.RequirementsAuthoringRepository.Block != null
            && _databaseManager.RequirementsAuthoringRepository.BlockRow != null
            && _databaseManager.RequirementsAuthoringRepository.CurrentBlockConfigurationForCCCMetrics != null
            && _databaseManager.RequirementsAuthoringRepository.HasBlockMetrics() == true)
          {
            // The -1 No group entry is always present on success, even when the repository returns
            // no groups.
            List<AuthoringPatternGroup> authoringPatternGroups = new List<AuthoringPatternGroup>()
            {
              new AuthoringPatternGroup(-1,Properties.Resources.NoPatternGroup, 0)
            };
            // The out parameter is reused to hold the repository's groups before being replaced by
            // the combined list.
            patternGroups = _databaseManager.RequirementsAuthoringRepository.GetPatternGroups(Engine);
            if (patternGroups != null && patternGroups.Length > 0)
            {
              authoringPatternGroups.AddRange(patternGroups);
              // Repository groups 5 and 7 give the codes -2, -1, 5, 7. If the repository already
              // returns -2, the order is -1 followed by the repository's groups. With no
              // repository groups, only -1 is returned and no All entry is added.
              if (!patternGroups.Any(p => p.Code == -2))//ALL by default has the value -2
              {
                authoringPatternGroups.Insert(0, new AuthoringPatternGroup(-2, Properties.Resources.AllPatternGroups, 0));
              }
            }
            // The combined list replaces the repository's array in the out parameter.
            patternGroups = authoringPatternGroups.ToArray();
            errorCode = ErrorCode.NoError;
          }
          else
          {
            patternGroups = null;
            errorCode = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
          }
        }
        catch (Exception ex)
        {
          // Exceptions are logged and reported as Unknown with a null group array.
          GenericLog.GetInstance().WriteException(ex);
          errorCode = ErrorCode.Unknown;
          patternGroups = null;
        }
      }
      else
      {
        patternGroups = null;
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Retrieve the patterns in a pattern group of the current project.
    /// </summary>
    /// <param name="groupCode">Código del grupo de patrones del que obtener los patrones</param>
    /// <param name="authoringPatterns"></param>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool GetPatternsByPatternGroup(
      int groupCode, out AuthoringPattern[] authoringPatterns, out ErrorCode errorCode)
    {
      // Codes -2 and -1 build their groups locally without reading the database; any other code is
      // looked up in GetPatternGroups. An unknown code yields null patterns and still returns
      // true.
      errorCode = ErrorCode.NoError;
      if (_databaseManager != null && Engine != null)
      {
        try
        {
          AuthoringPatternGroup group = null;

          if (groupCode == -2)//ALL patterns for all groups
          {
            group = new AuthoringPatternGroup(-2, String.Empty, 0);
          }
          else if (groupCode == -1)//NO patterns
          {
            group = new AuthoringPatternGroup(-1, String.Empty, 0);
          }
          else
          {
            AuthoringPatternGroup[] groups = null;
            // GetPatternGroups may overwrite errorCode; that code stays unless a later line in the
            // try block resets it.
            if (GetPatternGroups(out groups, out errorCode) && errorCode == ErrorCode.NoError)
            {
              if (groups != null)
              {
                // The first group with a matching code is used; -2 and -1 never reach this lookup.
                group = groups.Where(patterngroup => patterngroup.Code == groupCode).FirstOrDefault();
              }
            }
          }

          if (group != null)
          {
            // The repository returns the patterns of the chosen group.
            authoringPatterns = _databaseManager.RequirementsAuthoringRepository.GetPatternsByPatternGroup(Engine, group);
            // A synthetic All patterns entry with code -1 goes first. Repository patterns 10 and
            // 11 give the codes -1, 10, 11; no repository patterns give just -1.
            List<AuthoringPattern> patternsWithAll = new List<AuthoringPattern>()
            {
              new AuthoringPattern(-1,Properties.Resources.AllPatterns,Properties.Resources.AllPatterns,0,String.Empty,true,new HashSet<string>(),null)
            };
            if (authoringPatterns != null && authoringPatterns.Length > 0)
            {
              patternsWithAll.AddRange(authoringPatterns);
            }
            authoringPatterns = patternsWithAll.ToArray();
          }
          else
          {
            authoringPatterns = null;
          }
          // Set on both branches, so a missing group also ends as NoError.
          errorCode = ErrorCode.NoError;
        }
        catch (Exception ex)
        {
          // Exceptions are logged and reported as Unknown with a null pattern array.
          GenericLog.GetInstance().WriteException(ex);
          errorCode = ErrorCode.Unknown;
          authoringPatterns = null;
        }
      }
      else
      {
        authoringPatterns = null;
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Retrieve possible continuations for the current words
    /// </summary>
    /// <param name="currentWordText"></param>
    /// <param name="nextSlotPossibilities"></param>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool GetPossibilitiesForNextSlot(
      string currentWordText,
      out string[] nextSlotPossibilities,
      out ErrorCode errorCode)
    {
      // Does not check Disposed; it only needs the manager and indexer. Returns the repository's
      // possible continuations for the current word text.
      errorCode = ErrorCode.NoError;
      if (_databaseManager != null && _indexer != null)
      {
        try
        {
          nextSlotPossibilities =_databaseManager.RequirementsAuthoringRepository.GetPossibilitiesForNextSlot(
            _indexer, currentWordText);
          errorCode = ErrorCode.NoError;
        }
        catch (Exception ex)
        {
          // Exceptions are logged and reported as Unknown with a null array.
          GenericLog.GetInstance().WriteException(ex);
          errorCode = ErrorCode.Unknown;
          nextSlotPossibilities = null;
        }
      }
      else
      {
        nextSlotPossibilities = null;
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Metodo sobrecargado que accede al método original sin ejecutar el NormalAuthoringProcessor.
    /// Para su uso durante la autoría.
    /// </summary>
    /// <param name="headerText"></param>
    /// <param name="descriptionText"></param>
    /// <param name="selectedAuthoringPatternGroupCode"></param>
    /// <param name="selectedAuthoringPatternCode"></param>
    /// <param name="matchingState"></param>
    /// <param name="matchedPath"></param>
    /// <param name="matchedPatterns"></param>
    /// <param name="matchingPatterns"></param>
    /// <param name="nextPossibleElementsByGrammar"></param>
    /// <param name="v1"></param>
    /// <param name="nextPossibleTerms"></param>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool AuthorText(
      string headerText, string descriptionText,
      int selectedAuthoringPatternGroupCode, int selectedAuthoringPatternCode,
      out MatchingState matchingState,
      out string matchedPath, out MatchedPattern[] matchedPatterns, out MatchingPattern[] matchingPatterns,
      out PossibleElement[] nextPossibleElementsByGrammar,
      out string v1,
      out TermsAssistantItem[] nextPossibleTerms,
      out ErrorCode errorCode)
    {
      // Every out parameter is given a starting value first, so each path returns defined values.
      int patternsFollowed = 0;
      matchingState = MatchingState.UNRECOGNIZED;
      matchedPath = string.Empty;
      matchedPatterns = null;
      matchingPatterns = null;
      nextPossibleElementsByGrammar = null;
      PossibleElement[] simplePossibleElementsByGrammar = null;
      PossibleElement[] compoundPossibleElementsByGrammar = null;

      string nextPossibleTermsCause = string.Empty;
      string disambiguationReport = string.Empty;
      nextPossibleTerms = null;
      v1 = null;
      AuthoringPatternGroup[] authoringPatternGroups = null;
      AuthoringPatternGroup selectedAuthoringPatternGroup = null;
      AuthoringPattern[] authoringPatterns = null;
      AuthoringPattern selectedAuthoringPattern = null;
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        // Finds the selected group by code; when GetPatternGroups fails the selected group stays
        // null.
        if (GetPatternGroups(out authoringPatternGroups, out errorCode) && errorCode == ErrorCode.NoError)
        {
          selectedAuthoringPatternGroup =
            authoringPatternGroups.Where(patterngroup => patterngroup.Code == selectedAuthoringPatternGroupCode).FirstOrDefault();
        }

        // This call overwrites errorCode, so only the pattern lookup's code governs the check
        // below. For example, if the group listing fails but the selected group code is -1, the
        // pattern call builds its group locally, returns NoError, and authoring runs with a null
        // group.
        if (GetPatternsByPatternGroup(selectedAuthoringPatternGroupCode, out authoringPatterns, out errorCode) && errorCode == ErrorCode.NoError)
        {
          if (authoringPatterns != null)
          {
            // Finds the selected pattern by code; -1 selects the synthetic All patterns entry.
            selectedAuthoringPattern =
            authoringPatterns.Where(posiblePattern => posiblePattern.Code == selectedAuthoringPatternCode).FirstOrDefault();
          }
        }

        if (errorCode == ErrorCode.NoError)
        {
          errorCode = ErrorCode.NoError;
          // The engine-bound objects are checked only here, after the two lookups.
          if (_databaseManager != null && Engine != null && _indexer != null && _retrieval!=null)
          {
            try
            {
              // The active user is passed by reference, so the repository may replace only this
              // local.
              User user = Engine.ActiveUser;
              // Matches the description text against the selected group and pattern, filling the
              // matching state, the matched path and patterns, the candidate patterns and the next
              // possible grammar elements.
              if (_databaseManager.RequirementsAuthoringRepository.AuthorText(
                _indexer,
                _retrieval,
                _rmsUserName, ref user, descriptionText,
                selectedAuthoringPatternGroup, selectedAuthoringPattern,
                ref matchingState, ref matchedPath, ref matchedPatterns, ref matchingPatterns, ref nextPossibleElementsByGrammar,
                ref simplePossibleElementsByGrammar, ref compoundPossibleElementsByGrammar, ref disambiguationReport, ref patternsFollowed, ref nextPossibleTermsCause))
              {
                errorCode = ErrorCode.NoError;
                
                // Term suggestions are read from the repository only after a successful match.
                List<TermsAssistantItem> simpleTermsList =
                  _databaseManager.RequirementsAuthoringRepository.GetSimpleTermsForAssistance(Engine);

                List<TermsAssistantItem> compoundTermsList =
                  _databaseManager.RequirementsAuthoringRepository.GetCompoundTermsForAssistance();

                // Simple and compound terms are merged into one sorted list; a null result becomes
                // an empty array, so callers get an empty array instead of null on this path.
                nextPossibleTerms = RichTextBoxEx_Prueba.GetSortedListForTerms(
                  simpleTermsList, compoundTermsList)?.ToArray();
                nextPossibleTerms = nextPossibleTerms != null ? nextPossibleTerms : new TermsAssistantItem[0];
                // v1 is copied from the repository's V1 after the authoring call.
                v1 = _databaseManager.RequirementsAuthoringRepository.V1;
              }
              else
              {
                errorCode = ErrorCode.ErrorAuthoringRequirement;
              }
              errorCode = ErrorCode.NoError;
            }
            catch (Exception ex)
            {
              // Exceptions are logged and reported as Unknown; the outputs keep whatever values
              // they had when the exception occurred.
              GenericLog.GetInstance().WriteException(ex);
              errorCode = ErrorCode.Unknown;
              authoringPatterns = null;
            }
          }
          else
          {
            authoringPatterns = null;
            errorCode = ErrorCode.SessionDisposedOrExpired;
          }
        }
      }
      else
      {
        authoringPatterns = null;
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Intenta mantener la correlación con los IDs de los grupos y de los patrones creados en el control
    /// AuthoringComponent devueltos por los correspondientes métodos
    /// </summary>
    public bool AuthorTextAndCalculateQuality(
      string headerText, string descriptionText,
      int selectedAuthoringPatternGroupCode, int selectedAuthoringPatternCode,
      out MatchingState matchingState,
      out string matchedPath, out MatchedPattern[] matchedPatterns, out MatchingPattern[] matchingPatterns,
      out PossibleElement[] nextPossibleElementsByGrammar,
      out string v1,
      out TermsAssistantItem[] nextPossibleTerms,
      out AuthoringMetric[] featuresByMetric, out double globalqualityAbsoluteValue, out int globalqualityId,
      out ErrorCode errorCode)
    {
      // Runs the authoring steps of AuthorText and then the quality steps of CalculateQuality in
      // one call. The quality outputs start at NaN and -1 and keep those values unless the quality
      // stage runs.
      int patternsFollowed = 0;
      matchingState = MatchingState.UNRECOGNIZED;
      matchedPath = string.Empty;
      matchedPatterns = null;
      matchingPatterns = null;
      nextPossibleElementsByGrammar = null;

      globalqualityId = -1;
      globalqualityAbsoluteValue = Double.NaN;
      featuresByMetric = null;

      PossibleElement[] simplePossibleElementsByGrammar = null;
      PossibleElement[] compoundPossibleElementsByGrammar = null;

      string nextPossibleTermsCause = string.Empty;
      string disambiguationReport = string.Empty;
      nextPossibleTerms = null;
      v1 = null;
      AuthoringPatternGroup[] authoringPatternGroups = null;
      AuthoringPatternGroup selectedAuthoringPatternGroup = null;
      AuthoringPattern[] authoringPatterns = null;
      AuthoringPattern selectedAuthoringPattern = null;
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        if (GetPatternGroups(out authoringPatternGroups, out errorCode) && errorCode == ErrorCode.NoError)
        {
          // The null check guards the group lookup in case the listing succeeded without an array.
          if (authoringPatternGroups != null)
          {
            selectedAuthoringPatternGroup =
            authoringPatternGroups.Where(patterngroup => patterngroup.Code == selectedAuthoringPatternGroupCode).FirstOrDefault();
          }
        }

        // As in AuthorText, this call overwrites the error code from the group listing.
        if (GetPatternsByPatternGroup(selectedAuthoringPatternGroupCode, out authoringPatterns, out errorCode) && errorCode == ErrorCode.NoError)
        {
          if (authoringPatterns != null)
          {
            selectedAuthoringPattern =
            authoringPatterns.Where(posiblePattern => posiblePattern.Code == selectedAuthoringPatternCode).FirstOrDefault();
          }
        }

        if (errorCode == ErrorCode.NoError)
        {
          errorCode = ErrorCode.NoError;
          if (_databaseManager != null && Engine != null && _indexer != null && _retrieval!=null)
          {
            try
            {
              User user = Engine.ActiveUser;
              // Same authoring call as in AuthorText, filling the matching outputs before the
              // quality stage reads them.
              if (_databaseManager.RequirementsAuthoringRepository.AuthorText(
                _indexer,
                _retrieval,
                _rmsUserName, ref user, descriptionText,
                selectedAuthoringPatternGroup, selectedAuthoringPattern,
                ref matchingState, ref matchedPath, ref matchedPatterns, ref matchingPatterns, ref nextPossibleElementsByGrammar,
                ref simplePossibleElementsByGrammar, ref compoundPossibleElementsByGrammar, ref disambiguationReport, ref patternsFollowed, ref nextPossibleTermsCause))
              {
                errorCode = ErrorCode.NoError;

                // Simple and compound term suggestions are read after a successful match and
                // merged as in AuthorText.
                List<TermsAssistantItem> simpleTermsList =
                  _databaseManager.RequirementsAuthoringRepository.GetSimpleTermsForAssistance(Engine);

                List<TermsAssistantItem> compoundTermsList =
                  _databaseManager.RequirementsAuthoringRepository.GetCompoundTermsForAssistance();

                nextPossibleTerms = RichTextBoxEx_Prueba.GetSortedListForTerms(
                  simpleTermsList, compoundTermsList)?.ToArray();
                nextPossibleTerms = nextPossibleTerms != null ? nextPossibleTerms : new TermsAssistantItem[0];
                // v1 comes from the repository's V1 after the authoring call.
                v1 = _databaseManager.RequirementsAuthoringRepository.V1;
              }
              else
              {
                errorCode = ErrorCode.ErrorAuthoringRequirement;
              }
              errorCode = ErrorCode.NoError;
            }
            catch (Exception ex)
            {
              GenericLog.GetInstance().WriteException(ex);
              errorCode = ErrorCode.Unknown;
              authoringPatterns = null;
            }
          }
          else
          {
            authoringPatterns = null;
            errorCode = ErrorCode.SessionDisposedOrExpired;
          }
        }

        // The quality stage runs only when the authoring stage ended with NoError; its locals and
        // outputs are reset first, so the quality values start at 0 rather than NaN.
        if (errorCode == ErrorCode.NoError)
        {
          errorCode = ErrorCode.NoError;
          patternsFollowed = 0;
          Artifact firstSuccessfullArtifact = null;
          List<AuthoringInfo> authoringInfoList = null;
          MatchedPatternMismatch matchedPatternMismatch = null;
          globalqualityId = 0;
          globalqualityAbsoluteValue = 0;
          featuresByMetric = null;

          // A new processor is created for the quality stage.
          CorrectnessProcessor correctnessProcessor  = new CorrectnessProcessor();
          if (_databaseManager != null
            && Engine != null
            && _indexer != null && _retrieval != null)
          {
            bool hasBlockMetrics = false;
            User user = Engine.ActiveUser;
            // HasBlockMetrics overwrites errorCode here too; a block without metrics ends as
            // ModuleHasNotBeenSetOrHasNoMetrics.
            if (HasBlockMetrics(out hasBlockMetrics, out errorCode) == true
              && hasBlockMetrics == true
              && errorCode == ErrorCode.NoError)
            {
              if (_workproductInformation != null)
              {
                try
                {
                  // The quality call gets, by reference, the matching state and matched patterns
                  // just produced by authoring, and may overwrite them in the caller's outputs.
                  if (_databaseManager.RequirementsAuthoringRepository.Calculate_Quality(
                  _indexer, _retrieval, _termGroups, _ruleGroups, _rmsUserName, ref user,
                  headerText, descriptionText, null,null,
                  correctnessProcessor, ref matchingState, ref matchedPatterns,
                  ref globalqualityId, ref globalqualityAbsoluteValue, ref featuresByMetric,
                  ref firstSuccessfullArtifact, ref authoringInfoList,
                  ref matchedPatternMismatch, ref patternsFollowed))
                  {
                    errorCode = ErrorCode.NoError;
                  }
                  else
                  {
                    errorCode = ErrorCode.ErrorAuthoringRequirement;
                    globalqualityAbsoluteValue = Double.NaN;
                    globalqualityId = -1;
                    featuresByMetric = null;
                  }
                  errorCode = ErrorCode.NoError;
                }
                catch (Exception ex)
                {
                  // Exceptions in the quality stage are logged as Unknown with the quality outputs
                  // reset, while the authoring outputs keep their values.
                  GenericLog.GetInstance().WriteException(ex);
                  errorCode = ErrorCode.Unknown;
                  globalqualityAbsoluteValue = Double.NaN;
                  globalqualityId = -1;
                  featuresByMetric = null;
                }
              }
              else
              {
                // A missing requirement leaves the authoring results in place and only resets the
                // quality outputs.
                globalqualityAbsoluteValue = Double.NaN;
                globalqualityId = -1;
                featuresByMetric = null;
                errorCode = ErrorCode.RequirementHasNotBeenInitialized;
              }
            }
            else
            {
              globalqualityAbsoluteValue = Double.NaN;
              globalqualityId = -1;
              featuresByMetric = null;
              errorCode = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
            }
          }
          else
          {
            globalqualityAbsoluteValue = Double.NaN;
            globalqualityId = -1;
            featuresByMetric = null;
            errorCode = ErrorCode.SessionDisposedOrExpired;
          }
        }
      }
      else
      {
        authoringPatterns = null;
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    public bool SaveOntology(out ErrorCode errorCode)
    {
      // Saves the engine's ontology only when it has changed since its last reset, so an unchanged
      // engine returns true without writing.
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        if (Engine != null)
        {
          try
          {
            // The check and the save run under the same lock as SetMetricsTemplates, so the two
            // database writes do not run at the same time.
            lock (DatabaseLock)
            {
              HashSet<string> modifiedFacets = null;
              if(Engine.HasEngineChangedSinceLastReset(ref modifiedFacets))
              {
                  Engine.Save(true);
              }
            }
          }
          catch (Exception ex)
          {
            // Exceptions are logged and reported as Unknown.
            GenericLog.GetInstance().WriteException(ex);
            errorCode = ErrorCode.Unknown;
          }
        }
        else
        {
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Normaliza una palabra
    /// </summary>
    /// <param name="word"></param>
    /// <param name="terms"></param>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool NormalizeWord(
      string word,
      out AuthoringTerm[] terms,
      out ErrorCode errorCode)
    {
      // Returns the repository's normalised terms for one word using the indexer.
      errorCode = ErrorCode.NoError;
      if (Disposed() == false)
      {
        if (_databaseManager != null && _indexer != null)
        {
          try
          {
            // On this path errorCode stays NoError, whatever the repository returns.
            terms = _databaseManager.RequirementsAuthoringRepository.NormalizeWord(_indexer, word);
          }
          catch(Exception ex)
          {
            // Exceptions are logged and reported as Unknown with a null term array.
            GenericLog.GetInstance().WriteException(ex);
            errorCode = ErrorCode.Unknown;
            terms = null;
          }
        }
        else
        {
          terms = null;
          errorCode = ErrorCode.SessionDisposedOrExpired;
        }
      }
      else
      {
        terms = null;
        errorCode = ErrorCode.SessionDisposedOrExpired;
      }
      return errorCode == ErrorCode.NoError;
    }

    /// <summary>
    /// Generates a report from the current block when the report is initialized
    /// </summary>
    /// <returns>Returns false if something has gone wrong</returns>
    public bool GenerateCorrectnessReport(List<ReportRequirementInfo> reqInfo, out string pathToReport, out ErrorCode code, Boolean calculateQuality = false, Boolean isShortReport = false)
    {
      // Checks the given requirements as a batch in the current block, writes a report file and
      // returns its path. The open requirement is saved first and rebuilt at the end, and the
      // project's application name is swapped only while the report is built.
      pathToReport = String.Empty;
      string reportString = String.Empty;
      string prevProjAppName = String.Empty;
      if ( Disposed() == false)
      {
        //1) Add all the requirements to the block to check it as a batch
        ReportRequirementInfo originalWorkproductInformation = null; //Store the current requirement to restore it
        // The snapshot copies the fields InitRequirement needs later; UserName and
        // LastModificationUser both take the requirement's last modification user.
        if (_workproductInformation != null)
        {
          originalWorkproductInformation = new ReportRequirementInfo();
          originalWorkproductInformation.AbsoluteNumber = (_workproductInformation as Quarinor.Face.Authoring.AuthoringRequirement).AbsoluteNumber;
          originalWorkproductInformation.Header = _workproductInformation.Header;
          originalWorkproductInformation.Description = _workproductInformation.Description;
          originalWorkproductInformation.Url = _workproductInformation.WorkProductUri;
          originalWorkproductInformation.AuthorName = _workproductInformation.Author;
          originalWorkproductInformation.UserName = (_workproductInformation as Quarinor.Face.Authoring.AuthoringRequirement).LastModificationUser;
          originalWorkproductInformation.LastModificationUser = (_workproductInformation as Quarinor.Face.Authoring.AuthoringRequirement).LastModificationUser;
          originalWorkproductInformation.Level = (_workproductInformation as Quarinor.Face.Authoring.AuthoringRequirement).Level;
          originalWorkproductInformation.Code = (_workproductInformation as Quarinor.Face.Authoring.AuthoringRequirement).WorkProductInternalCode;
          originalWorkproductInformation.VersionCount = (_workproductInformation as Quarinor.Face.Authoring.AuthoringRequirement).AllVersionCounter;
          originalWorkproductInformation.NumOleObjects = (_workproductInformation as Quarinor.Face.Authoring.AuthoringRequirement).OleObjects;
          originalWorkproductInformation.ModuleVolatilityCount = (_workproductInformation as Quarinor.Face.Authoring.AuthoringRequirement).ModuleVolatility;
          originalWorkproductInformation.AuthorEmailAddress = (_workproductInformation as Quarinor.Face.Authoring.AuthoringRequirement).AuthorEmail;
        }

        QualityCache qualityCache = null;
        IrqaProject.IrqaProjectRow projectRow = null;
        String errorMessage = String.Empty;
     
        // The null-conditionals make currentID null when there is no manager or repository, which
        // ends as ProjectHasNotBeenInitialized.
        var currentID = _databaseManager?.RequirementsAuthoringRepository?.CurrentProjectId;
        if(_project!=null && currentID.HasValue)
        {
          // Requires a block and the repository's block row; otherwise the result is
          // ModuleHasNotBeenSet.
          if (_module != null && _databaseManager.RequirementsAuthoringRepository.BlockRow != null)
          {
            try
            {
              {
                // The old name is saved before the swap so that the finally block can put it back.
                prevProjAppName = _project.ApplicationName;

                if (_project is AuthoringProject)
                {
                  (_project as AuthoringProject).ApplicationName = Properties.Resources.QUARINORCorrectnessReport;
                }

                // The open requirement is detached from the block and the repository before the
                // batch is added.
                ClearWorkproductInformation();

                // Each entry becomes a requirement appended to the block with no extra attributes;
                // _workproductInformation ends up holding the last one. An empty list adds
                // nothing.
                foreach (ReportRequirementInfo info in reqInfo)
                {
                  _workproductInformation = new AuthoringRequirement(
                  _module as AuthoringBlock,
                  string.Empty,
                  info.Code,
                  info.AbsoluteNumber,
                  _module.Name,
                  info.Url,
                  info.Header,
                  info.Description,
                  info.Level, DateTime.Now, DateTime.Now,
                  info.AuthorName, string.Empty,
                  string.Empty, null, string.Empty, null, null, 0, 0,
                  info.AuthorEmailAddress,
                  0, 0, null);

                  (_module as AuthoringBlock).AddBlockRequirement(_workproductInformation as AuthoringRequirement, false);
                }

                // Each block workproduct is made the repository's current requirement, then scored
                // and saved with group and pattern codes -1 and no all-groups flag. Failures are
                // not collected; an item that fails to score is not saved.
                if (calculateQuality)
                {
                  ErrorCode errorCode = ErrorCode.NoError;
                  AuthoringMetric[] featuresByMetric = null;
                  double globalqualityAbsoluteValue = double.NaN;
                  int globalqualityId = -1;
                  foreach (IWorkproductInformation workproductInformation in _module.Workproducts)
                  {
                    featuresByMetric = null;
                    globalqualityAbsoluteValue = double.NaN;
                    globalqualityId = -1;
                    if (_databaseManager.RequirementsAuthoringRepository.InitRequirement(
                      Engine, workproductInformation,
                      null, true))
                    {
                      // CalculateQuality checks _workproductInformation, which holds the last
                      // batch requirement, while the texts come from the loop item.
                      CalculateQuality(workproductInformation.Header, workproductInformation.Description,
                        out featuresByMetric, out globalqualityAbsoluteValue, out globalqualityId, out errorCode);
                      if (errorCode == ErrorCode.NoError)
                      {
                        SaveRequirement(workproductInformation.Header, workproductInformation.Description,
                          -1, -1, false, out errorCode);
                      }
                    }
                  }
                }
                
                // Stays null when neither branch builds a report delegate, which later forces
                // ErrorOnQualityReportGeneration.
                ThreadStart reportThreadStart = null;

                //2) Generate the report for the block
                projectRow = _databaseManager.ProjectRepository.GetProjectByID(currentID.Value);

                // Becomes true only if a report delegate runs and reports success.
                Boolean result = false;
                // A block row with custom report notification uses the custom batch report; other
                // blocks use the shared project report below.
                if (_databaseManager.RequirementsAuthoringRepository.BlockRow.IsCustomReportNotification())
                {
                    Boolean moduleAttributesOk = false;
                    Boolean moduleAttributesChanged = false;
                    Int32 moduleAttributesObtainedWp = 0;
                    List<IBlock> modules = new List<IBlock>(1);
                    modules.Add(_module);
                
                    HashSet<IBlock> blocksNotFound = null;
                    StringBuilder workproductsNotFound = null;

                    // Reads quality data for this one block through the project quality cache
                    // lookups. The indexer and retrieval fields are passed by reference, so this
                    // call may replace them.
                    List<IRequirementQuality> workproducts = 
                    _databaseManager.RequirementRepository.GetQualityRequirementsFromBlockRequirements_CCCView(
                        _databaseManager.ProjectQualityCache.GetMetricPerTypeIdByMetricIdAndTypeId,
                        _databaseManager.ProjectQualityCache.GetMetricPerTypeByMetricPerTypeId,
                        _databaseManager.ProjectQualityCache.GetMetricRangeRowByAbsoluteValueAndMetricPerTypeId,
                        modules,
                        null, ref moduleAttributesOk, ref moduleAttributesChanged, 
                        ref moduleAttributesObtainedWp, ref _indexer, ref _retrieval, false, 
                        _databaseManager.ProjectQualityCache, null, ref blocksNotFound, 
                        ref workproductsNotFound, _project.IsLoadingLogVerboseLevelEnabled());

                    // The custom report uses the cache, the log path, the temporary folder and a
                    // fixed RequirementManagementSystem member, and writes the report path into
                    // reportString.
                    reportThreadStart = () =>
                    {
                      result = _databaseManager.IndividualMetricAssessmentRepository.CreateBlockBatchCustomQualityReport(
                      _indexer,
                      _retrieval,
                      _module,
                      _databaseManager.RequirementsAuthoringRepository.BlockRow,
                      projectRow,
                      true, // useCache
                      RequirementManagementSystem.DoorsNextGeneration,
                      _logfileWorkingProcess,
                      Path.GetTempPath(),
                      ref workproducts, ref errorMessage, ref reportString);
                    };
                }
                else
                {
                  // Describes the single connected project with the unique block codes flag fixed
                  // to true, instead of reading the database's capability as InitBlock does.
                  List<ConnectedProjectsInfo> projects = new List<ConnectedProjectsInfo>(1)
                  {
                    new ConnectedProjectsInfo(
                    projectRow.id,
                    projectRow.IrqaDataBase,
                    true,
                    projectRow.NullablePath,
                    _project.GetBlockCodes())
                  };

                  // When no cache is returned, no delegate is built and the report ends in error.
                  qualityCache = _databaseManager.QualityCacheRepository.GetQualityCache(
                              projects, _project.IsLoadingLogVerboseLevelEnabled());

                  if (qualityCache != null)
                  {
                    Dictionary<String, Tuple<String, DateTime, Int32, String>> wpsToAddToPMReport =
                      new Dictionary<String, Tuple<String, DateTime, Int32, String>>();
                    DateTime qualityDate = DateTime.MinValue;
                    String xml = String.Empty;
                    String manualXml = String.Empty;

                    // Rows are read for the repository block's id; the null-conditional passes
                    // null when there is no block row.
                    IrqaRequisite.IrqaRequisiteDataTable wpsAbsoluteInBlock =
                      _databaseManager.RequirementRepository.GetRequirementsByBlockId(
                        _databaseManager.RequirementsAuthoringRepository.BlockRow?.id);
                    IrqaRequisite.IrqaRequisiteRow row = null;

                    if (wpsAbsoluteInBlock != null && wpsAbsoluteInBlock.Rows != null)
                    {
                      int order = 0;
                      // The order counts every block workproduct, even those without a stored row.
                      // With workproducts A, B and C where B has no row, A gets order 0 and C gets
                      // 2.
                      foreach (IWorkproductInformation wpCode in _module.Workproducts)
                      {
                        qualityDate = DateTime.MinValue;
                        xml = String.Empty;
                        manualXml = String.Empty;

                        // Rows with a null internal code are skipped; the first row whose code
                        // equals the workproduct's internal code is used.
                        row = wpsAbsoluteInBlock.FirstOrDefault(
                          r => !(r.IsinternalCodeNull()) && string.Compare(r.internalCode, wpCode.WorkProductInternalCode) == 0);
                        if (row != null)
                        {
                          // Null columns fall back to an empty xml string and DateTime.MinValue.
                          if (!(row.IsxmlNull()))
                          {
                            xml = row.xml;
                          }
                          if (!(row.IsQualityDateNull()))
                          {
                            qualityDate = row.QualityDate;
                          }
                          manualXml = row.NullableManualXml;

                          // Keyed by workproduct Uri; a repeated Uri makes Dictionary.Add throw,
                          // which the catch below reports as ErrorOnQualityReportGeneration.
                          wpsToAddToPMReport.Add(wpCode.WorkProductUri, new Tuple<String, DateTime, Int32, String>(xml, qualityDate, order, manualXml));
                        }
                        order++;
                      }

                      // The shared report uses the cache's metric lookups and tables, the
                      // requirement system from the block's database type, the short report flag
                      // and the temporary folder.
                      reportThreadStart = () =>
                      {
                        result = _databaseManager.IndividualMetricAssessmentRepository.StoreProjectReportInASharedResource(                          
                            qualityCache.GetMetricPerTypeIdByMetricIdAndTypeId,
                            qualityCache.GetMetricPerTypeByMetricPerTypeId,
                            qualityCache.GetMetricRangeRowByAbsoluteValueAndMetricPerTypeId,
                            _module, 
                            _databaseManager.RequirementsAuthoringRepository.BlockRow,
                            wpsToAddToPMReport,
                            _module.Project.Database.Type.GetRms(),
                            qualityCache.Metrics,
                            qualityCache.MetricsPerType,
                            qualityCache.MetricRanges,
                            Path.GetTempPath(),
                            String.Empty,
                            String.Empty,
                            String.Empty,
                            _indexer, true, _logfileWorkingProcess, ref reportString,
                            isShortReport, true);
                      };
                    }
                  }
                }

                if (reportThreadStart != null)
                {
                  // The delegate runs on a new single-threaded apartment thread and the caller
                  // waits on Join, so this method blocks until the report is written; reportString
                  // is read only after Join.
                  Thread thr = new Thread(reportThreadStart);
                  thr.SetApartmentState(ApartmentState.STA);
                  thr.Start();
                  thr.Join();
                  pathToReport = reportString;
                }

                // Success needs a true result, a non-blank path and an existing file; any other
                // outcome clears the path and reports ErrorOnQualityReportGeneration.
                if (!result || String.IsNullOrWhiteSpace(pathToReport) || !File.Exists(pathToReport))
                {
                  code = ErrorCode.ErrorOnQualityReportGeneration;
                  pathToReport = String.Empty;
                }
                else
                {
                  code = ErrorCode.NoError;
                }
              }
            }
            catch (Exception ex)
            {
              // Exceptions are logged and the path cleared, but the finally block still restores
              // the name and the requirement.
              GenericLog.GetInstance().WriteException(ex);
              code = ErrorCode.ErrorOnQualityReportGeneration;
              pathToReport = String.Empty;
            }
            finally
            {
              // Runs on every path, so the project's application name always returns to its
              // earlier value.
              if (_project is AuthoringProject)
              {
                (_project as AuthoringProject).ApplicationName = prevProjAppName;
              }
              //3) Restore the current block to its original status
              if (_module != null && _project!=null)
              {
                // The previous requirement is rebuilt only if one was open when the report
                // started. Its traces and extra attributes are passed as null, so those are not
                // restored. InitRequirement writes to its own code here, so the restore does not
                // replace the report's own result code.
                if (originalWorkproductInformation != null)
                {
                  ErrorCode restoreCode;
                  (_module as AuthoringBlock).ClearBlockRequirements();
                  // InitRequirement clears the open requirement, empties the block again and
                  // rebuilds the quality cache, so the block holds only the restored requirement
                  // afterwards.
                  InitRequirement(originalWorkproductInformation.AbsoluteNumber,
                    originalWorkproductInformation.Header, originalWorkproductInformation.Description,
                    originalWorkproductInformation.Url, originalWorkproductInformation.AuthorName,
                    originalWorkproductInformation.UserName, DateTime.Now,
                    DateTime.Now, originalWorkproductInformation.LastModificationUser,
                    originalWorkproductInformation.Level, originalWorkproductInformation.Code,
                  null, originalWorkproductInformation.VersionCount, originalWorkproductInformation.NumOleObjects,
                    originalWorkproductInformation.ModuleVolatilityCount, originalWorkproductInformation.AuthorEmailAddress, null,
                    out restoreCode);
                }
              }
              else if(_module!=null)
              {
                // Reached when the block is set but the project is not; the repository's
                // requirement is ended and the block's requirement list emptied.
                _databaseManager.RequirementsAuthoringRepository.EndRequirement();
                (_module as AuthoringBlock).ClearBlockRequirements();
              }
            }
          }
          else
          {
            // Also covers a block whose repository row is missing.
            code = ErrorCode.ModuleHasNotBeenSet;
          }
        }
        else
        {
          // Also covers a session whose manager or repository has no current project id.
          code = ErrorCode.ProjectHasNotBeenInitialized;
        }
      }
      else
      {
        code = ErrorCode.SessionDisposedOrExpired;
      }
      // True only when the report file was written and exists.
      return code == ErrorCode.NoError;
    }
    #endregion

  }
}
