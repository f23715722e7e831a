/*
 * Handles one DNG-backed widget session on top of RATSession. It stores the DNG server settings,
 * and Connect checks them by opening and closing a Face.Dng.Database, which stays on the session.
 * GetDNGSession is the factory: it sets the process-wide licensing, then builds and connects the
 * session. After that, SwitchModuleInternal sets the working context. Under a lock it compares a
 * hash of its inputs with the last successful one, and when they differ it calls
 * SwitchCurrentProject and then SwitchCurrentModule. Each switch feeds the DataBaseManager
 * repositories, which rebuild the project quality cache and the current block.
 */
using System;
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Privara.Licensing;
using Face = Quarinor.Face;
using System.Collections.Generic;
using System.Linq;
using Core;
using static Quarinor.Licensing.Server.RqsConnectionsDataSet;
using Core.Extensions;
using Cake.Utilities;
using Quarinor.Bll.Services.Core.Errors;
using Cake.EngineManagement;
using Cake.Indexer.PatternsTree;
using Quarinor.Bll.Services.Managers;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using RqsConnectionsDataSet = Quarinor.Licensing.Server.RqsConnectionsDataSet;
using Quarinor.Bll.Services.Core.Sessions;

namespace Quarinor.Bll.Services.Sessions
{
	public class DNGWidgetSession : RATSession
	{
		/// <summary>
		/// DNG server settings. Connect passes them to the Face.Dng.Database constructor, and
		/// Dispose sets them to null.
		/// </summary>
		private string _doorsNGServerRM;
		private string _doorsNGServerJts;
		private string _doorsNGServerGC;
		private string _doorsNGServerPassword;
		private string _doorsNGServerConsumerKey;
		private string _doorsNGServerConsumerSecret;
		private string _doorsNGAdditionalParameters;
		private readonly bool _isClearPassword;
		/// <summary>
		/// ToSha256 of the inputs of the last SwitchModuleInternal call that succeeded; while it is
		/// null or blank, the next call always does a full switch.
		/// </summary>
		private string _switchModuleHash;

		/// <summary>
		/// Typed views over the base Project, Module and Database. Each getter returns null when
		/// the base value is null or of another type, and only this class can set them.
		/// </summary>
		public Quarinor.Face.Dng.Project DngProject
		{
			get
			{
				return Project as Face.Dng.Project;
			}
			private set
			{
				Project = value;
			}
		}

		public Quarinor.Face.Dng.Module DngModule
		{
			get
			{
				return Module as Face.Dng.Module;
			}

			private set
			{
				Module = value;
			}
		}

		public Quarinor.Face.Dng.Database DngDatabase
		{
			get
			{
				return Database as Face.Dng.Database;
			}

			private set
			{
				Database = value;
			}
		}

		/// <summary>
		/// Database settings go to the base session and the DNG settings are only stored here, with
		/// the DNG user kept in the base field _rmsUser; nothing connects until Connect.
		/// </summary>
		public DNGWidgetSession(CAKEDBConnectionType dbType, string dbServer, string dbName, string dbUser, string dbPassword,
			bool useWindowsAuthentication, byte indexerConfigurationId, byte retrievalConfigurationId, object featureManager, string securityInformation,
			string doorsNGServerRM, string doorsNGServerJts, string doorsNGServerGC, string doorsNGServerUser, string doorsNGServerPassword,
			string doorsNGServerConsumerKey, string doorsNGServerConsumerSecret, string doorsNGAdditionalParameters, bool isClearPassword, global::Core.Enums.RQSApp app) : 
			base(dbType, dbServer, dbName, dbUser, dbPassword, useWindowsAuthentication, indexerConfigurationId, retrievalConfigurationId, featureManager, securityInformation, app)
		{
			_doorsNGServerRM = doorsNGServerRM;
			_doorsNGServerGC = doorsNGServerGC;
			_doorsNGServerJts = doorsNGServerJts;
			_rmsUser = doorsNGServerUser;
			_doorsNGServerPassword = doorsNGServerPassword;
			_doorsNGServerConsumerKey = doorsNGServerConsumerKey;
			_doorsNGServerConsumerSecret = doorsNGServerConsumerSecret;
			_doorsNGAdditionalParameters = doorsNGAdditionalParameters;
			_isClearPassword = isClearPassword;
		}

