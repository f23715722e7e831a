/*
 * Builds a tree of slot nodes for the slot pickers. The public constructor makes a root, and the
 * private one adds the slots of a slot's sub-pattern as children, tracking each node's parent and
 * depth. A walk up the parent chain stops a sub-pattern from being expanded inside itself, so a
 * recursive pattern ends in a leaf instead of looping forever. The bindable flags raise
 * PropertyChanged through Set only when their value actually changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A node of the slot pickers' tree: a slot setup and, when the slot is a sub-pattern, the sub-pattern's slots
    /// below it. A sub-pattern met again further up its own branch is not opened again.
    /// </summary>
    public class PatternSlotComposite : INotifyPropertyChanged
    {
        private bool isExpanded;
        private bool isChecked;
        /// <summary>
        /// The position, order and depth indicators start collapsed until a caller makes them
        /// visible.
        /// </summary>
        private Visibility position_Visibility = Visibility.Collapsed;
        private Visibility order_Visibility = Visibility.Collapsed;
        private Visibility subPatternDepth_Visibility = Visibility.Collapsed;

        public PatternSlotComposite(SlotRestrictionSetup patternSlot, SlotRestrictionSetup_MetapropertyInfo metaproperty)
            : this(patternSlot, metaproperty, null)
        {
        }

        private PatternSlotComposite(SlotRestrictionSetup patternSlot, SlotRestrictionSetup_MetapropertyInfo metaproperty, PatternSlotComposite parent)
        {
            PatternSlot = patternSlot;
            Parent = parent;
            // The root is at depth 0, its sub-pattern's slots at 1, and so on.
            SubPatternDepth = parent == null ? 0 : parent.SubPatternDepth + 1;
            Children = new List<PatternSlotComposite>();
            // Only ancestors are checked, so two sibling slots with the same sub-pattern are both
            // expanded. For example, a root slot with sub-pattern A gets A's slots as children; if
            // one of them refers to A again, it finds A on its parent and stays a leaf.
            if (patternSlot?.SubPattern != null && !IsOpenAbove(patternSlot.SubPattern))
            {
                foreach (SlotRestrictionSetup inner in SlotRestrictionSetup.FromPattern(patternSlot.SubPattern))
                {
                    // Every descendant receives the same metaproperty, and this node becomes each
                    // child's parent.
                    Children.Add(new PatternSlotComposite(inner, metaproperty, this));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public SlotRestrictionSetup PatternSlot { get; private set; }

        public PatternSlotComposite Parent { get; private set; }

        public List<PatternSlotComposite> Children { get; private set; }

        public SlotRestrictionType Type
        {
            // A node without a slot reports Text.
            get { return PatternSlot != null ? PatternSlot.GetSlotRestrictionType() : SlotRestrictionType.Text; }
        }

        /// <summary>
        /// The slot's position in its pattern.
        /// </summary>
        public int Position
        {
            // Returns 0 when the setup has no original pattern slot.
            get { return PatternSlot?.OriginalPatternSlot?.Position ?? 0; }
        }

        /// <summary>
        /// The slot's order (weight) in its pattern.
        /// </summary>
        public int Order
        {
            // Also returns 0 when there is no original pattern slot.
            get { return PatternSlot?.OriginalPatternSlot?.Weight ?? 0; }
        }

        /// <summary>
        /// How many sub-patterns down the slot is (0 for the pattern's own slots).
        /// </summary>
        public int SubPatternDepth { get; private set; }

        public bool IsExpanded
        {
            get { return isExpanded; }
            // The name passed to Set must match the property's name, or bindings to that property
            // will not refresh.
            set { Set(ref isExpanded, value, "IsExpanded"); }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { Set(ref isChecked, value, "IsChecked"); }
        }

        public Visibility Position_Visibility
        {
            get { return position_Visibility; }
            set { Set(ref position_Visibility, value, "Position_Visibility"); }
        }

        public Visibility Order_Visibility
        {
            get { return order_Visibility; }
            set { Set(ref order_Visibility, value, "Order_Visibility"); }
        }

        public Visibility SubPatternDepth_Visibility
        {
            get { return subPatternDepth_Visibility; }
            set { Set(ref subPatternDepth_Visibility, value, "SubPatternDepth_Visibility"); }
        }

        public override string ToString()
        {
            // A node without a slot shows as an empty string.
            return PatternSlot != null ? PatternSlot.GenericContainerAsText() : string.Empty;
        }

        private bool IsOpenAbove(Pattern subPattern)
        {
            for (PatternSlotComposite node = Parent; node != null; node = node.Parent)
            {
                // Sub-patterns are compared with ==.
                if (node.PatternSlot?.SubPattern == subPattern)
                {
                    return true;
                }
            }
            return false;
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            // Uses the type's default equality, so setting an unchanged value, including an equal
            // Visibility, raises no event.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
