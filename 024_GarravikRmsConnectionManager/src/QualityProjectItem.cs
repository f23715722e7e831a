/*
 * Presents a quality project as a tree node whose children are project connections, built either
 * from a live connected project (not persisted) or from a stored quality project row. LoadChildren
 * fills the connection list from the database manager's repository when one is set, otherwise from
 * the row's own related connection rows. The selection is derived on demand by gathering checked
 * blocks across all connections. SelectedBlockItems brings a cached collection in line with that
 * selection, while HasSelectedBlockItemsChanged only compares against it. Mementos snapshot the
 * cache so a selection can be restored, and Sort/Unsort reorder connections by name while keeping
 * the order seen at the first sort.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;
using static Quarinor.Dal.QualityProjectDataSet;
using Quarinor.Bll;
using Quarinor.Face;
using Quarinor.Dal;
using static Quarinor.Dal.IrqaBlock;
namespace Garravik.RmsConnectionManager
{
    public class QualityProjectItem : ProjectStructureComposite
    {
        private DataBaseManager db;
        protected ObservableCollection<ProjectConnectionItem> myChildren;
        private IProject sourcePrj;
        /// <summary>
        /// Cached selection, kept as the same instance once created and updated in place by
        /// SelectedBlockItems.
        /// </summary>
        private ObservableCollection<BlockItem> selectedBlkItems;
        /// <summary>
        /// Connection order captured at the first Sort call and reused by every later Unsort.
        /// </summary>
        private List<ProjectConnectionItem> originalSortedProjects;
        private bool hasSelectedBlocksChanged;
        private bool _isUserDefined;

        private bool _showAllBlocks;
        private QualityProjectRow _QualityProjectRow;

        /// <summary>
        /// Builds a non-persistent item: a row is added to a fresh standalone table, Id is left
        /// unset, and LoadChildren adds exactly one connection for the given project.
        /// </summary>
        public QualityProjectItem(IProject connectedProject)
        {
            sourcePrj = connectedProject;
            Name = connectedProject.Name;

            var qp = new QualityProjectDataTable();
            _QualityProjectRow = qp.AddQualityProjectRow(connectedProject.Name, connectedProject.Database.Name, DateTime.Now, DateTime.MinValue, 0);

            _isUserDefined = false;
            _showAllBlocks = true;
            LoadChildren();
        }

        public QualityProjectItem(QualityProjectRow qProject) : this(qProject, false)
        {
        }

        /// <summary>
        /// db is still null during construction, so LoadChildren reads the row's own connection
        /// rows here; the repository path is reached later through UpdateState only when no child
        /// list exists yet.
        /// </summary>
        internal QualityProjectItem(QualityProjectRow qProject, bool showAllBlocks)
        {
            sourcePrj = null;
            _QualityProjectRow = qProject;
            Id = QualityProjectRow.Id.ToString();
            Name = QualityProjectRow.Name;

            _isUserDefined = true;
            _showAllBlocks = showAllBlocks;
            LoadChildren();
        }

        public Quarinor.Bll.DataBaseManager DbManager
        {
            get
            {
                return db;
            }

            set
            {
                // Assigning the manager already held does nothing; a new non-null manager triggers
                // UpdateState.
                if ((db == null) || ((db != null) && (db != value)))
                {
                    db = value;
                    if (db != null)
                    {
                        // Reload selection
                        UpdateState();
                    }
                }
            }
        }

        public bool IsUserDefined
        {
            get
            {
                return _isUserDefined;
            }
        }

        public bool ShowAllBlocks
        {
            get
            {
                return _showAllBlocks;
            }
        }

        public QualityProjectRow QualityProjectRow
        {
            get
            {
                return _QualityProjectRow;
            }
        }

        public ObservableCollection<ProjectConnectionItem> ProjectConnections
        {
            get
            {
                if (myChildren == null)
                    myChildren = new ObservableCollection<ProjectConnectionItem>();

                return myChildren;
            }
        }

        /// <summary>
        /// Appends without clearing, so callers run it only while no child list exists (the
        /// constructors, and UpdateState when myChildren is null).
        /// </summary>
        protected void LoadChildren()
        {
            ProjectConnectionItem projItem;

            if (sourcePrj != null)
            {
                // This is not a persistent QualityProject
                projItem = new ProjectConnectionItem(this, sourcePrj);
                this.ProjectConnections.Add(projItem);
            }
            else if(QualityProjectRow != null)
            {
                // This is a persistent QualityProject

                // Database Connections
                QualityProjectConnectionDataTable dbConnections;
                if (DbManager != null)
                {
                    dbConnections = DbManager.QualityProjectRepository.GetConnectionsByQualityProjectId(QualityProjectRow.Id);

                    foreach (QualityProjectConnectionRow conn in dbConnections)
                    {
                        ProjectConnections.Add(new ProjectConnectionItem(this, conn));
                    }
                }
                else
                {
                    // If no Database specified, display nodes without Document parent
                    QualityProjectConnectionRow[] localConnections = QualityProjectRow.GetQualityProjectConnectionRows();

                    // The list is created lazily on the first Add, so an empty array leaves
                    // myChildren null.
                    for (int i = 0; (i <= (localConnections.Length - 1)); i = i + 1)
                    {
                        QualityProjectConnectionRow conn = localConnections[i];
                        ProjectConnections.Add(new ProjectConnectionItem(this, conn));
                    }
                }
            }
        }

        /// <summary>
        /// Loads children if none exist yet, then passes the update down to each connection.
        /// </summary>
        internal override void UpdateState()
        {
            if (myChildren == null)
                LoadChildren();
            if (myChildren != null)
            {
                foreach (ProjectConnectionItem conn in ProjectConnections)
                    conn.UpdateState();
            }
        }

        /// <summary>
        /// UpdateState runs first so the children exist before each connection rebuilds its
        /// aggregated blocks.
        /// </summary>
        public void Refresh()
        {
            UpdateState();
            if (myChildren != null)
            {
                foreach (ProjectConnectionItem conn in ProjectConnections)
                    conn.RefreshAggregatedBlocks();
            }
        }

        /// <summary>
        /// Syncs the cache in place instead of replacing it, so observers keep one collection and
        /// see only removals and additions; e.g. cache {A,B} with {B,C} now checked removes A and
        /// appends C, giving {B,C}.
        /// </summary>
        public ObservableCollection<BlockItem> SelectedBlockItems
        {
            get
            {
                List<BlockItem> sel = new List<BlockItem>();
                if (selectedBlkItems == null)
                    selectedBlkItems = new ObservableCollection<BlockItem>();

                foreach (ProjectConnectionItem projItem in ProjectConnections)
                {
                    var sub = from blkItem in projItem.Blocks
                              where blkItem.IsChecked
                              select blkItem;
                    if (sub.Count() > 0)
                        sel.AddRange(sub);
                }

                // Calculate the differences
                var gonePrjs = (from i in selectedBlkItems where !sel.Contains(i) select i).ToList();
                foreach (var i in gonePrjs)
                {
                    selectedBlkItems.Remove(i);
                }

                foreach (var bi in sel)
                {
                    if (!selectedBlkItems.Contains(bi))
                        selectedBlkItems.Add(bi);
                }

                hasSelectedBlocksChanged = false;
                return selectedBlkItems;
            }
        }

        /// <summary>
        /// Compares without changing the cache; the first call with no cache creates an empty one
        /// and returns true. E.g. cache {A} with {A,B} checked passes the first loop and the second
        /// finds B, so the result is true.
        /// </summary>
        public bool HasSelectedBlockItemsChanged
        {
            get
            {
                List<BlockItem> sel = new List<BlockItem>();
                hasSelectedBlocksChanged = false;
                if (selectedBlkItems == null)
                {
                    selectedBlkItems = new ObservableCollection<BlockItem>();
                    hasSelectedBlocksChanged = true;                
                }
                
                // build a list of currently sellected items
                if (!hasSelectedBlocksChanged)
                {
                    foreach (ProjectConnectionItem projItem in ProjectConnections)
                    {
                        var sub = from blkItem in projItem.Blocks
                                  where blkItem.IsChecked
                                  select blkItem;
                        if (sub.Count() > 0)
                            sel.AddRange(sub);
                    }

                    foreach (var bi in selectedBlkItems)
                    {
                        if (!sel.Contains(bi))
                        {
                            hasSelectedBlocksChanged = true;
                            break;
                        }
                    }

                    // If not already detected
                    if (!hasSelectedBlocksChanged)
                    {
                        foreach (var bi in sel)
                        {
                            if (!selectedBlkItems.Contains(bi))
                                hasSelectedBlocksChanged = true;
                        }
                    }
                }

                return hasSelectedBlocksChanged;
            }
        }

        /// <summary>
        /// Reads through SelectedBlockItems, which re-syncs the cache as a side effect; returns
        /// null if no selected block matches.
        /// </summary>
        public BlockItem GetSelectedBlockItemByCode(int blockRowCode)
        {
            return (from b in SelectedBlockItems where(b.BlockRowId == blockRowCode) select b).FirstOrDefault();
        }

        /// <summary>
        /// Searches every block regardless of check state and returns the first match in connection
        /// order, or null.
        /// </summary>
        public BlockItem FindBlockItemByCode(int blockRowCode)
        {
            return (from i in ProjectConnections.SelectMany(p => p.Blocks)
                    where (i.BlockRowId == blockRowCode) select i).FirstOrDefault();
        }

        /// <summary>
        /// Blocks with a null Block are skipped rather than compared.
        /// </summary>
        public BlockItem FindBlockItemByCode(string blockCode)
        {
            return (from i in ProjectConnections.SelectMany(p => p.Blocks)
                    where ((i.Block != null) && (i.Block.Code == blockCode)) select i).FirstOrDefault();
        }

        /// <summary>
        /// Returns null when no block has that row id.
        /// </summary>
        public ProjectConnectionItem FindProjectItemByBlockId(int blockRowId)
        {
            ProjectConnectionItem c = null;

            BlockItem blkItem = FindBlockItemByCode(blockRowId);
            if (blkItem != null)
            {
                c = blkItem.Parent;
            }

            return c;
        }

        internal ProjectConnectionItem FindProjectItemByProjectId(int projectId)
        {
            return (from i in ProjectConnections
                    where (i.ProjectRowId == projectId)
                    select i).FirstOrDefault();
        }

        /// <summary>
        /// Reads the synced selection, then unchecks each block; the cache itself only changes on
        /// its next read.
        /// </summary>
        internal void ClearSelection()
        {
            foreach (var blk in SelectedBlockItems)
            {
                blk.IsChecked = false;
            }
        }

        /// <summary>
        /// Uses the cached field, not the getter, so it captures the selection as of the last
        /// SelectedBlockItems read; if that property was never read, the memento's Selection is
        /// null.
        /// </summary>
        internal QualityProjectItemSelectionMemento CreateSelectionMemento()
        {
            return new QualityProjectItemSelectionMemento(selectedBlkItems);
        }

        /// <summary>
        /// A null memento is ignored; a memento with a null Selection only clears the current
        /// checks.
        /// </summary>
        internal void RestoreSelectionMememnto(QualityProjectItemSelectionMemento memento)
        {
            if (memento != null)
            {
                ClearSelection();
                if (memento.Selection != null)
                {
                    foreach (var blk in memento.Selection)
                        blk.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// OrderBy is stable, so connections with equal names keep their current order; clearing
        /// and re-adding keeps the same collection instance and sorts each child first.
        /// </summary>
        internal void Sort()
        {
            if (originalSortedProjects == null)
            {
                originalSortedProjects = ProjectConnections.ToList();
            }
            List<ProjectConnectionItem> sortedProjects = null;

            sortedProjects = ProjectConnections.OrderBy(p => p.Name).ToList();
            ProjectConnections.Clear();
            foreach (ProjectConnectionItem prj in sortedProjects)
            {
                // Sort next level children
                prj.Sort();

                ProjectConnections.Add(prj);
            }
        }

        /// <summary>
        /// Does nothing if Sort was never called; otherwise restores the first-sort order and
        /// unsorts each child.
        /// </summary>
        internal void Unsort()
        {
            if (originalSortedProjects != null)
            {
                ProjectConnections.Clear();
                foreach (ProjectConnectionItem prj in originalSortedProjects)
                {
                    // UnSort next level children
                    prj.Unsort();

                    ProjectConnections.Add(prj);
                }
            }
        }
    }
}
