using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.RmsConnections;
using Oslc.Km.Parsers;
using Oslc.Km.Rshp2CakeParser.Visitor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.DomainReuser.Libraries
{
    // The knowledge-interface loading of LibrariesUserControl_v17 (moved here from LibrariesUserControl_v17.xaml.cs,
    // unchanged): static, it runs without the control, and 008 and 010 call it from their sessions.
    public partial class LibrariesUserControl_v17
    {
        internal static List<Library> GetKnowledgeInterfacesToLoad(CAKEEngine workingEngine)
        {
            List<Library> result = null;

            if (workingEngine != null)
            {
                // Connectors with a positive run order come first, sorted ascending; every other
                // external connector (no run order, or zero or negative) is appended afterwards in
                // dictionary order, so each external connector appears exactly once.
                result = workingEngine.Libraries.Values.Where(library => { return library.IsExternal && library.RunOrder.HasValue && library.RunOrder.Value > 0; }).OrderBy(library=> { return library.RunOrder.Value; }).ToList();
                if(result == null)
                {
                    result = new List<Library>();
                }

                // This second pass picks up exactly the external connectors the filter above
                // excluded. Example: run orders 3, null, 1, 0 give the order 1, 3, null, 0.
                foreach(Library library in workingEngine.Libraries.Values)
                {
                    if(library.IsExternal)
                    { 
                        if (library.RunOrder.HasValue)
                        {
                            if (library.RunOrder.Value > 0)
                            {
                                continue;
                            }
                        }
                        result.Add(library);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each connector is loaded independently: a failure is logged and recorded in its result
        /// entry and the loop goes on with the next one. The thesaurus is refreshed once after all
        /// of them, not per connector.
        /// </summary>
        public static List<KnowledgeInterfaceLoadingResult> LoadKnowledgeFromKnowledgeInterfaces(CAKEEngine workingEngine, DataStore dataStore)
        {
            List<KnowledgeInterfaceLoadingResult> result = new List<KnowledgeInterfaceLoadingResult>();
            try
            {
                if (workingEngine != null && workingEngine.Libraries != null && workingEngine.Libraries.Count > 0)
                {
                    List<Cake.Engine.Library> knowledgeInterfaces = GetKnowledgeInterfacesToLoad(workingEngine);
                    if(knowledgeInterfaces != null && knowledgeInterfaces.Count > 0)
                    {
                        bool knowledgeInterfaceloaded = false;
                        string interfaceErrorMsg = string.Empty;
                        foreach(Library knowledgeInterface in knowledgeInterfaces)
                        {
                            try
                            {
                                interfaceErrorMsg = string.Empty;
                                // The thesaurus refresh is passed as false here because the loop
                                // refreshes it once at the end.
                                knowledgeInterfaceloaded = LoadContentsFromExternalSource(workingEngine, knowledgeInterface.ExternalConnectorRow, false, true, knowledgeInterface.InternalCode, false, dataStore);
                            }
                            catch(Exception ex)
                            {
                                knowledgeInterfaceloaded = false;
                                GenericLog.GetInstance().WriteException(ex);
                                if(ex != null && ex.Message != null)
                                {
                                    interfaceErrorMsg = ex.Message;
                                }
                            }
                            finally
                            {
                                // Added in finally so the result list always has one entry per
                                // attempted connector, whether it loaded or threw.
                                result.Add(new KnowledgeInterfaceLoadingResult(knowledgeInterface, knowledgeInterfaceloaded, interfaceErrorMsg));
                            }
                        }

                        if (dataStore != null)
                        {
                            dataStore.Vocabulary.ThesaurusRepository.Refresh();
                        }
                    }
                }

            }
            catch(Exception ex)
            {
                GenericLog.GetInstance().WriteException(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the non-OWL parser yields at least one artifact. The OWL branch
        /// never sets the result, so it returns false even when parsing succeeds.
        /// </summary>
        internal static bool LoadContentsFromExternalSource(CAKEEngine workingEngine, RmsConnectionsRow externalConnector, bool ownerOfKnowledgeIsMyself, bool visitDomain, int libId, bool refreshThesaurusManagerInCaseOfAddingToTheDomainArtifact, DataStore dataStore)
        {
            bool result = false;

            // Without a server value there is nothing to parse and the method returns false
            // without touching the engine.
            if (externalConnector != null && !string.IsNullOrWhiteSpace(externalConnector.ConnectionServer))
            {
                OslcKmConfigurationOptionsBase externalConnectorOptions = OslcKmConfigurationOptionsBase.GetOslcKmConfigurationOptionsFromConnectionString(externalConnector.ConnectionString, () => { return workingEngine; });
                // Falls back to plain text when the connection string carries no type.
                Oslc.Km.Parsers.OslcKmType extensionOslcKmType = Oslc.Km.Parsers.OslcKmType.PLAIN_TEXT;
                if (externalConnectorOptions.SelectedOslcKmTypeV1.HasValue)
                {
                    extensionOslcKmType = externalConnectorOptions.SelectedOslcKmTypeV1.Value.AdaptOslcKmTypeForParsers();
                }

                string uriString = externalConnector.ConnectionServer;
                string connectionStringForOslcKm = externalConnectorOptions.AdditionalParameters;
                string csvDelimiter = string.Empty;



                if (extensionOslcKmType == Oslc.Km.Parsers.OslcKmType.OWL)
                {
                    // When the knowledge belongs to this engine itself, the artifact is not tied
                    // to a library code.
                    if (ownerOfKnowledgeIsMyself && libId > 0)
                    {
                        libId = 0;
                    }
                    int? KeId = externalConnector.NullableKeId;
                    Artifact asRecursiveReferenceArtifact;
                    // No positive container id means the content goes straight into the domain;
                    // otherwise it is parsed apart and attached to its container as a reference
                    // artifact.
                    if (visitDomain && (!KeId.HasValue || KeId.Value <= 0))
                    {
                        asRecursiveReferenceArtifact = OWL2SRLVisitor4.ParseOntologyFile(uriString, workingEngine, true, libId, true);
                    }
                    else
                    {
                        Artifact loadedArtifact = null;
                        KE ke = null;
                        loadedArtifact = OWL2SRLVisitor4.ParseOntologyFile(uriString, workingEngine, false, libId, true);
                        // An id that matches no container leaves the parsed artifact unattached.
                        if (KeId.HasValue && KeId.Value > 0)
                        {
                            ke = workingEngine.KEFromCode(KeId.Value);
                            if (ke != null)
                            {
                                ke.ExternalLoadedArtifactAsReferenceNoState = loadedArtifact;
                            }
                        }
                    }
                }
                else
                {

                    List<SRL.Artifact> srlArtifacts = OslcKmGenericParser.Parse(extensionOslcKmType, uriString, connectionStringForOslcKm, csvDelimiter, null, null, false);

                    if (srlArtifacts != null)
                    {
                        if (srlArtifacts.Count > 0)
                        {
                            result = true;
                            OSLCRSHP2Cake srl2caraber = new OSLCRSHP2Cake(workingEngine, false);
                            srl2caraber.OwnerOfKnowledgeIsMyself = ownerOfKnowledgeIsMyself;
                            srl2caraber.ExcludeTermsThatNotHaveClusters = true;
                            int? KeId = externalConnector.NullableKeId;
                            // Same rule as the OWL branch: without a positive container id the
                            // artifacts are visited into the domain artifact.
                            if (visitDomain && (!KeId.HasValue || KeId.Value <= 0))
                            {
                                foreach (SRL.Artifact artifact in srlArtifacts)
                                {
                                    srl2caraber.VisitDomainArtifact(artifact, libId, true, true, null);
                                }
                            }
                            else
                            {
                                Artifact loadedArtifact = null;
                                KE ke = null;
                                foreach (SRL.Artifact artifact in srlArtifacts)
                                {
                                    // With several artifacts the container keeps only the one
                                    // visited last, since each assignment replaces the previous.
                                    loadedArtifact = srl2caraber.Visit(artifact, libId, true, true, null, false);
                                    if (KeId.HasValue && KeId.Value > 0)
                                    {
                                        ke = workingEngine.KEFromCode(KeId.Value);
                                        if (ke != null)
                                        {
                                            ke.ExternalLoadedArtifactAsReferenceNoState = loadedArtifact;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        result = false;
                    }


                }

                // Runs for every type with a server, even when parsing produced nothing, so
                // hierarchies always match the current domain.
                workingEngine.CalculateAllHierarchicalStructures(workingEngine.DomainArtifact);

                // The batch loader passes false here and refreshes once at the end to avoid a
                // refresh per connector.
                if (refreshThesaurusManagerInCaseOfAddingToTheDomainArtifact)
                {
                    dataStore.Vocabulary.ThesaurusRepository.Refresh();
                }

            }


            return result;
        }
    }
}
