/*
 * Represents one connected project under a quality project and builds its block list the first
 * time that list is read. LoadChildren creates a node for each live project block, restores its
 * check state from the saved module row matched by block code, and filters the nodes by the
 * parent's visibility flags. When the project row can be found, it then appends a separator and
 * the project's aggregated blocks, sorted by name. RefreshAggregatedBlocks rebuilds only that
 * trailing section and keeps check marks by Id. Sort and Unsort reorder the list in place. Parent
 * must not be null for loading, because its DbManager and flags are read without a guard.
 */
using Microsoft.VisualBasic.CompilerServices;
using Quarinor.Dal;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Quarinor.Face;
using Quarinor.Face.Enums;
using System;

namespace Garravik.RmsConnectionManager
{
    public class ProjectConnectionItem : ProjectStructureComposite
    {
        private QualityProjectDataSet.QualityProjectConnectionRow _ConnectionRow;
        private QualityProjectItem _Parent;
        private IrqaProject.IrqaProjectRow _ProjectRow;
        private IProject _Project;
        protected ObservableCollection<BlockItem> myChildren;
        /// <summary>
        /// Captured once, on the first Sort, and never refreshed. Unsort restores exactly this
        /// list, so the order and members present at that first Sort come back.
        /// </summary>
        private List<BlockItem> originalSortedBlocks = null;

        /// <summary>
        /// Adds a connection row for the live project to a new table of its own. The row is filled
        /// from the project's name and code and from its database type, server and connection
        /// source.
        /// </summary>
        internal ProjectConnectionItem(QualityProjectItem parent, IProject connectedProject)
        {
            _Parent = parent;
            _Project = connectedProject;
            Id = connectedProject.Code;
            Name = connectedProject.Name;
            QualityProjectDataSet.QualityProjectConnectionDataTable table = new QualityProjectDataSet.QualityProjectConnectionDataTable();
            _ConnectionRow = table.AddQualityProjectConnectionRow(parent.QualityProjectRow, 0, Name, Name, (int)Project.Database.Type.GetRms(), Project.Database.Server, Name, Id, Project.Database.RmsConnectionSource, false, true, 1, 0, null, null);
        }

        /// <summary>
        /// Restores a saved connection. The live project stays null until SetProjectInternal
        /// supplies it, so a load before that adds no live blocks.
        /// </summary>
        internal ProjectConnectionItem(QualityProjectItem parent, QualityProjectDataSet.QualityProjectConnectionRow connection)
        {
            _Parent = parent;
            _Project = null;
            Id = connection.ProjectInternalCode;
            Name = connection.ProjectName;
            _ConnectionRow = connection;
        }

        public QualityProjectDataSet.QualityProjectConnectionRow ConnectionRow
        {
            get
            {
                return _ConnectionRow;
            }
        }

        public int? DatabaseRowId
        {
            get
            {
                if (ProjectRow == null)
                    return null;
                return (int?)ProjectRow.IrqaDataBase;
            }
        }

        /// <summary>
        /// Reading Blocks here would start a load. The HasChildrenLoaded check keeps this a plain
        /// query that returns false before the first load.
        /// </summary>
        public bool HasAnyBlockChecked
        {
            get
            {
                if (HasChildrenLoaded)
                {
                    return Blocks.Where(b => b.IsChecked).Any();
                }
                return false;
            }
        }

        public bool HasChildrenLoaded
        {
            get
            {
                return myChildren != null;
            }
        }

        public QualityProjectItem Parent
        {
            get
            {
                return _Parent;
            }
        }

        public IrqaProject.IrqaProjectRow ProjectRow
        {
            get
            {
                return _ProjectRow;
            }
            set
            {
                _ProjectRow = value;
            }
        }

        public int? ProjectRowId
        {
            get
            {
                if (ProjectRow == null)
                    return null;
                return (int?)ProjectRow.id;
            }
        }

        public IProject Project
        {
            get { return _Project; }
        }

        internal void SetProjectInternal(IProject prj)
        {
            _Project = prj;
        }

        /// <summary>
        /// Loads on first read. The collection is assigned before LoadChildren runs because
        /// LoadChildren adds items through this same property and would otherwise re-enter the
        /// load.
        /// </summary>
        public ObservableCollection<BlockItem> Blocks
        {
            get
            {
                if (myChildren == null)
                {
                    myChildren = new ObservableCollection<BlockItem>();
                    LoadChildren();
                }
                return myChildren;
            }
        }

