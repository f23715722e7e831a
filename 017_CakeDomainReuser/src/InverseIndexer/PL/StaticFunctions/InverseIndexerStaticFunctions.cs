/*
 * Shared helpers for the inverse indexer screens, covering several jobs: modal prompts for save,
 * discard and delete; lookups of artifacts in an engine by name, physical name or type; reading an
 * integer indexer setting from an artifact's metadata; and rebuilding the links between source and
 * target patterns stored in a transformation artifact. LoadPatternLinksFromArtifact_old drives the
 * heaviest path. It ensures the transformation is loaded, picks the source engine and reads the
 * term mapping through GetArtifactTerm. It then parses each stored link path into a pattern plus
 * slots, turns the slots into code paths with GetPathFromPatternSLOTs, and groups the result by
 * target pattern and then source pattern. Everything is static and no state is kept between calls.
 */
using Cake.DomainReuser.BLL.InverseIndexer;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation;
using Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked;
using Cake.Engine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.InverseIndexer.PL.StaticFunctions
{
    public static class InverseIndexerStaticFunctions
    {
        /// <summary>
        /// message to user to save
        /// </summary>
        /// <returns></returns>
        public static MessageBoxResult MessageToUserToSaveOrNOT(string AssemblyTitle)
        {
            // Blocks until the user answers; the three-way result lets the caller tell save (Yes),
            // drop (No) and abort (Cancel) apart. The box has no owner window.
            return MessageBox.Show(Cake.DomainReuser.Properties.Resources.SAVE_CHANGES_QUESTION,
                                   AssemblyTitle,
                                   MessageBoxButton.YesNoCancel,
                                   MessageBoxImage.Asterisk);
        }
        public static MessageBoxResult MessageToUserToDiscartChanges(Window owner, string AssemblyTitle)
        {
            // Owned by the given window so it stays in front of it; only Yes or No can come back.
            return MessageBox.Show(owner,
                                   Cake.DomainReuser.Properties.Resources.AllChangesWillBeDiscarted,
                                   AssemblyTitle,
                                   MessageBoxButton.YesNo,
                                   MessageBoxImage.Question);
        }

        /// <summary>
        /// Show Message To User To Delete Or Not
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public static MessageBoxResult MessageToUserToDeleteOrNot(Window owner, IEnumerable<object> items, string AssemblyTitle, string itemName = null)
        {
            // Stays empty when items is null, so the box then shows no text but still asks Yes or
            // No.
            string fullmessage = string.Empty;
            if (items != null)
            {
                if (string.IsNullOrWhiteSpace(itemName))
                {
                    // Without an item name, the noun comes from the runtime type of the
                    // collection. Example: a List<Term> prints as
                    // System.Collections.Generic.List`1[Cake.Engine.Term]. The part after the last
                    // dot is Term], the part before the first ] is Term, and lowercasing gives
                    // term.
                    fullmessage = string.Format(Cake.DomainReuser.Properties.Resources.UniversalMessageForDeleteSingular, items.GetType().ToString().Split('.').Last().Split(']').First().ToLowerInvariant());
                }
                else
                {
                    fullmessage = string.Format(Cake.DomainReuser.Properties.Resources.UniversalMessageForDeleteSingular, itemName);
                }
                // Switches to the plural message with the count for two or more items; zero or one
                // item keeps the singular text built above. Count() enumerates the sequence each
                // time it is called.
                if (items.Count() != 1 && items.Count() >= 2)
                {
                    if (string.IsNullOrWhiteSpace(itemName))
                    {
                        fullmessage = string.Format(Cake.DomainReuser.Properties.Resources.UniversalMessageForDeletePlural, items.Count(), items.GetType().ToString().Split('.').Last().Split(']').First().ToLowerInvariant());
                    }
                    else
                    {
                        fullmessage = string.Format(Cake.DomainReuser.Properties.Resources.UniversalMessageForDeletePlural, items.Count(), itemName);
                    }
                }
            }
            return MessageBox.Show(owner, fullmessage, AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }

        /// <summary>
        /// Returns -1 when the artifact is null, has no metadata or has no IndexerConfig entry.
        /// Each meta whose tag equals IndexerConfig exactly is parsed, and the last such entry
        /// wins: values 3 then x give -1, while x then 3 give 3. Metas with other tags leave the
        /// value untouched, because the &amp;&amp; skips the parse for them.
        /// </summary>
        public static int GetIndexerConfiguration(Artifact Transformation)
        {
            int ConfigValue = -1;

            if(Transformation!=null)
            {
                if(Transformation.IsLoaded==false)
                {
                    // The load runs only while IsLoaded is false, and always before MetaDatas is
                    // read.
                    Transformation.LoadContentsForSimpleArtifacts();
                }
                if(Transformation.MetaDatas!=null && Transformation.MetaDatas.Count > 0)
                {
                    foreach(Meta meta in Transformation.MetaDatas)
                    {
                        if(meta.Tag.ToString().Equals("IndexerConfig") && int.TryParse(meta.Value.ToString(), out ConfigValue)==false)
                        {
                            ConfigValue = -1;
                        }
                    }
                }
            }                   
            return ConfigValue;
        }

        public static DateTime GetConstantTime()
        {
            // Builds a new DateTime with the same fixed value on every call; its Kind is
            // Unspecified.
            return new DateTime(2001, 01, 01, 00, 00, 00, 000);
        }

        /// <summary>
        /// Linear scan that returns the first artifact whose Physical_Name and Name both equal the
        /// arguments, compared ordinally and case-sensitively. Returns null when the engine is null
        /// or nothing matches; artifacts with a null name or physical name are skipped.
        /// </summary>
        public static Artifact GetArtifactFromNameAndPhysicalName(CAKEEngine Engine, string Name, string PhysicalName)
        {
            if(Engine!=null)
            {
                foreach(Artifact artifact in Engine.Artifacts.Values)
                {
                    if(artifact.Physical_Name!=null && artifact.Physical_Name.Equals(PhysicalName) && artifact.Name != null && artifact.Name.Equals(Name))
                    {
                        return artifact;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same scan keyed on physical name and artifact type; the first match in
        /// Engine.Artifacts.Values order is returned, or null if none matches. Engine must be
        /// non-null here.
        /// </summary>
        public static Artifact GetArtifactFromArtifactTypeAndPhysicalName(CAKEEngine Engine,ArtifactType Type, string PhysicalName)
        {
            foreach (Artifact artifact in Engine.Artifacts.Values)
            {
                if (artifact.Physical_Name != null && artifact.Physical_Name.Equals(PhysicalName) && artifact.ArtifactType == Type)
                {
                    return artifact;
                }
            }
            return null;
        }

        public static void LoadPatternLinksFromArtifact_old(CAKEEngine _SourceEngine, CAKEEngine _TargetEngine,
                                                            Artifact _Transformation,
                                                            out Dictionary<Pattern, Dictionary<Pattern, Link>> _DictionaryPatternsLinked,
                                                            out Dictionary<Term, Term> _DictionaryTerms,
                                                            int InitialIndexerConfiguration, int InitialRetrievalConfiguration)
        {
            // Shows the wait cursor while the links are rebuilt; it is cleared at the end of the
            // method.
            Mouse.OverrideCursor = Cursors.Wait;
            // Both out dictionaries are created first, so the caller gets empty ones when the
            // transformation is null.
            _DictionaryPatternsLinked = new Dictionary<Pattern, Dictionary<Pattern, Link>>();
            _DictionaryTerms = new Dictionary<Term, Term>();

            if (_Transformation != null)
            {
                if(_Transformation.IsLoaded==false)
                {
                    _Transformation.LoadContentsForSimpleArtifacts();
                }

                if (!string.IsNullOrEmpty(_Transformation.Comments))
                {
                    string errorMessage = null;
                    // Rebuilds engines from the text stored in Comments. The ref arguments are
                    // this method's own parameters, so any engines produced are used below, but
                    // the caller's references are not replaced.
                    Cake.DomainReuser.BLL.InverseIndexer.InverseIndexerStaticFunctions.LoadEngineFromString(_Transformation.Comments, ref _TargetEngine, ref _SourceEngine, InitialIndexerConfiguration, InitialRetrievalConfiguration, ref errorMessage);
                    // With no separate source engine, source and target share one engine, so term
                    // and pattern codes on both sides resolve against it.
                    if (_SourceEngine == null)
                    {
                        _SourceEngine = _TargetEngine;
                    }
                }
                else
                {
                    _SourceEngine = _TargetEngine;
                }

                // Term mapping: in each meta of the term artifact, Value holds a source term code
                // and Tag a target term code. Example: Tag 7 and Value 3 map source term 3 to
                // target term 7. Entries where either side is not an integer are skipped;
                // Dictionary.Add throws if two entries resolve to the same source term.
                Artifact termArtifact = GetArtifactTerm(_TargetEngine, _Transformation);
                if(termArtifact!=null && termArtifact.MetaProperties!=null)
                {
                    int sourceTermCode, targetTermCode;
                    foreach (Meta meta in termArtifact.MetaProperties)
                    {
                        if (int.TryParse(meta.Value.ToString(), out sourceTermCode) && int.TryParse(meta.Tag.ToString(), out targetTermCode))
                        {
                            _DictionaryTerms.Add(_SourceEngine.TermFromCode(sourceTermCode), _TargetEngine.TermFromCode(targetTermCode));
                        }
                    }
                }
                
                

                string[] targetSplit, sourceSplit;
                bool isFirst;
                int code;
                Pattern sourceCurrentPattern, targetCurrentPattern;
                List<Pattern_SLOT> SourcePatternSLOTsList;
                List<Pattern_SLOT> TargetPatternSLOTsList;
                SlotLinkedInformation slotLinked;
                // Working variables reused across link entries; the slot lists and isFirst are
                // reset for each entry below.
                targetSplit = sourceSplit = null;
                isFirst = true;
                sourceCurrentPattern = targetCurrentPattern = null;
                SourcePatternSLOTsList = new List<Pattern_SLOT>();
                TargetPatternSLOTsList = new List<Pattern_SLOT>();
                slotLinked = null;
                if (_Transformation.ComplexMetaProperties != null && _Transformation.ComplexMetaProperties.Count > 0)
                {
                    // Each entry is a list of metas whose first meta carries the link: its Tag is
                    // the source path and its Value the target path, each a '/'-separated list of
                    // codes.
                    foreach (List<Meta> links in _Transformation.ComplexMetaProperties)
                    {
                        if (links != null && !string.IsNullOrWhiteSpace(links.First().TagAsString) && !string.IsNullOrWhiteSpace(links.First().ValueAsString))
                        {
                            sourceSplit = links.First().TagAsString.Split('/');
                            targetSplit = links.First().ValueAsString.Split('/');
                            SourcePatternSLOTsList = new List<Pattern_SLOT>();
                            TargetPatternSLOTsList = new List<Pattern_SLOT>();
                            isFirst = true;//reseting 
                            // A path needs at least two segments. The first integer segment is the
                            // pattern code, every later integer is a slot code, and non-integer
                            // segments are skipped. Example: 12/40/41 gives pattern 12 with slots
                            // 40 and 41.
                            if (sourceSplit != null && sourceSplit.Count() >= 2)
                            {
                                foreach (string keyLink in sourceSplit)
                                {
                                    if (int.TryParse(keyLink, out code))
                                    {
                                        if (isFirst == true)
                                        {
                                            try
                                            {
                                                sourceCurrentPattern = _SourceEngine.PatternFromCode(code);
                                                isFirst = false;
                                            }
                                            catch (Exception ex)
                                            {
                                                // A failed lookup is rethrown as a plain Exception
                                                // with the original error kept as InnerException,
                                                // which stops the whole load.
                                                throw new Exception("not exist", ex);
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                Pattern_SLOT p_Slot = _SourceEngine.Pattern_SLOTFromCode(code);
                                                SourcePatternSLOTsList.Add(p_Slot);
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new Exception("not exist", ex);
                                            }
                                        }
                                    }
                                }
                            }


                            isFirst = true;//reseting 
                            // The target path is parsed the same way, against the target engine.
                            if (targetSplit != null && targetSplit.Count() >= 2)
                            {
                                
                                foreach (string keyLink in targetSplit)
                                {
                                    if (int.TryParse(keyLink, out code))
                                    {
                                        if (isFirst == true)
                                        {
                                            try
                                            {
                                                targetCurrentPattern = _TargetEngine.PatternFromCode(code);
                                                isFirst = false;
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new Exception("not exist", ex);
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                Pattern_SLOT p_Slot = _TargetEngine.Pattern_SLOTFromCode(code);
                                                TargetPatternSLOTsList.Add(p_Slot);
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new Exception("not exist", ex);
                                            }
                                        }
                                    }
                                }
                            }
                            // Links are grouped by target pattern first and then by source
                            // pattern, so one Link holds every slot pairing between one pair of
                            // patterns.
                            if (sourceCurrentPattern != null && targetCurrentPattern != null && _DictionaryPatternsLinked != null)
                            {

                                if (_DictionaryPatternsLinked.ContainsKey(targetCurrentPattern) == true)
                                {
                                    if (_DictionaryPatternsLinked[targetCurrentPattern].ContainsKey(sourceCurrentPattern) == true)
                                    {
                                        // An existing Link only gains this entry if its Metas do
                                        // not already contain the same list; this keeps a repeated
                                        // entry from adding a second slot pairing.
                                        if (_DictionaryPatternsLinked[targetCurrentPattern][sourceCurrentPattern] != null && _DictionaryPatternsLinked[targetCurrentPattern][sourceCurrentPattern].Metas != null
                                            && _DictionaryPatternsLinked[targetCurrentPattern][sourceCurrentPattern].Metas.Contains(links) == false)
                                        {
                                            List<int> sourcePath, targetPath;
                                            sourcePath = GetPathFromPatternSLOTs(SourcePatternSLOTsList);
                                            targetPath = GetPathFromPatternSLOTs(TargetPatternSLOTsList);
                                            // The pairing records the last slot of each path as
                                            // the linked slot, and the internal codes of all slots
                                            // as the path. Each side needs at least one parsed
                                            // slot code, since Last() throws on an empty list.
                                            slotLinked = new SlotLinkedInformation(sourceCurrentPattern, targetCurrentPattern, SourcePatternSLOTsList.Last(), TargetPatternSLOTsList.Last(),
                                                                                                sourcePath, targetPath);
                                            slotLinked.Link = _DictionaryPatternsLinked[targetCurrentPattern][sourceCurrentPattern];
                                            _DictionaryPatternsLinked[targetCurrentPattern][sourceCurrentPattern].Metas.Add(links);
                                            _DictionaryPatternsLinked[targetCurrentPattern][sourceCurrentPattern].LinksPatternSlot.Add(slotLinked);
                                        }
                                    }
                                    else
                                    {
                                        // First pairing for this source pattern under a known
                                        // target: a new Link is created holding this pairing and
                                        // this meta list, and the pairing points back to that
                                        // Link.
                                        List<int> sourcePath, targetPath;
                                        sourcePath = GetPathFromPatternSLOTs(SourcePatternSLOTsList);
                                        targetPath = GetPathFromPatternSLOTs(TargetPatternSLOTsList);
                                        slotLinked = new SlotLinkedInformation(sourceCurrentPattern, targetCurrentPattern, SourcePatternSLOTsList.Last(), TargetPatternSLOTsList.Last(),
                                                                                            sourcePath, targetPath);
                                        Link l = new Link(sourceCurrentPattern, targetCurrentPattern, new HashSet<SlotLinkedInformation>(), new List<List<Meta>>());
                                        l.LinksPatternSlot.Add(slotLinked);
                                        l.Metas.Add(links);
                                        slotLinked.Link = l;

                                        _DictionaryPatternsLinked[targetCurrentPattern][sourceCurrentPattern] = l;
                                    }
                                }
                                else
                                {
                                    // First entry for this target pattern: the inner dictionary is
                                    // created before the new Link is added to it.
                                    _DictionaryPatternsLinked[targetCurrentPattern] = new Dictionary<Pattern, Link>();
                                    List<int> sourcePath, targetPath;
                                    sourcePath = GetPathFromPatternSLOTs(SourcePatternSLOTsList);
                                    targetPath = GetPathFromPatternSLOTs(TargetPatternSLOTsList);
                                    slotLinked = new SlotLinkedInformation(sourceCurrentPattern, targetCurrentPattern, SourcePatternSLOTsList.Last(), TargetPatternSLOTsList.Last(),
                                                                                        sourcePath, targetPath);
                                    Link l = new Link(sourceCurrentPattern, targetCurrentPattern, new HashSet<SlotLinkedInformation>(), new List<List<Meta>>());
                                    l.LinksPatternSlot.Add(slotLinked);
                                    l.Metas.Add(links);
                                    slotLinked.Link = l;
                                    _DictionaryPatternsLinked[targetCurrentPattern].Add(sourceCurrentPattern, l);
                                }
                            }
                        }
                    }
                }

            }
            // Restores the default cursor.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// gets the artifact that generates the terms
        /// </summary>
        /// <param name="_TargetEngine"></param>
        /// <param name="_Transformation"></param>
        /// <returns></returns>
        private static Artifact GetArtifactTerm(CAKEEngine _TargetEngine, Artifact _Transformation)
        {
            // Returns the first sub-artifact reached through the Father reference type whose type
            // equals the target engine's TermsGenerationAndTranslationArtifactType. Returns null
            // when either argument is null or nothing matches.
            Artifact termArtifact = null;
            if (_TargetEngine != null && _Transformation != null)
            {
                var SubArtifacts = _Transformation.get_GetAllSubArtifacts(Cake.Engine.Enums.CAKEArtifactsReferenceType.Father);
                if ( SubArtifacts!= null && SubArtifacts.Values.Count > 0)
                {
                    foreach (Artifact artifact in SubArtifacts.Values)
                    {
                        if (artifact.ArtifactType == _TargetEngine.TermsGenerationAndTranslationArtifactType)
                        {
                            termArtifact = artifact;
                            break;
                        }
                    }
                }
            }
            return termArtifact;
        }

        /// <summary>
        /// Get the path from the source pattern slots
        /// </summary>
        /// <param name="PatternSLOTs">The list with teh pattern slots</param>
        /// <returns>A list with the path</returns>
        private static List<int> GetPathFromPatternSLOTs(List<Pattern_SLOT> PatternSLOTs)
        {
            // Maps each slot to its InternalCode in list order; a null or empty list gives an
            // empty path, never null. Example: slots with codes 40 and 41 give [40, 41].
            List<int> result = new List<int>();

            if (PatternSLOTs != null && PatternSLOTs.Count > 0)
            {
                foreach (Cake.Engine.Pattern_SLOT pattern_SLOT in PatternSLOTs)
                {
                    result.Add(pattern_SLOT.InternalCode);
                }
            }

            return result;
        }
    }
}
