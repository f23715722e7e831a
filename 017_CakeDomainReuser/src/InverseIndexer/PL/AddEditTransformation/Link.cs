/*
 * Holds one link between a source and a target Pattern, with a set of SlotLinkedInformation
 * entries, a list of Meta lists and a Save flag. The four-argument constructor swaps null
 * collections for empty ones, so later code can add items without first checking for null. The
 * properties read and write the fields directly and do no such swap, so a null assigned through a
 * setter stays null.
 */
using System.Collections.Generic;
using Cake.Engine;
using Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked;

namespace Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation
{
    public class Link
    {
        private Pattern _SourcePattern;
        private Pattern _TargetPattern;
        private HashSet<SlotLinkedInformation> _LinksPatternSlot;
        private List<List<Meta>> _Metas;

        /// <summary>
        /// Left at its default of false by both constructors; only the Save property reads or
        /// writes it.
        /// </summary>
        private bool _Save;

        /// <summary>
        /// Non-null links and metas are stored by reference, so later changes the caller makes to
        /// that set or list show up here too. Null Source or Target are kept as null.
        /// </summary>
        public Link(Pattern Source,Pattern Target,HashSet<SlotLinkedInformation> links, List<List<Meta>> metas)
        {            
            _SourcePattern = Source;
            _TargetPattern = Target;

            if (links != null)
            {
                _LinksPatternSlot = links;
            }
            else
            {
                _LinksPatternSlot = new HashSet<SlotLinkedInformation>();
            }
            if (metas != null)
            {
                _Metas = metas;
            }
            else
            {
                _Metas = new List<List<Meta>>();
            }

        }

        /// <summary>
        /// Leaves both patterns null and Save false, and starts with empty collections, the same as
        /// calling the other constructor with null for every argument.
        /// </summary>
        public Link()
        {
            _SourcePattern = null;
            _TargetPattern = null;
            _LinksPatternSlot = new HashSet<SlotLinkedInformation>();
            _Metas = new List<List<Meta>>();
        }


        public Pattern SourcePattern
        {
            get
            {
                return _SourcePattern; 
            }
            set
            {
                _SourcePattern = value;
            }
        }

        public Pattern TargetPattern
        {
            get
            {
                return _TargetPattern; 
            }
            set
            {
                _TargetPattern = value;
            }
        }

        public HashSet<SlotLinkedInformation> LinksPatternSlot
        {
            get
            {
                return _LinksPatternSlot; 
            }
            set
            {
                _LinksPatternSlot = value;
            }
        }

        public List<List<Meta>> Metas
        {
            get
            {
                return _Metas;
            }
            set
            {
                _Metas = value;
            }
        }
        

        public bool Save
        {
            get
            {
                return _Save;
            }
            set
            {
                _Save = value;
            }
        }
    }
}