		/// <summary>
		/// Switch current working DNG project
		/// </summary>
		/// <param name="DNGProjectAreaUri">DNG project area URI</param>
		/// <param name="DNGProjectUri">DNG project URI</param>
		/// <param name="contextConfigurationUri">Uri of open configuration on specified project</param>
		/// <param name="isFoldermode">Folder mode flag</param>
		/// <param name="code">returned switch result code</param>
		/// <returns>TRUE if switch was sucessfull</returns>
		internal bool SwitchCurrentProject(string DNGProjectAreaUri, string DNGProjectUri, string contextConfigurationUri, bool isFoldermode, out ErrorCode code)
		{
			// Becomes true only on the two success paths, blank project inputs or a resolved
			// project; every path assigns code before returning.
			bool bRes = false;


			if (!Disposed())
			{
				if (DngDatabase != null)
				{
					// Reconnect if needed
					if (!DngDatabase.IsConnected())
					{
						// A dropped connection makes the cached project and module unusable, so
						// both are cleared and the requested folder mode is applied before
						// reconnecting.
						DngProject = null;
						DngModule = null;
						DngDatabase.IsFolderMode = isFoldermode;
						DngDatabase.Connect();
					}

					// Project area switch
					if (DngDatabase.IsConnected())
					{
						// Detect mode switch
						if (isFoldermode != DngDatabase.IsFolderMode)
						{
							// Changing folder mode on a live connection clears project and module
							// and refreshes the database.
							DngProject = null;
							DngModule = null;
							DngDatabase.IsFolderMode = isFoldermode;
							DngDatabase.Refresh();
						}

						// A blank area or project URI counts as success with no project selected,
						// and SwitchModuleInternal then skips the module step.
						if (string.IsNullOrWhiteSpace(DNGProjectAreaUri) || string.IsNullOrWhiteSpace(DNGProjectUri))
						{
							code = ErrorCode.NoError;
							bRes = true;
							DngProject = null;
							DngModule = null;
						}
						else
						{
							// The area id is the fourth path segment. For a path /a/b/c/d the
							// Segments are "/", "a/", "b/", "c/", "d", so index 3 gives "c/",
							// which is trimmed to "c". An invalid URI throws UriFormatException
							// and a shorter path throws IndexOutOfRangeException, neither mapped
							// to an ErrorCode.
							Uri uri = new Uri(DNGProjectAreaUri);

							string projectAreaUri = string.Empty;
							projectAreaUri = uri.Segments[3];

							if (projectAreaUri.EndsWith("/"))
							{
								projectAreaUri = projectAreaUri.Substring(0, projectAreaUri.Length - 1);
							}

							// The current area is kept when its Uri matches the id, ignoring case.
							// Otherwise project and module are dropped and the area is looked up;
							// if the lookup finds nothing, CurrentProjectArea keeps its previous
							// value.
							bool needSwitchProjectArea = true;
							if ((DngDatabase.CurrentProjectArea != null) && (string.Compare(DngDatabase.CurrentProjectArea.Uri, projectAreaUri, true) == 0))
							{
								needSwitchProjectArea = false;
							}

							if (needSwitchProjectArea)
							{
								DngProject = null;
								DngModule = null;

								Face.Dng.ProjectArea projectArea = null;

								projectArea = DngDatabase.GetProjectAreaByUri(projectAreaUri);

								if (projectArea != null)
								{
									DngDatabase.CurrentProjectArea = projectArea;
									DngDatabase.Refresh();
								}
							}
							if (DngDatabase.CurrentProjectArea != null)
							{
								// Project switch
								if (DngProject != null)
								{
									// A selected project is replaced only when its ComponentUri
									// differs in a case-sensitive compare; the replacement lookup
									// ignores case, and the new project is refreshed.
									if (string.Compare(DngProject.ComponentUri, DNGProjectUri) != 0)
									{
										DngModule = null;
										DngProject = DngDatabase?.Projects?.FirstOrDefault(p => string.Compare(DNGProjectUri, ((p as Face.Dng.Project).ComponentUri), true) == 0) as Quarinor.Face.Dng.Project;
										DngProject?.Refresh();
									}
								}
								else
								{
									// With no project selected, the first project whose
									// ComponentUri matches, ignoring case, is taken without a
									// refresh.
									DngProject = DngDatabase?.Projects?.FirstOrDefault(p => string.Compare(DNGProjectUri, ((p as Face.Dng.Project).ComponentUri), true) == 0) as Quarinor.Face.Dng.Project;
								}
							}
							else
							{
								DngProject = null;
								DngModule = null;
							}

							if (DngProject != null)
							{

								// A blank contextConfigurationUri resets CurrentConfiguration to
								// null. A missing or different configuration, compared ignoring
								// case, is resolved with GetSelectedConfigurationContext, and an
								// equal one leaves the project as it is. Each change refreshes the
								// project and drops the module.
								Face.Dng.DNGConfiguration configurationContext = null;
								if (!string.IsNullOrWhiteSpace(contextConfigurationUri))
								{
									bool isStreamBased = false;
									if (DngProject.CurrentConfiguration != null)
									{
										if (string.Compare(DngProject.CurrentConfiguration.ConfigurationUri, contextConfigurationUri, true) != 0)
										{
											configurationContext = DngProject.GetSelectedConfigurationContext(contextConfigurationUri, string.Empty, ref isStreamBased);

											DngProject.CurrentConfiguration = configurationContext;
											DngProject.Refresh();
											DngModule = null;
										}
									}
									else
									{
										configurationContext = configurationContext = DngProject.GetSelectedConfigurationContext(contextConfigurationUri, string.Empty, ref isStreamBased);

										DngProject.CurrentConfiguration = configurationContext;
										DngProject.Refresh();
										DngModule = null;
									}
								}
								else
								{
									DngProject.CurrentConfiguration = configurationContext;
									DngProject.Refresh();
									DngModule = null;
								}


								bRes = true;
								code = ErrorCode.NoError;
							}
							else
							{
								code = ErrorCode.ErrorProjectNotDefined;
								DngProject = null;
								DngModule = null;
							}
						}
					}
					else
					{
						code = ErrorCode.ErrorDatabaseNotConnected;
						DngProject = null;
						DngModule = null;
					}
				}
				else
				{
					code = ErrorCode.ErrorDatabaseNotConnected;
					DngProject = null;
					DngModule = null;
				}

				// Runs whenever a project stays selected, even an unchanged one: the project is
				// registered in RequirementsAuthoringRepository, and its CurrentProjectId must
				// then hold a value because .Value is read.
				if (DngProject != null)
				{
					DataBaseManager.RequirementsAuthoringRepository.InitProject(global::Core.Enums.RQSApp.QUARINOR, DngProject, false, false);
					// The quality cache of the project, which the quality of its requirements and modules reads.
					Quarinor.Dal.IrqaProject.IrqaProjectRow projectRow = DataBaseManager.ProjectRepository.GetProjectByID(DataBaseManager.RequirementsAuthoringRepository.CurrentProjectId.Value);
					DataBaseManager.CreateQualityCacheForProjectFromDatabase(new List<ConnectedProjectsInfo> { new ConnectedProjectsInfo(projectRow.id, projectRow.IrqaDataBase,
						DngDatabase.Capabilities.BlockInternalCodesAreUniqueAtRepositoryLevel, projectRow.NullablePath, DngProject.GetBlockCodes()) }, DngProject.IsLoadingLogVerboseLevelEnabled());
				}
			}
			else
			{
				code = ErrorCode.ErrorSessionDisposed;
			}


			return bRes;
		}

