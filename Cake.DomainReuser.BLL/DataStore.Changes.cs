using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// Whether the engine holds changes not saved yet to its repository (see ChangesInEngine()), with the kinds of
        /// elements changed and their names as text.
        /// </summary>
        public bool ChangesInEngine(ref List<EntityName> changedEntities, ref List<string> changes)
        {
            HashSet<string> modifiedFacets = new HashSet<string>();
            bool changed = Connections != null && Engine.HasEngineChangedSinceLastReset(ref modifiedFacets);
            changes = changed ? modifiedFacets.ToList() : new List<string>();
            EntityName entity;
            changedEntities = changes.Where(facet => Enum.TryParse(facet, out entity)).Select(facet => (EntityName)Enum.Parse(typeof(EntityName), facet)).ToList();
            return changed;
        }
    }
}
