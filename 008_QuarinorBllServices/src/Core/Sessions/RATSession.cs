/*
 * Runs the requirement-quality session operations on top of FaceSession: metric baselines for the
 * current module, authoring and quality calculation for one workproduct, saving that quality,
 * assessing a whole module, correctness chart data, report generation, pattern lookups, and adding
 * or removing new workproducts. Most public methods first check Disposed() and then report their
 * outcome through an ErrorCode out parameter as well as the return value. They share the session's
 * DataBaseManager, Engine, _indexer, _retrieval and Module, and the repository's current
 * Workproduct and BlockRow. The module must have metrics before a workproduct can be initialized.
 * CalculateQualityForCurrentWorkproduct resolves patterns through GetPatternGroups and
 * GetPatternsByPatternGroup and can finish by calling SaveWorkproductQuality.
 */
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.Indexer.PatternsTree;
using Cake.Utilities;
using Core.Enums;
using Core.Extensions;
using Core.Logging;
using Quarinor.Authoring.Controls;
using Quarinor.Bll.Services.Core.Errors;
using Quarinor.Bll.Services.Core.Properties;
using Quarinor.Dal;
using static Quarinor.Dal.IrqaBlock;
using static Quarinor.Dal.IrqaProject;
using static Quarinor.Dal.IrqaRequisite;
using static Quarinor.Dal.QuarinorMetricRange;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Quarinor.Face.Dng;
using Quarinor.Face.Enums;
using Quarinor.Synchronizer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Quarinor.Bll.Services.Core.Sessions
{
    /// <summary>
    /// Abstract session that adds the quality, authoring and reporting operations to FaceSession.
    /// The constructor passes all of its arguments unchanged to the base class, so the connection
    /// and the configuration are set up there.
    /// </summary>
    public abstract class RATSession : FaceSession
    {
        #region Methods

        /// <summary>Constructor validates input and imports requirements.</summary>
        /// <param name="dbType">Requirement management system type.</param>
        /// <param name="dbServer">DNS or server name, it depends on dbType.</param>
        /// <param name="dbName">Requirement management system name, it depends on dbType.</param>
        /// <param name="dbUser">User name for RMS.</param>
        /// <param name="dbPassword">Password for RMS.</param>
        /// <param name="useWindowsAuthentication">True to use windows authentication, False to use the specyfied user and password.</param>
        /// <param name="indexerConfigurationId">Default configuration to index requirements.</param>
        /// <param name="retrievalConfigurationId">Default configuration to assess requirements.</param>
        /// <param name="featureManager">Feature manager to add new features to this assessment. The state represented will stay consistent after calculations. If it is null, then a new instance will be created based on the assessment configuration.</param>
        /// <param name="securityInformation">Object used to log the calculation of quality.</param>
        public RATSession(
                CAKEDBConnectionType dbType
                , string dbServer
                , string dbName
                , string dbUser
                , string dbPassword
                , bool useWindowsAuthentication
                , Byte indexerConfigurationId
                , Byte retrievalConfigurationId
                , object featureManager
                , string securityInformation
                
                 , RQSApp app
            )
            : base
             (
             dbType
                , dbServer
                , dbName
                , dbUser
                , dbPassword
                , useWindowsAuthentication
                , indexerConfigurationId
                , retrievalConfigurationId
                , featureManager
                , securityInformation
                , app
             )
        {
        }

        /// <summary>
        /// Reports whether the block loaded in the authoring repository has metrics. Other methods
        /// use it as a precondition before they initialize a workproduct. A false result still
        /// comes with ErrorCode.NoError when the session is alive. Only a disposed session gives
        /// SessionDisposedOrExpired.
        /// </summary>
        public bool HasCurrentModuleMetrics(out ErrorCode code)
        {
            // Stays false when the session is disposed, so callers get false together with
            // SessionDisposedOrExpired.
            var result = false;
            if (!Disposed())
            {
                result = DataBaseManager.RequirementsAuthoringRepository.HasBlockMetrics();
                code = ErrorCode.NoError;
            }
            else
                code = ErrorCode.SessionDisposedOrExpired;

            return result;
        }

        /// <summary>
        /// Lists the default metric-set baselines as anonymous objects with Id, MetricSetName (the
        /// block Name) and Description. The list is never null. It is empty when the session is
        /// disposed or the repository returns no blocks.
        /// </summary>
        public IEnumerable<object> GetMetricSetBaselines(out ErrorCode code)
        {
            var result = new List<object>();
            if (!Disposed())
            {
                // A null answer from the repository is treated like an empty one, so code is still
                // NoError.
                var allMetricSetsAsDefault = DataBaseManager.BlockRepository.GetDefaultBlocksForDefaultMetrics();
                if (allMetricSetsAsDefault != null)
                    foreach (var metricSet in allMetricSetsAsDefault)
                        result.Add(new
                        {
                            Id = metricSet.id,
                            MetricSetName = metricSet.Name,
                            Description = metricSet.NullableMetricsDescription
                        });

                code = ErrorCode.NoError;
            }
            else
                code = ErrorCode.SessionDisposedOrExpired;

            return result;
        }

        /// <summary>
        /// Describes the baseline of the block currently loaded in the authoring repository. Unlike
        /// GetMetricSetBaselines, the name comes from NullableOriginalMetricBaselineName rather
        /// than Name. Returns null with ModuleHasNotBeenSet when no block row is loaded.
        /// </summary>
        public object GetCurrentBaseline(out ErrorCode code)
        {
            object result = null;
            if (!Disposed())
            {
                var selectedMetricSet = DataBaseManager.RequirementsAuthoringRepository.BlockRow;
                if (selectedMetricSet != null)
                {
                    result = new
                    {
                        Id = selectedMetricSet.id,
                        MetricSetName = selectedMetricSet.NullableOriginalMetricBaselineName,
                        Description = selectedMetricSet.NullableMetricsDescription
                    };

                    code = ErrorCode.NoError;
                }
                else
                    code = ErrorCode.ModuleHasNotBeenSet;
            }
            else
                code = ErrorCode.SessionDisposedOrExpired;

            return result;
        }


        /// <summary>
        /// Applies a metric baseline to the current module. In RAT mode this is only allowed while
        /// the block has no metrics yet. Once metrics exist, the call is refused with
        /// RATCannotEditAssignedBaselines. In RAT mode the final result is whatever
        /// UpdateSaveQualityInRms returns. Success reloads the block and then polls for metrics.
        /// </summary>
        public bool SetMetricBaselineToCurrentModule(int metricSetBaselineId, string baselineName, out ErrorCode code)
        {
            var result = false;
            if (!Disposed())
            {
                try
                {
                    // Si no es RAT o no hay que guardar en RMS y no se han enriquecido los requisitos...
                    if (!IsRAT || !DataBaseManager.RequirementsAuthoringRepository.HasBlockMetrics())
                    {
                        // Actualizar métricas de la línea base en el modelo y en RMS.
                        DataBaseManager.RequirementsAuthoringRepository.SetDefaultMetricsForBlock(Engine, metricSetBaselineId, baselineName, true);
                        // Set before the RAT check, so outside RAT mode a completed
                        // SetDefaultMetricsForBlock alone makes the call succeed.
                        result = true;
                        code = ErrorCode.NoError;

                        // In RAT mode the returned flag is replaced by the RMS update outcome,
                        // while code already holds NoError from the line above.
                        if (IsRAT)
                            result = DataBaseManager.RequirementsAuthoringRepository.UpdateSaveQualityInRms(true);
                    }
                    else
                    {
                        code = ErrorCode.RATCannotEditAssignedBaselines;
                        result = false;
                    }
                }
                catch (Exception e)
                {
                    // Any exception from the baseline update or the RMS flag update is logged and
                    // turned into CouldNotSetSelectedBaseline with a false result.
                    CoreLog.GetInstance().WriteException(e);
                    code = ErrorCode.CouldNotSetSelectedBaseline;
                    result = false;
                }
                finally
                {
                    // The finally block runs after every branch, but the refresh only happens on
                    // success because the refused and failed branches leave result false.
                    // InitBlock reloads the module's baseline metric values into its requirements.
                    // The loop then calls HasCurrentModuleMetrics up to five times in a row with
                    // no delay, stopping as soon as it reports metrics.
                    if (result)
                    {
                        // El módulo ya existe y tiene métricas asignadas, se refrescan los valores de métricas de la línea base en los requisitos.
                        DataBaseManager.RequirementsAuthoringRepository.InitBlock(Engine, Module, false);

                        // Esperar a que se haya guardado todo.
                        for (var i = 0; i < 5 && !HasCurrentModuleMetrics(out var waitCode); i++) { }
                    }
                }
            }
            else
                code = ErrorCode.SessionDisposedOrExpired;

            // Returns false with SessionDisposedOrExpired when disposed, without touching the
            // repository.
            return result;
        }

        /// <summary>
        /// Authors and assesses one workproduct. The method follows these steps. It sets every out
        /// value to a default. It rejects a disposed session, a missing dependency or a null
        /// workproduct. When the workproduct is not the repository's current one, it requires
        /// module metrics and reinitializes the requirement. It resolves the pattern group and
        /// pattern from their codes. When a group is found, it runs AuthorText and collects term
        /// suggestions. Unless onlyAuthoring is set, it runs Calculate_Quality. Finally, if
        /// saveQuality is set, it saves the result. The return value is true exactly when errorCode
        /// ends as NoError.
        /// </summary>
        public virtual bool CalculateQualityForCurrentWorkproduct
            (
            IWorkproductInformation workproductInformation
            , out AuthoringMetric[] featuresByMetric
            , out double globalqualityAbsoluteValue
            , out int globalqualityId
            , out ErrorCode errorCode

            , out PossibleElement[] nextPossibleElementsByPatternExamples
            , out PossibleElement[] nextElementsByModuleExamples
            , out PossibleElement[] nextPossibleElementsByGrammar
            , out MatchingPattern[] matchingPatterns
            , out MatchingState matchingState

            , out TermsAssistantItem[] nextPossibleTerms

            // filtros de busqueda
            , out string v1
            , out string matchedPath
            , out MatchedPattern[] matchedPatterns

            , string descriptionText = null // Texto a autorar.
            , string headerText = null
            , int? currentAuthoringPatternGroupCode = null
            , int? currentAuthoringPatternCode = null
            , bool onlyAuthoring = false // Si se ha de realizar la autoria
            , bool saveQuality = false) // Si se ha de guardar la calidad calculada
        {
            // C# requires every out parameter to be assigned before any return, so all of them get
            // defaults up front. The early exits below then only overwrite the quality values.
            v1 = string.Empty;
            // Shared by ref between AuthorText and Calculate_Quality, so the ratio produced by
            // authoring is what the quality calculation receives.
            var ratio = 0;
            featuresByMetric = null;
            Artifact featureArtifact = null;
            List<AuthoringInfo> featureAuthoring = null;
            string edgeString = string.Empty;

            string descriptionTextUpdated = string.Empty;
            globalqualityId = 0;
            globalqualityAbsoluteValue = 0.0;

            errorCode = ErrorCode.NoError;
            AuthoringPatternGroup[] authoringPatternGroups = null;
            AuthoringPatternGroup currentAuthoringPatterngroup = null;
            AuthoringPattern[] authoringPatterns = null;
            AuthoringPattern currentAuthoringPattern = null;

            // Kept apart from the matchingState out value, so the quality step's matching result
            // does not overwrite the state reported by authoring.
            var qualityMatchingState = MatchingState.Unmatched;

            matchedPatterns = null;
            matchedPath = string.Empty;
            MatchedPatternMismatch mismatch = null;
            nextPossibleElementsByPatternExamples = null;
            nextElementsByModuleExamples = null;
            nextPossibleElementsByGrammar = null;
            matchingPatterns = null;
            matchingState = MatchingState.Unmatched;
            nextPossibleTerms = null;
            // A disposed session reports NaN and -1 as its quality value and id. The other failure
            // exits below use the same values.
            if (Disposed())
            {
                globalqualityAbsoluteValue = double.NaN;
                globalqualityId = -1;
                featuresByMetric = null;
                errorCode = ErrorCode.SessionDisposedOrExpired;
                return false;
            }

            if (errorCode != ErrorCode.NoError)
                return false;

            // A missing manager, engine, indexer or retrieval object is reported as an expired
            // session rather than as a separate error.
            if (DataBaseManager == null || Engine == null || _indexer == null || _retrieval == null)
            {
                globalqualityAbsoluteValue = double.NaN;
                globalqualityId = -1;
                featuresByMetric = null;
                errorCode = ErrorCode.SessionDisposedOrExpired;
                return false;
            }

            // A null workproduct is rejected before any repository access, because the
            // reinitialization below compares it with the repository's current workproduct.
            if (workproductInformation == null)
            {
                globalqualityAbsoluteValue = double.NaN;
                globalqualityId = -1;
                featuresByMetric = null;
                errorCode = ErrorCode.RequirementHasNotBeenInitialized;
                return false;
            }

            // Si no coinciden, hay que inicializar el requisito.
            if (workproductInformation != DataBaseManager.RequirementsAuthoringRepository.Workproduct)
            {
                // HasCurrentModuleMetrics overwrites errorCode. Both a false answer and a
                // non-NoError code are turned into ModuleHasNotBeenSetOrHasNoMetrics.
                if (!HasCurrentModuleMetrics(out errorCode) || errorCode != ErrorCode.NoError)
                {
                    globalqualityAbsoluteValue = double.NaN;
                    globalqualityId = -1;
                    featuresByMetric = null;
                    errorCode = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
                    return false;
                }
            }

            // Si no coinciden, hay que inicializar el requisito.
            if (workproductInformation != DataBaseManager.RequirementsAuthoringRepository.Workproduct)
            {
                // The interface-typed comparison above is a reference comparison, so a different
                // instance with the same content still triggers this reinitialization. fullReq,
                // anyNewMetric and authoringVersion only satisfy the ref parameters of the call
                // below and are not read afterwards.
                var fullReq = false;

                var anyNewMetric = false;
                var authoringVersion = 0;

                // Tipos de requisitos a obtener sus datos de calidad, se cargan los del módulo cargado.
                var lstModulesBlocksToCalculateQuality = new List<IBlock> { Module };
                var updatedWorkproducts = default(HashSet<IBlock>);
                var updatedAssessments = default(StringBuilder);

                // Obtener los datos de calidad de los requisitos del módulo. Se proporcionan las métricas de riqueza y completitud, la configuración y el indexador en caso/tipo y/o excepciones conocidas/tipo que hayan cambiado.
                // Añadir al final el diccionario de spellchecker personalizado
                DevExpressSpellChecker.EnsureSpellcheckerByIndexerInCache(_indexer);
                // Loads quality data for every requirement of the current module, since the block
                // list holds only Module. The project quality cache lookups are passed in as
                // delegates. _indexer and _retrieval go by ref, so the call may replace the
                // session's instances.
                var resultRequirementQualities = DataBaseManager.RequirementRepository
                    .GetQualityRequirementsFromBlockRequirements_CCCView
                    (
                        DataBaseManager.ProjectQualityCache.GetMetricPerTypeIdByMetricIdAndTypeId
                        , DataBaseManager.ProjectQualityCache.GetMetricPerTypeByMetricPerTypeId
                        , DataBaseManager.ProjectQualityCache.GetMetricRangeRowByAbsoluteValueAndMetricPerTypeId
                        , lstModulesBlocksToCalculateQuality, null, ref fullReq, ref anyNewMetric, ref authoringVersion
                        , ref _indexer, ref _retrieval, false, DataBaseManager.ProjectQualityCache, null, ref updatedWorkproducts, ref updatedAssessments, false);


                // Makes this workproduct the repository's current one, seeded with a copy of the
                // module's quality data, or with null when none was returned. Later calls with the
                // same instance skip the whole reinitialization block.
                DataBaseManager.RequirementsAuthoringRepository.InitRequirement(Engine, workproductInformation, resultRequirementQualities == null ? null : new System.Collections.ObjectModel.ObservableCollection<IRequirementQuality>(resultRequirementQualities));
            }

            try
            {
                // Only null falls back to the workproduct's own text, so an empty string is
                // authored as empty. SaveWorkproductQuality instead also falls back on whitespace.
                headerText = headerText ?? workproductInformation.Header;
                descriptionText = descriptionText ?? workproductInformation.Description;

                // Passed by ref to both AuthorText and Calculate_Quality, so any user change made
                // during authoring carries into the quality step.
                var activeUser = Engine.ActiveUser;

                // A group is resolved only when a group code is given and GetPatternGroups
                // succeeds. Its list includes the synthetic -1 entry and, usually, the -2 entry.
                // For example, a group code of -1 matches the "no pattern group" entry. If no
                // group matches, currentAuthoringPatterngroup stays null and authoring is skipped.
                if (currentAuthoringPatternGroupCode.HasValue && GetPatternGroups(out authoringPatternGroups, out errorCode) && errorCode == ErrorCode.NoError)
                    currentAuthoringPatterngroup = authoringPatternGroups == null ? null : authoringPatternGroups.FirstOrDefault(patterngroup => patterngroup != null && patterngroup.Code == currentAuthoringPatternGroupCode.Value);

                // A pattern needs both codes. GetPatternsByPatternGroup puts a synthetic -1 "all
                // patterns" entry first, so a pattern code of -1 resolves to that entry. A failure
                // here overwrites errorCode, which then skips both authoring and quality.
                if (currentAuthoringPatternCode.HasValue && currentAuthoringPatternGroupCode.HasValue && GetPatternsByPatternGroup(currentAuthoringPatternGroupCode.Value, out authoringPatterns, out errorCode) && errorCode == ErrorCode.NoError)
                    currentAuthoringPattern = authoringPatterns== null? null : authoringPatterns.FirstOrDefault(posiblePattern => posiblePattern != null && posiblePattern.Code == currentAuthoringPatternCode.Value);


                // Authoring runs only for a resolved group. Without a group code, the method goes
                // straight to the quality step.
                if (errorCode == ErrorCode.NoError && currentAuthoringPatterngroup != null)
                {
                    errorCode = ErrorCode.NoError;
                    // The dependencies are checked again because the pattern lookups in between
                    // may have run for some time. A missing dependency here is reported as
                    // SessionDisposedOrExpired.
                    if (DataBaseManager != null && Engine != null && _indexer != null && _retrieval != null)
                    {
                        try
                        {
                            // AuthorText fills the matching results, the next-element suggestions,
                            // edgeString, ratio and the updated text through its ref arguments.
                            // matchedPatterns is later overwritten by Calculate_Quality.
                            var result = DataBaseManager.RequirementsAuthoringRepository.AuthorText(
                            _indexer
                            , _retrieval
                            , Project.Database.User
                            , ref activeUser
                            , descriptionText
                            , currentAuthoringPatterngroup
                            , currentAuthoringPattern
                            , ref matchingState
                            , ref matchedPath
                            , ref matchedPatterns
                            , ref matchingPatterns
                            , ref nextPossibleElementsByGrammar
                            , ref nextPossibleElementsByPatternExamples
                            , ref nextElementsByModuleExamples
                            , ref edgeString
                            , ref ratio
                            , ref descriptionTextUpdated
                            );

                            // Get terms for assistance.
                            if (result)
                            {
                                // Term suggestions are collected only after successful authoring.
                                // Otherwise nextPossibleTerms keeps its initial null.
                                errorCode = ErrorCode.NoError;

                                var simpleTermItems = DataBaseManager.RequirementsAuthoringRepository.GetSimpleTermsForAssistance(Engine);
                                var compoundTermItems = DataBaseManager.RequirementsAuthoringRepository.GetCompoundTermsForAssistance();

                                // The null-conditional call gives null when the sorted list is
                                // null, and the next check replaces that with an empty array.
                                nextPossibleTerms = RichTextBoxEx_Prueba.GetSortedListForTerms(simpleTermItems, compoundTermItems)?.ToArray();

                                // Por precaución, inicializa la lista de términos si no se ha encontrado ninguna coincidencia.
                                if (nextPossibleTerms == null)
                                    nextPossibleTerms = new TermsAssistantItem[] { };

                                // v1 is copied from the repository only on success. A failed
                                // authoring leaves it as the empty string.
                                v1 = DataBaseManager.RequirementsAuthoringRepository.V1;
                            }
                            else
                                errorCode = ErrorCode.ErrorAuthoringRequirement;

                            // Resetting to NoError here lets the quality calculation below run
                            // whether AuthorText succeeded or not.
                            errorCode = ErrorCode.NoError;
                        }
                        catch (Exception ex)
                        {
                            // An exception during authoring leaves errorCode as Unknown, so the
                            // quality step and the save step are both skipped.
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


                // onlyAuthoring stops the method after authoring. Any earlier error also prevents
                // the quality calculation.
                if (!onlyAuthoring && errorCode == ErrorCode.NoError)
                {
                    var saveQualityInRms = DataBaseManager?.RequirementsAuthoringRepository?.BlockRow?.NullableSaveQualityInRMS;

                    // Calcular la calidad del texto editado
                    if (
                        DataBaseManager.RequirementsAuthoringRepository.Calculate_Quality
                        (
                            _indexer
                            , _retrieval
                            , _termGroups
                            , _ruleGroups // Significados alternativos
                            , Project.Database.User// usuario rms
                            , ref activeUser// usuario plugin
                            , headerText
                            , descriptionText
                            , null
                            , null
                            , _correctnessProcessor

                            , ref qualityMatchingState // Resultados del matching
                            , ref matchedPatterns

                            // Resultado
                            , ref globalqualityId // Calidad global
                            , ref globalqualityAbsoluteValue // Valor absoluto de la calidad global
                            , ref featuresByMetric // Calidad por métrica
                            , ref featureArtifact // Grafo que generó
                            , ref featureAuthoring // Grafo que generó
                            , ref mismatch // Fin de la línea del Mismatch
                            , ref ratio// Si el ratio se multiplica por 100 que este a 0
                        )
                    )
                        errorCode = ErrorCode.NoError;
                    else
                    {
                        // A failed calculation reports NaN and -1 with no per-metric features.
                        errorCode = ErrorCode.ErrorAuthoringRequirement;
                        globalqualityAbsoluteValue = double.NaN;
                        globalqualityId = -1;
                        featuresByMetric = null;
                    }
                    // errorCode returns to NoError after both branches. From here on, only an
                    // exception changes the outcome, and a failed calculation is visible only
                    // through NaN and -1.
                    errorCode = ErrorCode.NoError;
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere after the guard checks, including during
                // reinitialization-independent authoring setup, ends as Unknown with the NaN and
                // -1 quality values.
                GenericLog.GetInstance().WriteException(ex);

                errorCode = ErrorCode.Unknown;
                globalqualityAbsoluteValue = double.NaN;
                globalqualityId = -1;
                featuresByMetric = null;
            }

            // Saving happens only on request and only without an error. SaveWorkproductQuality
            // overwrites errorCode, so its outcome decides the return value.
            if (saveQuality && errorCode == ErrorCode.NoError)
                SaveWorkproductQuality(workproductInformation, out errorCode, descriptionText, headerText, currentAuthoringPatternGroupCode, currentAuthoringPatternCode);

            return errorCode == ErrorCode.NoError;
        }

        /// <summary>
        /// Stores the quality of one workproduct through SaveEditingRequirementQuality. It runs the
        /// same guards and the same reinitialization as CalculateQualityForCurrentWorkproduct. The
        /// quality values the save produces stay in locals and are not returned. Callers only get
        /// the flag and errorCode.
        /// </summary>
        public virtual bool SaveWorkproductQuality
        (
            IWorkproductInformation workproductInformation
            , out ErrorCode errorCode

            , string descriptionText = null // Texto a autorar.
            , string headerText = null
            , int? currentAuthoringPatternGroupCode = null
            , int? currentAuthoringPatternCode = null)
        {
            // Guardar el texto editado
            var qualityId = 0;
            // These locals exist only to receive the ref outputs of SaveEditingRequirementQuality.
            var commonProperties = string.Empty;
            var reqXml = string.Empty;
            var qualityDate = DateTime.MinValue;
            var globalqualityId = 0;
            var authoringLog = string.Empty;
            var globalqualityAbsoluteValue = 0.0;            
            errorCode = ErrorCode.NoError;
            if (Disposed())
            {
                globalqualityAbsoluteValue = double.NaN;
                globalqualityId = -1;
                errorCode = ErrorCode.SessionDisposedOrExpired;
                return false;
            }

            if (errorCode != ErrorCode.NoError)
                return false;

            // A missing dependency is reported as an expired session, the same as in the
            // calculation method.
            if (DataBaseManager == null || Engine == null || _indexer == null || _retrieval == null)
            {
                globalqualityAbsoluteValue = double.NaN;
                globalqualityId = -1;
                errorCode = ErrorCode.SessionDisposedOrExpired;
                return false;
            }

            // A null workproduct is rejected before the comparison with the repository's current
            // workproduct.
            if (workproductInformation == null)
            {
                globalqualityAbsoluteValue = double.NaN;
                globalqualityId = -1;
                errorCode = ErrorCode.RequirementHasNotBeenInitialized;
                return false;
            }

            // Si no coinciden, hay que inicializar el requisito.
            if (workproductInformation != DataBaseManager.RequirementsAuthoringRepository.Workproduct)
            {
                // Si el módulo seleccionado no tiene métricas, mostrar mensaje.
                if (!HasCurrentModuleMetrics(out errorCode) || errorCode != ErrorCode.NoError)
                {
                    // Both a false metrics check and a non-NoError code end as
                    // ModuleHasNotBeenSetOrHasNoMetrics.
                    globalqualityAbsoluteValue = double.NaN;
                    globalqualityId = -1;
                    errorCode = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
                    return false;
                }
            }

            // Si no coinciden, hay que inicializar el requisito.
            if (workproductInformation != DataBaseManager.RequirementsAuthoringRepository.Workproduct)
            {
                // These values only satisfy the ref parameters of the quality data call.
                var fullReq = false;

                var anyNewMetric = false;
                var authoringVersion = 0;

                // Tipos de requisitos a obtener sus datos de calidad, se cargan los del módulo cargado.
                var lstModulesBlocksToCalculateQuality = new List<IBlock> { Module };
                var updatedWorkproducts = default(HashSet<IBlock>);
                var updatedAssessments = default(StringBuilder);

                // Obtener los datos de calidad de los requisitos del módulo. Se proporcionan las métricas de riqueza y completitud, la configuración y el indexador en caso/tipo y/o excepciones conocidas/tipo que hayan cambiado.
                // Añadir al final el diccionario de spellchecker personalizado
                DevExpressSpellChecker.EnsureSpellcheckerByIndexerInCache(_indexer);
                // Loads quality data for every requirement of the current module, exactly as the
                // calculation method does. _indexer and _retrieval are passed by ref.
                var resultRequirementQualities = DataBaseManager.RequirementRepository
                    .GetQualityRequirementsFromBlockRequirements_CCCView
                    (
                        DataBaseManager.ProjectQualityCache.GetMetricPerTypeIdByMetricIdAndTypeId
                        , DataBaseManager.ProjectQualityCache.GetMetricPerTypeByMetricPerTypeId
                        , DataBaseManager.ProjectQualityCache.GetMetricRangeRowByAbsoluteValueAndMetricPerTypeId
                        , lstModulesBlocksToCalculateQuality, null, ref fullReq, ref anyNewMetric, ref authoringVersion
                        , ref _indexer, ref _retrieval, false, DataBaseManager.ProjectQualityCache, null, ref updatedWorkproducts, ref updatedAssessments, false);


                // Makes this workproduct the repository's current one before saving, so the save
                // runs against the requirement being edited.
                DataBaseManager.RequirementsAuthoringRepository.InitRequirement(Engine, workproductInformation, resultRequirementQualities == null? null : new System.Collections.ObjectModel.ObservableCollection<IRequirementQuality>(resultRequirementQualities));
            }

            // Guardar el texto editado
            try
            {
                // Blank text falls back to the workproduct's stored text. For example, a header of
                // "  " is replaced by workproductInformation.Header.
                headerText = string.IsNullOrWhiteSpace(headerText) ? workproductInformation.Header : headerText;
                descriptionText = string.IsNullOrWhiteSpace(descriptionText) ? workproductInformation.Description : descriptionText;

                // Obtener usuario rms
                var user = Engine.ActiveUser;
                // Null pattern codes become -1. The boolean argument is true only when the group
                // code is -2, the "all pattern groups" entry created by GetPatternGroups. For
                // example, a null group code gives -1, -1 and false. Both a false return and an
                // exception end as Unknown.
                if (DataBaseManager.RequirementsAuthoringRepository.SaveEditingRequirementQuality(
                    _indexer
                    , _indexer.Repository
                    , _retrieval

                    , headerText
                    , descriptionText

                    , currentAuthoringPatternGroupCode.GetValueOrDefault(-1)
                    , currentAuthoringPatternCode.GetValueOrDefault(-1)
                    , currentAuthoringPatternGroupCode.GetValueOrDefault(-1) == -2
                    , _correctnessProcessor // Factoria de probadores

                    , ref qualityId
                    , ref commonProperties // Descripción
                    , ref reqXml // Contenido xml
                    , ref qualityDate
                    , ref globalqualityId
                    , ref authoringLog
                    , ref globalqualityAbsoluteValue

                    , _rmsUser
                    , true
                    ))
                    errorCode = ErrorCode.NoError;
                else
                    errorCode = ErrorCode.Unknown;
            }
            catch (Exception ex)
            {
                // The exception is logged and the save is reported as Unknown.
                GenericLog.GetInstance().WriteException(ex);

                errorCode = ErrorCode.Unknown;
                globalqualityAbsoluteValue = double.NaN;
                globalqualityId = -1;
            }

            // True only when SaveEditingRequirementQuality returned true.
            return errorCode == ErrorCode.NoError;
        }


        /// <summary>
        /// Assesses the quality of the loaded requirements of the current project.
        /// </summary>
        /// <param name="onlyCorrectness">Flag that indicates to evaluate only atomicity or to evaluate atomicity and to store the other quality parameters.</param>
        /// 
        /// <return>True for everything was ok, False otherwise.</return>
        public bool CalculateQualityForCurrentModule(out ErrorCode code, out long correctnessMiliseconds, out long completenessAndConsistencyMiliseconds, bool onlyCorrectness)
        {
            // Assesses all requirements of the current module. The method walks through a chain of
            // checks: a live session, then a project and its id, then the project row and the
            // block row, then exactly one block row, and finally a quality cache. It then runs
            // QualityWorkingProcess.SynchronizingProcess. Each failed check gives its own
            // ErrorCode and a false result. The elapsed times are read back from the two
            // stopwatches even when the process throws.
            var result = false;
            correctnessMiliseconds = 0;
            completenessAndConsistencyMiliseconds = 0;

            if (!Disposed())
            {
                // Existing quality levels are kept. DeleteQualityLevelBatchProcess.ToNotDelete is
                // passed to the process for the same purpose.
                var deleteExistingQualityLevels = false;// No se borran los que existan.


                QualityCache qualityCache = null;
                IrqaProjectRow mainRow = null;
                IrqaBlockDataTable rows = null;
                var correctnessSw = new Stopwatch();
                var completenessAndConsistencySw = new Stopwatch();

                // Get the current project for referencing it later.
                var projectId = DataBaseManager.ProjectRepository.GetIdByProject(Project);

                if (Project != null)
                {
                    if (projectId != null)
                    {
                        // The project row is loaded without a transaction. Both the row and the
                        // repository's block row are needed to go further.
                        mainRow = DataBaseManager.ProjectRepository.GetProjectByID(projectId.Value, myTransaction: null);
                        if (mainRow != null && DataBaseManager.RequirementsAuthoringRepository.BlockRow != null)
                        {
                            // When the block row is attached to a table, that table is used as is.
                            // A detached row is wrapped in a new table, so the process always
                            // receives a table's rows.
                            if (DataBaseManager.RequirementsAuthoringRepository.BlockRow.Table != null)
                                rows = (IrqaBlockDataTable)DataBaseManager.RequirementsAuthoringRepository.BlockRow.Table;
                            else
                            {
                                rows = new IrqaBlockDataTable();
                                rows.AddIrqaBlockRow(DataBaseManager.RequirementsAuthoringRepository.BlockRow);
                            }

                            // Exactly one row is required. For example, a block row attached to a
                            // table holding three blocks ends with
                            // ModuleHasNotBeenSetOrHasNoMetrics instead of assessing all three.
                            if (rows != null && rows.Rows.Count == 1)
                            {
                                // The cache is built for the main project alone, using its id and
                                // its IrqaDataBase value.
                                var connectedProjectsInfoList = new List<ConnectedProjectsInfo>
                                {
                                    new ConnectedProjectsInfo(mainRow.id, mainRow.IrqaDataBase, false, null, null)
                                };

                                // Guarda las métricas de calidad configurables de cada proyecto en una caché para poder asignarlas rápido con los resultados del cálculo en las tablas IrqaRequisite y QuarinorAssessment.
                                qualityCache = DataBaseManager.QualityCacheRepository.GetQualityCache(connectedProjectsInfoList, false);

                                // A null cache means the project has no usable metric
                                // configuration, and this is reported like a module without
                                // metrics.
                                if (qualityCache != null)
                                {
                                    try
                                    {
                                        // The process receives both stopwatches. This method never
                                        // starts them, so the elapsed times come only from what
                                        // the process records. onlyCorrectness is passed through
                                        // and limits the run to correctness.
                                        new QualityWorkingProcess().SynchronizingProcess
                                        (
                                             Database.Type.GetRms() // Tipo de rms.
                                            ,rows.ToList()
                                            , correctnessSw // Indica cuánto tiempo ha tardado en calcular la parte de atomicidad.
                                            , completenessAndConsistencySw // Indica cuánto tiempo ha tardado en calcular la parte de completitud y consistencia.
                                            , qualityCache // Cache de los proyectos que se han de alcanzar.
                                            , deleteExistingQualityLevels, mainRow, Database, Project, DataBaseManager
                                            , _indexer, _logfileWorkingProcess, _retrieval, _termGroups
                                            , _ruleGroups/* significado alternativo de palabras*/
                                            , _customSpellCheckerDictionary // diccionario de palabras del corrector ortográfico personalizado
                                            , DeleteQualityLevelBatchProcess.ToNotDelete, onlyCorrectness, false, true);

                                        // Reached only when SynchronizingProcess returns without
                                        // throwing.
                                        result = true;

                                        code = ErrorCode.NoError;
                                    }
                                    catch (Exception ex)
                                    {
                                        // The failure is logged and reported as
                                        // ErrorAssessingQuality.
                                        GenericLog.GetInstance().WriteException(ex);

                                        code = ErrorCode.ErrorAssessingQuality;
                                        result = false;
                                    }
                                    finally
                                    {
                                        // Si ha saltado una excepción y no ha podido parar el crono.
                                        if (correctnessSw.IsRunning)
                                            correctnessSw.Stop();
                                        // The stopwatches are stopped whether the process
                                        // succeeded or threw, so ElapsedMilliseconds is stable
                                        // when it is read below.
                                        if (completenessAndConsistencySw.IsRunning)
                                            completenessAndConsistencySw.Stop();

                                        // Guardar y formatear el tiempo que ha tardado en completarse la tarea.
                                        correctnessMiliseconds = correctnessSw.ElapsedMilliseconds;
                                        // Both durations are set on success and on failure. They
                                        // stay zero on every path that never reaches the process.
                                        completenessAndConsistencyMiliseconds = completenessAndConsistencySw.ElapsedMilliseconds;
                                    }
                                }
                                else
                                    code = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
                            }
                            else
                                code = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
                        }
                        else
                            code = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
                    }
                    else
                        code = ErrorCode.ModuleHasNotBeenSet;
                }
                else
                    code = ErrorCode.ProjectNotSet;
            }
            else
                code = ErrorCode.SessionDisposedOrExpired;

            return result;
        }

        /// <summary>
        /// Fetches correctness statistics for the current module to feed a chart. It returns the
        /// UserInfo result and four quality-level attribute strings. The checks run in this order:
        /// live session, then DataBaseManager, then Module, then module metrics. Each has its own
        /// error code, and the attribute strings stay empty on failure.
        /// </summary>
        public Quarinor.Dal.UserInfo GetCorrectnessDataForChart(out ErrorCode code, out string lowQualityLevelAttribute, out string mediumQualityLevelAttribute, out string highQualityLevelAttribute, out string naQualityLevelAttribute)
        {
            var result = default(Quarinor.Dal.UserInfo);
            lowQualityLevelAttribute = string.Empty;
            mediumQualityLevelAttribute = string.Empty;
            highQualityLevelAttribute = string.Empty;
            naQualityLevelAttribute = string.Empty;
            if (!Disposed())
            {
                if (DataBaseManager != null)
                {
                    if (Module != null)
                    {
                        // HasCurrentModuleMetrics sets code first. A false answer is then turned
                        // into ModuleHasNotBeenSetOrHasNoMetrics.
                        if (HasCurrentModuleMetrics(out code))
                        {
                            try
                            {
                                // Passed in as true and also received back as an out value of the
                                // same call.
                                var cachedQualityRandom = true;
                                string assessmentClosure = null;
                                var assessmentGroupUsers = default(UsersInfo);
                                ProcessState processState = default(ProcessState);

                                // Recuperar de la tabla CorrectnessStatistics la fecha de la última métrica de corrección del módulo con el que se trabaja actualmente.
                                var lstModulesBlocksToCalculateQuality = new List<IBlock>();
                                {
                                    // The list holds only the current module and goes by ref, so
                                    // the repository may change it.
                                    lstModulesBlocksToCalculateQuality = new List<IBlock> { Module };
                                    // Authoring-dependent statistics and quality-level counts are
                                    // both disabled. The default ProcessState is passed as is.
                                    // result and the four attribute strings come straight from
                                    // this call.
                                    DataBaseManager.IndividualMetricAssessmentRepository.GetCorrectnessStatisticsForBlocks(Database.Type.GetRms(), processState, _indexer, _retrieval, authoringDependent: false, cachedQualityRandom, findQualityLevelQuantities: false, ref lstModulesBlocksToCalculateQuality, // Modules to get their statistics
                                        out assessmentGroupUsers, out result, out assessmentClosure, out lowQualityLevelAttribute, out mediumQualityLevelAttribute, out highQualityLevelAttribute, out naQualityLevelAttribute, out cachedQualityRandom);
                                }

                                code = ErrorCode.NoError;
                            }
                            catch (Exception e)
                            {
                                // Failures here go to LogV15 instead of GenericLog, and are
                                // reported as Unknown.
                                LogV15.GetInstance().WriteException(e);
                                code = ErrorCode.Unknown;
                            }
                        }
                        else
                            code = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
                    }
                    else
                        code = ErrorCode.ModuleHasNotBeenSet;
                }
                else
                    code = ErrorCode.SessionConnectionError;
            }
            else
                code = ErrorCode.SessionDisposedOrExpired;

            return result;
        }

        /// <summary>
        /// Builds a correctness report in the temporary folder and returns its path. The empty
        /// string stands for failure. When the block is set up for custom report notification, a
        /// batch custom report is built from freshly loaded module quality data. Otherwise, a
        /// project report is built from the assessment XML stored for each workproduct. Either job
        /// runs on a separate STA thread that is joined before the result is checked.
        /// </summary>
        public string GenerateCorrectnessReport(out ErrorCode code, out string errorMEssageOut)
        {
            var pathToReport = string.Empty;

            errorMEssageOut = string.Empty;
            if (!Disposed())
            {
                QualityCache qualityCache = null;
                IrqaProjectRow projectRow = null;
                string errorMessage = string.Empty;
                var completenessOrConsistencySw = new Stopwatch();
                var qualityTypesSw = new Stopwatch();

                // Get the current project for referencing it later.
                var projectId = DataBaseManager?.RequirementsAuthoringRepository?.CurrentProjectId;

                if (projectId != null)
                {
                    if (DataBaseManager.RequirementsAuthoringRepository.BlockRow != null)
                    {
                        try
                        {
                            ThreadStart qualityJob = null;
                            // The project row is loaded for both paths. It is not checked for null
                            // before use.
                            projectRow = DataBaseManager.ProjectRepository.GetProjectByID(projectId.Value, myTransaction: null);
                            var result = false;
                            if (DataBaseManager.RequirementsAuthoringRepository.BlockRow.IsCustomReportNotification())
                            {
                                // These values only satisfy the ref parameters of the quality data
                                // call.
                                var anyNewMatric = false;
                                var anyNewMetric = false;
                                var authoringVersion = 0;

                                // Tipos de requisitos a obtener sus datos de calidad, se cargan los del módulo cargado.
                                var lstModulesBlocksToCalculateQuality = new List<IBlock> { Module };
                                var updatedWorkproducts = default(HashSet<IBlock>);
                                var updatedAssessments = default(StringBuilder);
                                // Obtener los datos de calidad de los requisitos del módulo. Se proporcionan las métricas de riqueza y completitud, la configuración y el indexador en caso/tipo y/o excepciones conocidas/tipo que hayan cambiado.
                                var workproducts = DataBaseManager.RequirementRepository
                                    .GetQualityRequirementsFromBlockRequirements_CCCView
                                    (
                                        DataBaseManager.ProjectQualityCache.GetMetricPerTypeIdByMetricIdAndTypeId
                                        , DataBaseManager.ProjectQualityCache.GetMetricPerTypeByMetricPerTypeId,
                                        DataBaseManager.ProjectQualityCache.GetMetricRangeRowByAbsoluteValueAndMetricPerTypeId, lstModulesBlocksToCalculateQuality, null, ref anyNewMetric, ref anyNewMatric, ref authoringVersion, ref _indexer, ref _retrieval, false,
                                        DataBaseManager.ProjectQualityCache, null, ref updatedWorkproducts, ref updatedAssessments, false);

                                // The job captures workproducts, result, errorMessage and
                                // pathToReport. Because the thread is joined before they are read,
                                // the values it assigns are visible afterwards.
                                qualityJob = new ThreadStart(() =>
                                {
                                    // Writes the custom report under Path.GetTempPath. It fills
                                    // pathToReport and errorMessage by ref, and its return value
                                    // becomes result.
                                    result = DataBaseManager.IndividualMetricAssessmentRepository.CreateBlockBatchCustomQualityReport(
                                        _indexer, _retrieval, // Parámetros usados para recalcular la calidad.
                                        Module, DataBaseManager.RequirementsAuthoringRepository.BlockRow, projectRow, true, // Valores filtro.
                                        Database.Type.GetRms(), _logfileWorkingProcess, // Parámetros usados para informar sobre el proceso.
                                        Path.GetTempPath() // Carpeta temporal donde generar el informe
                                        , ref workproducts, ref errorMessage, ref pathToReport);
                                });
                            }
                            else
                            {
                                // The report path uses a quality cache built for the current
                                // project alone.
                                var connectedProjectsInfoList = new List<ConnectedProjectsInfo>
                                {
                                    new ConnectedProjectsInfo(projectRow.id, projectRow.IrqaDataBase, false, null, null)
                                };

                                // With a null cache, qualityJob stays null, result stays false,
                                // and the call ends with ErrorOnQualityReportGeneration.
                                qualityCache = DataBaseManager.QualityCacheRepository.GetQualityCache(connectedProjectsInfoList, false);
                                if (qualityCache != null)
                                {
                                    // The dictionary is keyed by WorkProductUri. Each tuple holds
                                    // the stored correctness XML, the last assessment date, the
                                    // position in the module, and the manual assessment XML. Add
                                    // throws on a repeated URI, and that exception ends in the
                                    // outer catch.
                                    var wpsToAddToPMReport = new Dictionary<string, Tuple<string, DateTime, int, string>>();
                                    var lastAssessment = DateTime.MinValue;
                                    var correctnessXmlContent = string.Empty;
                                    var manualAssessment = string.Empty;
                                    // The rows are looked up by the id of the current block row
                                    // and then matched to the module's workproducts by internal
                                    // code.
                                    IrqaRequisiteDataTable irqaWorkproducts = DataBaseManager.RequirementRepository.GetRequirementsByBlockId(DataBaseManager.RequirementsAuthoringRepository.BlockRow?.id);
                                    IrqaRequisiteRow irqaWorkproduct = null;
                                    // Without rows, no job is created and the call fails with
                                    // ErrorOnQualityReportGeneration.
                                    if (irqaWorkproducts != null && irqaWorkproducts.Rows != null)
                                    {
                                        int requirementOrderInDocument = 0;
                                        // The order index follows the enumeration order of
                                        // Module.Workproducts. For example, the third workproduct
                                        // gets 2.
                                        foreach (var wp in Module.Workproducts)
                                        {
                                            lastAssessment = DateTime.MinValue;
                                            correctnessXmlContent = string.Empty;
                                            manualAssessment = string.Empty;
                                            // The match uses a culture-sensitive, case-sensitive
                                            // string comparison and skips rows with a null
                                            // internal code.
                                            irqaWorkproduct = irqaWorkproducts.FirstOrDefault(r => !r.IsinternalCodeNull() && string.Compare(r.internalCode, wp.WorkProductInternalCode) == 0);
                                            // Workproducts without a stored row are still added,
                                            // with empty XML and DateTime.MinValue.
                                            if (irqaWorkproduct != null)
                                            {
                                                if (!irqaWorkproduct.IsxmlNull())
                                                    correctnessXmlContent = irqaWorkproduct.xml;
                                                if (!irqaWorkproduct.IsQualityDateNull())
                                                    lastAssessment = irqaWorkproduct.QualityDate;

                                                manualAssessment = irqaWorkproduct.NullableManualXml;
                                            }

                                            wpsToAddToPMReport.Add(wp.WorkProductUri, new Tuple<string, DateTime, int, string>(correctnessXmlContent, lastAssessment, requirementOrderInDocument, manualAssessment));
                                            requirementOrderInDocument++;
                                        }

                                        // The job reads the filled dictionary and the cache when
                                        // the thread runs, which is after the loop has finished.
                                        qualityJob = new ThreadStart(() =>
                                        {
                                            // Builds the project report in the temporary folder
                                            // from the stored per-workproduct data and the cache's
                                            // metric tables. It sets pathToReport by ref, and its
                                            // return value becomes result.
                                            result = DataBaseManager.IndividualMetricAssessmentRepository.StoreProjectReportInASharedResource(
                                               // Tabla de cálculos de calidad para cada requisito guardados en BD.
                                               qualityCache.GetMetricPerTypeIdByMetricIdAndTypeId
                                               , qualityCache.GetMetricPerTypeByMetricPerTypeId
                                               , qualityCache.GetMetricRangeRowByAbsoluteValueAndMetricPerTypeId
                                               // Filtros de visualización.
                                               , Module
                                               , DataBaseManager.RequirementsAuthoringRepository.BlockRow
                                               // Requisitos calculados.
                                               , wpsToAddToPMReport
                                               // Tipos de métricas usados en los cálculos (también se podrían obtener de la BD también).
                                               , Database.Type.GetRms(), qualityCache.Metrics, qualityCache.MetricsPerType, qualityCache.MetricRanges
                                               // Configuraciones del informe (estilos y fotos).
                                               , Path.GetTempPath() // Carpeta temporal donde generar el informe
                                               , string.Empty, string.Empty, string.Empty // Información del módulo.
                                               , _indexer
                                               // Indica si se desea informar en logs.
                                               , true, _logfileWorkingProcess, ref pathToReport
                                               , false,
                                               false);
                                        });
                                    }
                                }
                            }

                            // The code's own comment ties the separate STA thread to clipboard and
                            // Excel use. Join blocks the caller until the report job ends.
                            if (qualityJob != null)
                            {
                                // Lanzar el cálculo en un thread a parte porque si no, no funciona el uso de clipboard y Excel.
                                var thread = new Thread(qualityJob);
                                thread.SetApartmentState(ApartmentState.STA);
                                thread.Start();
                                thread.Join();
                            }

                            // Success requires three things: a true result, a non-blank path and
                            // an existing file. For example, a job that returns true but leaves no
                            // file on disk still ends with an error and an empty path.
                            if (!result || string.IsNullOrWhiteSpace(pathToReport) || !File.Exists(pathToReport))
                            {
                                code = ErrorCode.ErrorOnQualityReportGeneration;
                                pathToReport = string.Empty;
                            }
                            else
                                code = ErrorCode.NoError;
                        }
                        catch (Exception e)
                        {
                            // The exception is logged, and the path is cleared so callers only see
                            // an empty string.
                            GenericLog.GetInstance().WriteException(e);
                            code = ErrorCode.ErrorOnQualityReportGeneration;
                            pathToReport = string.Empty;
                        }
                        finally
                        {
                            // Any message left by the report job is passed to the caller on every
                            // outcome, including success.
                            if (!string.IsNullOrWhiteSpace(errorMessage))
                                errorMEssageOut = errorMessage;
                        }
                    }
                    else
                        code = ErrorCode.ModuleHasNotBeenSet;
                }
                else
                    code = ErrorCode.ProjectNotSet;
            }
            else
                code = ErrorCode.SessionDisposedOrExpired;

            return pathToReport;
        }

        /// <summary>
        /// Lists the authoring pattern groups of the current block. Unlike most methods here, it
        /// checks only DataBaseManager and Engine, not Disposed(). It requires a loaded block, a
        /// block row, a CCC metric configuration and block metrics. The list always starts with a
        /// -1 "no pattern group" entry. When the repository returns groups, they are appended and a
        /// -2 "all pattern groups" entry is put first unless one already exists. For example,
        /// groups 3 and 7 give -2, -1, 3, 7, while no groups give -1 alone.
        /// </summary>
        public bool GetPatternGroups(out AuthoringPatternGroup[] patternGroups, out ErrorCode errorCode)
        {
            errorCode = ErrorCode.NoError;
            if (DataBaseManager != null && Engine != null)
            {
                try
                {
                    if
                        (
                                DataBaseManager.RequirementsAuthoringRepository.Block != null
                                && DataBaseManager.RequirementsAuthoringRepository.BlockRow != null
                                && DataBaseManager.RequirementsAuthoringRepository.CurrentBlockConfigurationForCCCMetrics != null
                                && DataBaseManager.RequirementsAuthoringRepository.HasBlockMetrics()
                        )
                    {
                        // The braces below only scope the repository call, and patternGroups is
                        // reassigned after them.
                        var intermediatePatternGroups = new List<AuthoringPatternGroup> { new AuthoringPatternGroup(-1, Resource.NoPatternGroup, 0) };
                        {
                            patternGroups = DataBaseManager.RequirementsAuthoringRepository.GetPatternGroups(Engine);
                            if (patternGroups != null && patternGroups.Length > 0)
                            {
                                // Repository groups keep their order after the synthetic -1 entry.
                                intermediatePatternGroups.AddRange(patternGroups);

                                // Inserting at index 0 puts -2 ahead of -1.
                                if (!patternGroups.Any(p => p.Code == -2))
                                    intermediatePatternGroups.Insert(0, new AuthoringPatternGroup(-2, Resource.AllPatternGroups, 0));
                            }
                        }

                        // This replaces the raw repository array with the extended list.
                        patternGroups = intermediatePatternGroups.ToArray();
                        errorCode = ErrorCode.NoError;
                    }
                    else
                    {
                        // A missing block, configuration or metrics set returns null groups with
                        // ModuleHasNotBeenSetOrHasNoMetrics.
                        patternGroups = null;
                        errorCode = ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics;
                    }
                }
                catch (Exception exception)
                {
                    // The exception is logged, and the call returns null groups with Unknown.
                    GenericLog.GetInstance().WriteException(exception);
                    errorCode = ErrorCode.Unknown;
                    patternGroups = null;
                }
            }
            else
            {
                // A missing manager or engine is reported as an expired session.
                patternGroups = null;
                errorCode = ErrorCode.SessionDisposedOrExpired;
            }

            return errorCode == ErrorCode.NoError;
        }

        /// <summary>
        /// Lists the patterns of a group, with a -1 "all patterns" entry always first. Codes -2 and
        /// -1 use new group objects with empty names. Any other code is looked up through
        /// GetPatternGroups. An unknown code returns null patterns but still gives NoError and
        /// true. For example, group code 5 with no such group returns null and true.
        /// </summary>
        public bool GetPatternsByPatternGroup(int groupCode, out AuthoringPattern[] authoringPatterns, out ErrorCode errorCode)
        {
            errorCode = ErrorCode.NoError;
            if (DataBaseManager != null && Engine != null)
            {
                try
                {
                    AuthoringPatternGroup selectedPatternGroup = null;
                    if (groupCode == -2)
                        selectedPatternGroup = new AuthoringPatternGroup(-2, string.Empty, 0);
                    else if (groupCode == -1)
                        selectedPatternGroup = new AuthoringPatternGroup(-1, string.Empty, 0);
                    else
                    {
                        AuthoringPatternGroup[] patternGroups;
                        // A failed lookup leaves selectedPatternGroup null. The errorCode it sets
                        // is overwritten with NoError further down.
                        if (this.GetPatternGroups(out patternGroups, out errorCode) && errorCode == ErrorCode.NoError && patternGroups != null)
                            selectedPatternGroup = patternGroups.Where(patterngroup => patterngroup.Code == groupCode).FirstOrDefault();
                    }

                    if (selectedPatternGroup != null)
                    {
                        // Patterns are read for the selected group, whether it is synthetic or
                        // came from the repository.
                        authoringPatterns = DataBaseManager.RequirementsAuthoringRepository.GetPatternsByPatternGroup(Engine, selectedPatternGroup);
                        var intermediatetPatterns = new List<AuthoringPattern> {
                        new AuthoringPattern(-1, Resource.AllPatterns, Resource.AllPatterns, 0, string.Empty, true, new HashSet<string>(), null)
                    };

                        // A null or empty repository answer leaves only the "all patterns" entry.
                        if (authoringPatterns != null && authoringPatterns.Length > 0)
                            intermediatetPatterns.AddRange(authoringPatterns);

                        // Replaces the raw repository array with the extended list.
                        authoringPatterns = intermediatetPatterns.ToArray();
                    }
                    else
                        authoringPatterns = null;


                    // NoError is reported whenever nothing threw, including when no group matched.
                    errorCode = ErrorCode.NoError;
                }
                catch (Exception exception)
                {
                    // The exception is logged, and the call returns null patterns with Unknown.
                    GenericLog.GetInstance().WriteException(exception);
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
        /// Creates a new workproduct in the current module, or a clone of referenceWorkproduct, and
        /// returns it. It returns null when the session is disposed, no module is set, or creation
        /// is not allowed. A Database must be in folder mode. Any other database type needs
        /// Capabilities.CanCreateNewRequirements. A Database not in folder mode is refused whatever
        /// its capabilities say.
        /// </summary>
        public IWorkproductInformation AuthorNewWorkproduct(IWorkproductInformation referenceWorkproduct = null)
        {
            // Stays null on every path where creation is not attempted.
            IWorkproductInformation newWorkproduct = null;
            // Check if this session is valid.
            if (!Disposed())
            {
                // Check if it is possible to make this action
                if (Module != null && ((Module.Project.Database is Database db && db.IsFolderMode) || (!(Module.Project.Database is Database) && Module.Project.Database.Capabilities.CanCreateNewRequirements)))
                {
                    // Inserts a new workproduct or the clone of reference workproduct in the module
                    newWorkproduct = Module?.CreateNewWorkproduct(_rmsUser, referenceWorkproduct);
                }
            }
            // May also be null when CreateNewWorkproduct itself returns null.
            return newWorkproduct;
        }

        /// <summary>
        /// Delete the new workproduct based on the adittioanl information
        /// </summary>
        /// <param name="workproductToRemove">workproduct to remove</param>
        /// <returns>Returns true if it does not exists, false otherwise</returns>
        public bool RemoveNewWorkproduct(IWorkproductInformation workproductToRemove)
        {
            // A null workproduct, or one that is not among the module's new workproducts, leaves
            // this true, so the method reports it as already absent.
            var notInModule = true;
            // If is NOT null, and it belongs to the new workproducts of this module...
            if (workproductToRemove != null && Module.WorkproductBelongsToNewReqs(workproductToRemove))
            {
                // Set to false before removal and recomputed afterwards from the module's current
                // workproducts.
                notInModule = false;
                // Check if is an IRequirement
                if (workproductToRemove is IRequirement workproduct)
                {
                    // Mark as deleted
                    workproduct.MarkAsDeleted();
                }

                // Remove from the module
                Module.ExcludeWorkproductFromBlock(workproductToRemove);
                

                // Update the value of notInModule
                notInModule = !Module.Workproducts.Contains(workproductToRemove);
            }
            // True when the workproduct was never a new one or has left Module.Workproducts. False
            // when it is still listed after the exclusion.
            return notInModule;
        }

        #endregion Methods
    }
}