		/// <summary>
		/// Switch current working DNG Module
		/// </summary>
		/// <param name="DNGModuleURI">DNG project module URI</param>       
		/// <returns>TRUE if switch was sucessfull</returns>
		internal bool SwitchCurrentModule(string DNGModuleURI, out ErrorCode code, bool needRefreshDNGCache = false)
		{
			// Needs a project from SwitchCurrentProject. The project is opened on demand and
			// refreshed when it has no blocks yet, because modules are searched among its Blocks.
			bool bRes = false;

			if (!Disposed())
			{
				if (DngProject != null)
				{
					if (!DngProject.IsOpen)
					{
						DngProject.Open(string.Empty);
					}

					if (DngProject.IsOpen)
					{
						if (DngProject?.Blocks == null || DngProject.Blocks.Count == 0)
						{
							DngProject?.Refresh();
						}
                    
						// A blank module URI clears the module and counts as success.
						if ((string.IsNullOrWhiteSpace(DNGModuleURI)))
						{
							bRes = true;
							code = ErrorCode.NoError;
							DngModule = null;
						}
						else
						{

							// Module URLs are compared case-sensitively. A different URL searches
							// Blocks for the first match, and the same URL keeps the module and
							// refreshes it only when needRefreshDNGCache is set. Cast throws
							// InvalidCastException if it meets a block that is not a
							// Face.Dng.Module.
							if (DngModule != null)
							{
								if (string.Compare(DngModule.Url, DNGModuleURI) != 0)
								{
									DngModule = (DngProject?.Blocks?.Cast<Face.Dng.Module>()?.Where(mdl => string.Compare(mdl.Url, DNGModuleURI) == 0))?.FirstOrDefault();
								}
								else if (needRefreshDNGCache)
								{                            
									DngModule.Refresh();                            
								}
							}
							else
							{
								DngModule = (DngProject?.Blocks?.Cast<Face.Dng.Module>()?.Where(mdl => string.Compare(mdl.Url, DNGModuleURI) == 0))?.FirstOrDefault();
							}

							if (DngModule != null)
							{
								bRes = true;
								code = ErrorCode.NoError;
							}
							else
							{
								code = ErrorCode.ErrorUnknownModuleException;
								DngModule = null;
							}
						}
					}
					else
					{
						code = ErrorCode.ErrorProjectNotOpened;
						DngModule = null;
					}
				}
				else
				{
					code = ErrorCode.ErrorProjectNotDefinedUnableToOpenModule;
					DngModule = null;
				}

				// Runs on every call to a live session, success or not, so the repository block
				// follows DngModule even when it is null; special sentences and term groups are
				// then refreshed against the indexer.
				DataBaseManager.RequirementsAuthoringRepository.InitBlock(Engine, DngModule, true);
				DataBaseManager.RequirementsAuthoringRepository.RefreshSpecialSentences(_indexer);
				if (_termGroups != null)
				{
					_termGroups.Refresh(_indexer);
				}
			}
			else
			{
				code = ErrorCode.ErrorSessionDisposed;
			}


			return bRes;
		}

