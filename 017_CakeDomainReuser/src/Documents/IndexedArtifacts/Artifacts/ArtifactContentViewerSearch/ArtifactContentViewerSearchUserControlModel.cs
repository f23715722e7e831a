using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing;
using Cake.Engine;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactContentViewerSearch
{
    /// <summary>
    /// View model for the contents grid: the search text, the flattened list of reachable nodes,
    /// and the view-in-hierarchy command.
    /// </summary>
    public class ArtifactContentViewerSearchUserControlModel : ViewModelBase
    {
        #region Filter
        private string filter;
        private const string FilterPropertyName = "Filter";

        public string Filter
        {
            get { return filter; }
            set
            {
                // Case-sensitive ordinal comparison, so changing only the letter case still counts
                // as a change and notifies the grid search panel.
                if (String.Compare(value, filter, ignoreCase: false) != 0)
                {
                    filter = value;
                    OnPropertyChanged(FilterPropertyName);
                }
            }
        }
        #endregion
        #region Contents
        private List<RSHPKEComposite> contents;
        private const string ContentsPropertyName = "Contents";

        public List<RSHPKEComposite> Contents
        {
            get { return contents; }
            set
            {
                // Reference comparison: putting back the same list raises no notification, which
                // is why SetContents raises it itself after filling the field directly.
                if (this.contents != value)
                {
                    this.contents = value;
                    OnPropertyChanged(ContentsPropertyName);
                }
            }
        }

        /// <summary>
        /// Used to set the contents for a single RSHPKEComposite node.
        /// </summary>
        /// <param name="rootCompositeNode">The root/Leaf node to search from</param>
        /// <param name="scanInWidthOrInDepth">if true first scan children on the same level and after that to go deeper, otherwise scan in depth first</param>
        /// <param name="maxNumberOfElements"></param>
        internal void SetContents(RSHPKEComposite rootCompositeNode, bool scanInWidthOrInDepth, int maxNumberOfElements)
        {
            // A new list replaces the previous one so the bound grid sees a new reference; the
            // field is set directly, so the explicit notification at the end is required.
            contents = new List<RSHPKEComposite>();

            HashSet<RSHPKEComposite> scannedElements = new HashSet<RSHPKEComposite>();
            HashSet<int> scannedArtifacts = new HashSet<int>();

            if (rootCompositeNode != null)
            {
                // The root is marked as visited so a cycle back to it is not listed again; in
                // depth-first mode the root itself is not added to contents, only its descendants.
                scannedElements.Add(rootCompositeNode);

                if (scanInWidthOrInDepth)
                {
                    Queue<RSHPKEComposite> queueToScan = new Queue<RSHPKEComposite>();
                    queueToScan.Enqueue(rootCompositeNode);
                    // Breadth-first mode lists the root first, ahead of its children.
                    contents.Add(rootCompositeNode);
                    ScanInWidthRshpKeCompositeQueue(scannedElements, scannedArtifacts, queueToScan, maxNumberOfElements);
                }
                else
                {
                    ScanInDepthRshpKeComposite(rootCompositeNode, scannedElements, scannedArtifacts, maxNumberOfElements);
                }
            }
            // Raised even when the root is null, so the grid shows the emptied list.
            OnPropertyChanged(ContentsPropertyName);
        }

        /// <summary>
        /// Used to set the contents for multiple RSHPKEComposite node.
        /// We have two scanning methods depending on the "scanInWidthOrInDepth" parameter:
        /// 1. In-Depth - we try to reach the maximum number of elements as soon as possible (maxNumberOfElements) by going deeper and deeper with the first node, and only then scanning the rest.
        ///    Root nodes that are Leafs of some other Composite nodes elements are not scanned
        /// 2. In-Width - we first show all elements on each level, going for all Composite nodes and only then scanning deeper and deeper.
        /// </summary>
        /// <param name="rootCompositeNodes">The root/Leaf nodes to search from</param>
        /// <param name="scanInWidthOrInDepth">if true first scan children on the same level and after that to go deeper, otherwise scan in depth first</param>
        /// <param name="maxNumberOfElements"></param>
        internal void SetContents(ObservableCollection<RSHPKEComposite> rootCompositeNodes, bool scanInWidthOrInDepth, int maxNumberOfElements)
        {
            contents = new List<RSHPKEComposite>();
            // rootOccs serves as the visited set for every root, so a node reachable from several
            // roots is listed once.
            if (rootCompositeNodes?.Count > 0)
            {
                HashSet<int> scannedArtifacts = new HashSet<int>();
                HashSet<RSHPKEComposite> rootOccs = new HashSet<RSHPKEComposite>();

                if (scanInWidthOrInDepth)
                {
                    Queue<RSHPKEComposite> queueToScan = new Queue<RSHPKEComposite>();

                    foreach (RSHPKEComposite rootCompositeNode in rootCompositeNodes)
                    {
                        queueToScan.Enqueue(rootCompositeNode);
                        // Breadth-first mode lists every root, duplicates included, before any
                        // child; a repeated root is also queued twice, but its children are listed
                        // only once.
                        contents.Add(rootCompositeNode);
                        rootOccs.Add(rootCompositeNode);
                    }
                    ScanInWidthRshpKeCompositeQueue(rootOccs, scannedArtifacts, queueToScan, maxNumberOfElements);
                }
                else
                {
                    foreach (RSHPKEComposite rootCompositeNode in rootCompositeNodes)
                    {
                        // In depth-first mode a root already reached under an earlier root is
                        // skipped, so it is neither listed nor scanned again.
                        if (!rootOccs.Contains(rootCompositeNode))
                        {
                            ScanInDepthRshpCkeComposite_Internal(rootOccs, scannedArtifacts, maxNumberOfElements, rootCompositeNode);
                        }
                        // The check runs after each root, so the cap may be overshot by a whole
                        // branch; 10000 can become, say, 10040 before stopping.
                        if (rootOccs?.Count > maxNumberOfElements)
                        {
                            break;
                        }
                    }
                }
            }
            OnPropertyChanged(ContentsPropertyName);

        }

        #region Scaning Methods

        /// <summary>
        /// Scans the queue for RSHPKEComposite nodes, and stops scanning according to
        /// - already scanned elements contains maxNumberOfElements
        /// - the queue is empty which means all elements have been scanned
        /// - all elements have been scanned
        /// </summary>
        /// <param name="scannedElements"></param>
        /// <param name="scannedArtifacts"></param>
        /// <param name="queueToScan"></param>
        /// <param name="maxNumberOfElements"></param>
        private void ScanInWidthRshpKeCompositeQueue(HashSet<RSHPKEComposite> scannedElements, HashSet<int> scannedArtifacts, Queue<RSHPKEComposite> queueToScan, int maxNumberOfElements)
        {
            // The cap is tested per dequeued node, not per child, so a node with many children can
            // push the count past the limit.
            while (queueToScan.Count > 0
                && scannedElements?.Count <= maxNumberOfElements)
            {
                RSHPKEComposite rshpKeComposite = queueToScan.Dequeue();
                if (rshpKeComposite != null)
                {
                    if (rshpKeComposite.Children?.Count > 0)
                    {
                        foreach (RSHPKEComposite childrenRshpKeComposite in rshpKeComposite.Children)
                        {
                            // The visited set stops cycles and shared nodes from being listed or
                            // expanded twice.
                            if (!scannedElements.Contains(childrenRshpKeComposite))
                            {
                                scannedElements.Add(childrenRshpKeComposite);
                                contents.Add(childrenRshpKeComposite);
                                // Relationship nodes are always expanded; KE nodes only when they
                                // lead to an artifact.
                                if (childrenRshpKeComposite.EngineRSHP != null)
                                {
                                    queueToScan.Enqueue(childrenRshpKeComposite);
                                }
                                else if (childrenRshpKeComposite.EngineKE != null)
                                {
                                    Artifact artifactToScanFrom = null;

                                    if (childrenRshpKeComposite.IsArtifactByRef)
                                    {
                                        artifactToScanFrom = childrenRshpKeComposite.EngineKE.ArtifactAsReference;
                                    }
                                    else if (childrenRshpKeComposite.IsSubArtifact)
                                    {
                                        // go deeper in
                                        artifactToScanFrom = childrenRshpKeComposite.EngineKE as Artifact;
                                    }

                                    // Each artifact, identified by InternalCode, is expanded at
                                    // most once, so an artifact referenced from many places adds
                                    // its contents only once and mutual references cannot loop.
                                    if (artifactToScanFrom != null
                                        && !scannedArtifacts.Contains(artifactToScanFrom.InternalCode))
                                    {
                                        // scan artifact "deeper"
                                        scannedArtifacts.Add(artifactToScanFrom.InternalCode);
                                        queueToScan.Enqueue(childrenRshpKeComposite);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the RSHPKEComposite node and the child nodes (all the way to the last Leaf node in a Composite) hierarchies.
        /// The scanning stops when the:
        /// - already scanned elements contains maxNumberOfElements
        /// - all elements have been scanned
        /// </summary>
        /// <param name="rootCompositeNode"></param>
        /// <param name="scannedElements"></param>
        /// <param name="scannedArtifacts"></param>
        /// <param name="maxNumberOfElements"></param>
        private void ScanInDepthRshpKeComposite(RSHPKEComposite rootCompositeNode, HashSet<RSHPKEComposite> scannedElements, HashSet<int> scannedArtifacts, int maxNumberOfElements)
        {
            // Stops recursion once the cap is exceeded; the entry test uses <= while the inner
            // test uses >, so exactly the cap still allows one more expansion.
            if (scannedElements?.Count <= maxNumberOfElements)
            {
                if (rootCompositeNode != null)
                {
                    if (rootCompositeNode.Children?.Count > 0)
                    {
                        foreach (RSHPKEComposite childrenRshpKeComposite in rootCompositeNode.Children)
                        {
                            if (!scannedElements.Contains(childrenRshpKeComposite))
                            {
                                ScanInDepthRshpCkeComposite_Internal(scannedElements, scannedArtifacts, maxNumberOfElements, childrenRshpKeComposite);
                            }
                            // already contains to many keywords, stop scanning
                            if (scannedElements?.Count > maxNumberOfElements)
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the node, then recurses into it if it is a relationship or an artifact not yet
        /// expanded; the caller must have checked that the node is not yet visited.
        /// </summary>
        private void ScanInDepthRshpCkeComposite_Internal(HashSet<RSHPKEComposite> scannedElements, HashSet<int> scannedArtifacts, int maxNumberOfElements, RSHPKEComposite childRshpKeComposite)
        {
            // Marked visited before recursing, so a child pointing back to this node is not
            // re-entered.
            scannedElements.Add(childRshpKeComposite);
            contents.Add(childRshpKeComposite);

            if (childRshpKeComposite.EngineRSHP != null)
            {
                ScanInDepthRshpKeComposite(childRshpKeComposite, scannedElements, scannedArtifacts, maxNumberOfElements);
            }
            else if (childRshpKeComposite.EngineKE != null)
            {
                Artifact artifactToScanFrom = null;

                if (childRshpKeComposite.IsArtifactByRef)
                {
                    // Artifact references are followed through their target artifact's code, while
                    // sub-artifacts use their own KE.
                    artifactToScanFrom = childRshpKeComposite.EngineKE.ArtifactAsReference;
                }
                else if (childRshpKeComposite.IsSubArtifact)
                {
                    artifactToScanFrom = childRshpKeComposite.EngineKE as Artifact;
                }

                if (artifactToScanFrom != null
                    && !scannedArtifacts.Contains(artifactToScanFrom.InternalCode))
                {
                    // scan artifact "deeper"
                    scannedArtifacts.Add(artifactToScanFrom.InternalCode);
                    ScanInDepthRshpKeComposite(childRshpKeComposite, scannedElements, scannedArtifacts, maxNumberOfElements);
                }
            }
        }

        #endregion

        #endregion
        #region ViewInHierachy
        private DelegateCommand<object> viewInHierarchyCommand;
        private const string ViewInHierarchyCommandPropertyName = "ViewInHierarchy";

        /// <summary>
        /// Set from code-behind once a callback is supplied; stays null otherwise, leaving the menu
        /// item unbound.
        /// </summary>
        public DelegateCommand<object> ViewInHierarchy
        {
            get { return viewInHierarchyCommand; }
            set
            {
                if (viewInHierarchyCommand != value)
                {
                    this.viewInHierarchyCommand = value;
                    OnPropertyChanged(ViewInHierarchyCommandPropertyName);
                }
            }
        }
        #endregion
    }
}