        protected void LoadChildren()
        {
            QualityProjectDataSet.QualityProjectModuleDataTable modules = null;
            // Saved modules are read only when both a connection row and a database manager exist.
            // Otherwise no check state is restored.
            if (ConnectionRow != null && Parent.DbManager != null)
                modules = Parent.DbManager.QualityProjectRepository.GetModulesByConnectionId(ConnectionRow.Id);

            if (Project != null)
            {
                foreach (IBlock block in Project.Blocks)
                {
                    BlockItem newblock = new SimpleBlockItem(this, block);

                    if (modules != null)
                    {
                        // Matches the saved module by block code using a case-sensitive
                        // comparison, which is what the false argument selects. If several modules
                        // share a code, the first one wins.
                        var savedModule = modules.Where(m => Operators.CompareString(m.BlockInternalCode, block.Code, false) == 0).Select(m => m).FirstOrDefault();
                        if (savedModule != null)
                        {
                            newblock.ModuleRow = savedModule;
                            newblock.IsChecked = savedModule.IsEnabled;
                        }
                    }

                    // Every block is shown when ShowAllBlocks is set or the parent is not
                    // user-defined. For a user-defined parent, only blocks restored as checked are
                    // added. For example, with ShowAllBlocks false, IsUserDefined true and no
                    // saved module, IsChecked is false, so the block is skipped.
                    if (Parent.ShowAllBlocks || !Parent.IsUserDefined || (Parent.IsUserDefined && newblock.IsChecked))
                        Blocks.Add(newblock);
                }
            }

            //Agregation Blocks of Project

            if (Parent.DbManager != null)
            {
                // Looks up the project row once. When the saved connection row has no project id,
                // it writes the found id back to the database.
                if (ProjectRow == null && Project != null)
                {
                    int? relatedProjectId = Parent.DbManager.ProjectRepository.GetIdByProject(Project);
                    if (relatedProjectId != null)
                    {
                        ProjectRow = Parent.DbManager.ProjectRepository.GetProjectByID((int)relatedProjectId);
                        if (ConnectionRow != null && ConnectionRow.IsProjectIdNull())
                            Parent.DbManager.QualityProjectRepository.UpdateConnectionProjectId(relatedProjectId, ConnectionRow.Id);
                    }
                }
                if (ProjectRow != null)
                {
                    IrqaBlock.IrqaBlockDataTable aggregationBlocks = null;
                    aggregationBlocks = Parent.DbManager.BlockRepository.GetAllAggregationBlocksByProjectId(ProjectRow.id);

                    // The separator is added only when at least one aggregated block exists. It
                    // always comes after the live blocks.
                    if (aggregationBlocks != null && aggregationBlocks.Count > 0)
                    {
                        Blocks.Add(new BlockSeparatorItem(this));
                        foreach (IrqaBlock.IrqaBlockRow agBlock in aggregationBlocks.OrderBy(b => b.Name))
                        {
                            //aggregated blocks should always be visible
                            Blocks.Add(new AggregatedBlockItem(this, agBlock));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the project-row lookup from LoadChildren but does not write the project id back.
        /// Separator and aggregated items are removed and rebuilt from the database, and check
        /// state carries over by Id. An empty result only removes them, while a null table or a
        /// missing project row leaves the list unchanged.
        /// </summary>
        public void RefreshAggregatedBlocks()
        {
            if (Parent.DbManager != null)
            {
                if (ProjectRow == null && Project != null)
                {
                    int? relatedProjectId = Parent.DbManager.ProjectRepository.GetIdByProject(Project);
                    if (relatedProjectId != null)
                    {
                        ProjectRow = Parent.DbManager.ProjectRepository.GetProjectByID((int)relatedProjectId);
                    }
                }
                if (ProjectRow != null)
                {
                    IrqaBlock.IrqaBlockDataTable aggregationBlocks = null;
                    aggregationBlocks = Parent.DbManager.BlockRepository.GetAllAggregationBlocksByProjectId(ProjectRow.id);
                    if (aggregationBlocks != null)
                    {
                        if (aggregationBlocks.Count > 0)
                        {
                            // Items are collected first and removed afterwards, because an
                            // ObservableCollection cannot be changed while it is being enumerated.
                            var oldItems = new List<BlockItem>();
                            var checkedItemsIds = new List<string>();
                            foreach(var blockItem in Blocks)
                            {
                                if(blockItem is BlockSeparatorItem || blockItem is AggregatedBlockItem)
                                {
                                    oldItems.Add(blockItem);
                                    if(blockItem.IsChecked)
                                    {
                                        checkedItemsIds.Add(blockItem.Id);
                                    }
                                }
                            }
                            foreach(var oldBlockItem in oldItems)
                            {
                                Blocks.Remove(oldBlockItem);
                            }
                            Blocks.Add(new BlockSeparatorItem(this));
                            foreach (IrqaBlock.IrqaBlockRow agBlock in aggregationBlocks.OrderBy(b => b.Name))
                            {
                                //aggregated blocks should always be visible
                                var blockItem = new AggregatedBlockItem(this, agBlock);
                                // A rebuilt item is checked when an old separator or aggregated
                                // item with the same Id was checked.
                                if(checkedItemsIds.Contains(blockItem.Id))
                                {
                                    blockItem.IsChecked = true;
                                }
                                Blocks.Add(blockItem);
                            }
                        }
                        else
                        {
                            var oldItems = new List<BlockItem>();
                            foreach (var blockItem in Blocks)
                            {
                                if (blockItem is BlockSeparatorItem || blockItem is AggregatedBlockItem)
                                {
                                    oldItems.Add(blockItem);
                                }
                            }
                            foreach (var oldBlockItem in oldItems)
                            {
                                Blocks.Remove(oldBlockItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reading Blocks forces the child list to load before each block refreshes its database
        /// row.
        /// </summary>
        internal override void UpdateState()
        {
            foreach (BlockItem b in Blocks)
                b.UpdateState();
        }

        /// <summary>
        /// Sorts by Name by clearing and re-adding the items, so the same ObservableCollection
        /// instance, and any view bound to it, sees the new order.
        /// </summary>
        internal void Sort()
        {
            if (originalSortedBlocks == null)
            {
                originalSortedBlocks = Blocks.ToList();
            }
            List<BlockItem> sortedBlocks = null;
            sortedBlocks = Blocks.OrderBy(b => b.Name).ToList();
            Blocks.Clear();
            foreach (var item in sortedBlocks)
            {
                Blocks.Add(item);
            }
        }

        /// <summary>
        /// Does nothing if Sort has never been called.
        /// </summary>
        internal void Unsort()
        {
            if (originalSortedBlocks != null)
            {
                Blocks.Clear();
                foreach (var item in originalSortedBlocks)
                {
                    Blocks.Add(item);
                }
            }
        }
    }
}