		/// <summary>
		/// Entry point for changing context. It must follow Connect, since DngDatabase is
		/// dereferenced directly. Locking the session serializes it with other switches and with
		/// the Connect in GetDNGSession.
		/// </summary>
		internal void SwitchModuleInternal(string projectAreaUri, string projectUri, string projectAdditionalParameters, string contextConfigurationUri,
			bool isFolderMode, string moduleUri, out ErrorCode code, out bool success, bool needRefreshDNGCache = false)
		{
			lock (this)
			{
				// Key over every switch input. Boolean text is "True" or "False". A repeat call
				// with identical inputs and no cache refresh returns success without touching the server.
				string keyAddition = (projectAreaUri ?? string.Empty) + (projectUri ?? string.Empty) + (projectAdditionalParameters ?? string.Empty) + (contextConfigurationUri ?? string.Empty) + isFolderMode + (moduleUri ?? string.Empty);
				var switchModuleHash = (keyAddition).ToSha256();

				if (needRefreshDNGCache || string.IsNullOrWhiteSpace(_switchModuleHash) || string.Compare(_switchModuleHash, switchModuleHash) != 0)
				{
					// When SetQualityAttributeNames returns true for the additional parameters,
					// ClearProjectAndModule runs before the project is resolved again.
					if (DngDatabase.SetQualityAttributeNames(projectAdditionalParameters))
					{                        
						ClearProjectAndModule();
					}

					success = SwitchCurrentProject(projectAreaUri, projectUri, contextConfigurationUri,
						isFolderMode, out code);

					// The module step runs only when a project was selected; blank project inputs
					// succeed without it, and that state is cached as well.
					if (success && DngProject != null)
					{
						success = SwitchCurrentModule(moduleUri, out code, needRefreshDNGCache);
					}

					// The hash is stored only after success, so a failed switch is retried in full
					// on the next call, even with identical inputs.
					if (success)
					{
						_switchModuleHash = switchModuleHash;
					}
				}
				else
				{
					success = true;
					code = ErrorCode.NoError;
				}
			}
		}

