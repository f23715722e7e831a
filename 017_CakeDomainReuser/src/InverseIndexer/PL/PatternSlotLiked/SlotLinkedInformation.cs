/*
 * Describes one link between two pattern slots, or between a literal input and a slot, and works
 * out its display and addressing strings when it is created. Each constructor takes the patterns,
 * slots and index paths and builds several strings from them: the Name returned by ToString, a
 * pattern link of the form InternalCode,$, a slot link from each path, and each side's database
 * name from the pattern's engine. Only Link can change afterwards; every other member is fixed at
 * construction.
 */
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation;
using Cake.Engine;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked
{
    public class SlotLinkedInformation : INotifyPropertyChanged
    {
        public SlotLinkedInformation(Pattern Pattern1, Pattern Pattern2, Pattern_SLOT InputSlot1, Pattern_SLOT InputSlot2, List<int> path1, List<int> path2)
        {
            this._Pattern1 = Pattern1;
            this._Pattern2 = Pattern2;
            this._Slot1 = InputSlot1;
            this._Slot2 = InputSlot2;
            this._Path1 = path1;
            this._Path2 = path2;
            this._Link = null;

            // All four endpoints must be present; if any one is null, every derived string stays
            // null, and ToString then returns null too, though the paths are still kept.
            if (this._Pattern1 != null && this._Pattern2 != null &&
                this._Slot1 != null && this._Slot2 != null)
            {
                // Patterns appear through their own ToString and slots through GetFormattedString,
                // giving a result such as "P1,s1 <--> P2,s2".
                this._Name = string.Format("{0},{1} <--> {2},{3}", this._Pattern1, this._Slot1.GetFormattedString(), this._Pattern2, this._Slot2.GetFormattedString());
                // The internal code is followed by a comma and a dollar sign, so a code of 12
                // gives "12,$".
                this._PatternLink1 = string.Format("{0}{1}{2}", this._Pattern1.InternalCode, ',', '$');
                this._PatternLink2 = string.Format("{0}{1}{2}", this._Pattern2.InternalCode, ',', '$');
                this._SlotLink1 = this.GetSlotLink(this._Path1);
                this._SlotLink2 = this.GetSlotLink(this._Path2);
                this._SourcePathBD = this.Pattern1.Engine.GetSimpleDbName();
                this._TargetPathBD = this.Pattern2.Engine.GetSimpleDbName();
            }
            else
            {
                this._Name = null;
                this._PatternLink1 = null;
                this._PatternLink2 = null;
                this._SlotLink1 = null;
                this._SlotLink2 = null;
            }
        }

        /// <summary>
        /// Links a literal input string to a slot in a single target pattern. Pattern1, Slot1,
        /// Path1, PatternLink1, SlotLink1 and the source database name all remain null.
        /// </summary>
        public SlotLinkedInformation(Pattern Pattern2, string InputForSlot, Pattern_SLOT InputSlot2, List<int> path2)
        {
            this._Pattern2 = Pattern2;
            this._InputForSlot = InputForSlot;
            this._Slot2 = InputSlot2;
            this._Path2 = path2;
            this._Link = null;

            if (this._Pattern2 != null && this._Slot2 != null)
            {
                // The input string takes the place of the source pattern and slot in the name, for
                // example "abc <--> P2,s2".
                this._Name = string.Format("{0} <--> {1},{2}", _InputForSlot, this._Pattern2, this._Slot2.GetFormattedString());
                this._PatternLink2 = string.Format("{0}{1}{2}", this._Pattern2.InternalCode, ',', '$');
                this._SlotLink2 = this.GetSlotLink(this._Path2);
                this._TargetPathBD = this.Pattern2.Engine.GetSimpleDbName();
            }
            else
            {
                this._Name = null;
                this._PatternLink1 = null;
                this._PatternLink2 = null;
                this._SlotLink1 = null;
                this._SlotLink2 = null;
            }
        }

        private Pattern _Pattern1;

        public Pattern Pattern1
        {
            get { return _Pattern1; }
        }

        private Pattern _Pattern2;

        public Pattern Pattern2
        {
            get { return _Pattern2; }
        }

        private Pattern_SLOT _Slot1;

        public Pattern_SLOT Slot1
        {
            get { return _Slot1; }
        }

        private Pattern_SLOT _Slot2;

        public Pattern_SLOT Slot2
        {
            get { return _Slot2; }
        }

        private string _InputForSlot;

        public string InputForSlot
        {
            get { return _InputForSlot; }
        }

        private string _Name;

        public string Name
        {
            get { return _Name; }
        }

        private string _PatternLink1;

        public string PatternLink1
        {
            get { return _PatternLink1; }
        }

        private string _PatternLink2;

        public string PatternLink2
        {
            get { return _PatternLink2; }
        }

        private string _SlotLink1;

        public string SlotLink1
        {
            get { return _SlotLink1; }
        }

        private string _SlotLink2;

        public string SlotLink2
        {
            get { return _SlotLink2; }
        }

        private List<int> _Path1;

        public List<int> Path1
        {
            get { return _Path1; }
        }

        private List<int> _Path2;

        public List<int> Path2
        {
            get { return _Path2; }
        }

        /// <summary>
        /// These hold the database names of the source and target patterns' engines. They have no
        /// getters, and each stays null when its endpoint was not supplied.
        /// </summary>
        private string _SourcePathBD;

        private string _TargetPathBD;


        /// <summary>
        /// Starts null in both constructors and is the only member with a setter; assigning it does
        /// not raise PropertyChanged by itself.
        /// </summary>
        private Link _Link;

        public Link Link
        {
            get { return _Link; }
            set { _Link = value; }
        }

        public override string ToString()
        {
            return this._Name;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name. WPF bindings read the default null as a
        /// change to every property.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Joins the indices into a path that begins with a slash, so [2,0,5] gives "/2/0/5"; a
        /// null or empty list gives an empty string.
        /// </summary>
        string GetSlotLink(List<int> path)
        {
            string slotLink = string.Empty;
            if (path != null && path.Count > 0)
            {
                foreach (int item in path)
                {
                    // An empty slotLink marks the first index, which gets a single leading slash,
                    // so the result never starts with two slashes.
                    if (string.IsNullOrEmpty(slotLink))
                    {
                        slotLink = "/" + item.ToString();
                    }
                    else
                    {
                        slotLink = slotLink + "/" + item.ToString();
                    }
                }
            }

            return slotLink;
        }
        #endregion INotifyPropertyChanged Members
    }
}