		/// <summary>
		/// The base session connects first. Only then is the Database created from the stored
		/// settings and one DNG connection opened and closed to check them. The Database object is
		/// kept, and SwitchCurrentProject reconnects it later.
		/// </summary>
		public override bool Connect(out int errorType, out string errorMessage)
		{
			bool bRes = false;

			bRes = base.Connect(out errorType, out errorMessage);

			if (bRes)
			{
				try
				{
					// workaround, called once to initialize applicationSettings in DNGDatabase factory
					DngDatabase = new Face.Dng.Database(_doorsNGServerRM, _doorsNGServerJts, _doorsNGServerGC, _rmsUser, _doorsNGServerPassword,
						_doorsNGServerConsumerKey, _doorsNGServerConsumerSecret, _doorsNGAdditionalParameters, _isClearPassword);
					bRes = DngDatabase.Connect();

					if (!bRes)
					{
						// On DNG failure the error type becomes ErrorCannotAccessDataBase; on
						// success the base errorType is kept, and the message is always rebuilt
						// from it.
						errorType = (int)ErrorCode.ErrorCannotAccessDataBase;
					}

					DngDatabase.Disconnect();
					errorMessage = ErrorMessage.GetErrorMessage((ErrorCode)errorType);
				}
				catch (Exception ex)
				{
					// Any exception, including one from the Database constructor, is reported as
					// -1 with the exception text.
					errorType = -1;
					errorMessage = ex.Message;
					bRes = false;
				}
			}
			else
			{
				bRes = false;
			}

			return bRes;
		}

		internal static DNGWidgetSession GetDNGSession(RqsConnectionsRow connectionRow, string doorsNGServerRM, string doorsNGServerJts, string doorsNGServerGC, string doorsNGServerUser, string doorsNGServerPassword,
			string doorsNGServerConsumerKey, string doorsNGServerConsumerSecret, string doorsNGAdditionalParameters, bool isClearPassword, RqsParameters parameters, global::Core.Enums.RQSApp requestedApp)
		{
			DNGWidgetSession session = null;
			// License settings are process-wide and change only when the source differs. The key
			// depends on whether RAT or QUARINOR is requested.
			if (string.Compare(Privara.Licensing.FeatureManager.GetLicenseSource(), parameters.FlexLmLicenseSource) != 0)
			{
				Privara.Licensing.FeatureManager.SetLicenseSource(parameters.FlexLmLicenseSource);
				Privara.Licensing.FeatureManager.Global.SetHeartbeatDisabled();
				string version = Privara.Licensing.FeatureManager.Global.GetVersionString(System.Reflection.Assembly.GetExecutingAssembly());

				var key = requestedApp == global::Core.Enums.RQSApp.RAT ? SessionManager.RATFullLLevel.Key : SessionManager.QUARINORFullLLevel.Key;
                CAKEEngine.SetGlobalLicenseInfo(key, version);
				Privara.Licensing.FeatureManager.SetTimeout(parameters.FlexLmTimeout.GetValueOrDefault());
			}
			// Each session gets its own FeatureManager, created after the global license settings
			// above.
			FeatureManager featureManager = Privara.Licensing.FeatureManager.CreateNew();


			try
			{
				session = new DNGWidgetSession(connectionRow.DbType, connectionRow.DbServer, connectionRow.DbName, connectionRow.DbUser, connectionRow.DbPassword,
					connectionRow.UseWindowsAuthentication, (byte)connectionRow.IndexerConfigurationId, (byte)connectionRow.RetrievalConfigurationId, featureManager,
					connectionRow.SecurityInformation, doorsNGServerRM, doorsNGServerJts, doorsNGServerGC, doorsNGServerUser, doorsNGServerPassword, 
					doorsNGServerConsumerKey, doorsNGServerConsumerSecret, doorsNGAdditionalParameters, isClearPassword, requestedApp);

				if (session != null)
				{
					// Connect runs under the same session lock that SwitchModuleInternal uses. On
					// success LicenseUsed is set to the enum name "RAT" or "QUARINOR". On failure
					// the session is disposed but still returned, so only an exception yields
					// null.
					lock (session)
					{
						if (session.Connect(out int errorType, out string errorMessage))
						{
							session.LicenseUsed = (requestedApp == global::Core.Enums.RQSApp.RAT) ?
								global::Core.Enums.RQSApp.RAT.ToString() : global::Core.Enums.RQSApp.QUARINOR.ToString();
						}
						else
						{
							session.Dispose();
						}
					}
				}
			}
			catch (Exception exc)
			{
				session = null;
				GenericLog.GetInstance().WriteException(exc);
			}

			return session;
		}

		public override void Disconnect()
		{
			base.Disconnect();
		}

		/// <summary>
		/// Base disposal runs first, then the stored DNG settings are dropped.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			_doorsNGServerRM = null;
			_doorsNGServerJts = null;
			_doorsNGServerGC = null;
			_doorsNGServerPassword = null;
			_doorsNGServerConsumerKey = null;
			_doorsNGServerConsumerSecret = null;
			_doorsNGAdditionalParameters = null;
		}
	}
}
