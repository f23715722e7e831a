using System.Collections.Generic;
using System.ComponentModel;

namespace Cake.Engine
{
    /// <summary>
    /// An element placed in a hierarchy under another element of its kind, its super type (an artifact type under
    /// its generic type): the element is a root when it has none.
    /// </summary>
    public abstract partial class CAKEElementWithSuperType : CAKEElement, INotifyPropertyChanged
    {
        private CAKEElementWithSuperType superType;

        private readonly List<CAKEElementWithSuperType> subTypes = new List<CAKEElementWithSuperType>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected CAKEElementWithSuperType(CAKEEngine Engine, int InternalCode)
            : base(Engine, InternalCode)
        {
        }

        /// <summary>
        /// The name the lists show and sort by.
        /// </summary>
        public abstract string NameFormat { get; }

        /// <summary>
        /// The element's code in the knowledge manager (its KM code).
        /// </summary>
        public int JC { get; set; }

        public string Comments { get; set; }

        /// <summary>
        /// Whether the element comes with the engine (its name stays).
        /// </summary>
        public bool IsNative { get; set; }

        /// <summary>
        /// The element's super type: the element itself when it is a root. Setting it moves the element under the
        /// new super type (itself or null: a root).
        /// </summary>
        public CAKEElementWithSuperType GenericType_Simple
        {
            get { return superType ?? this; }
            set
            {
                CAKEElementWithSuperType newSuperType = value == this ? null : value;
                if (superType != null)
                {
                    superType.subTypes.Remove(this);
                }
                superType = newSuperType;
                if (superType != null && !superType.subTypes.Contains(this))
                {
                    superType.subTypes.Add(this);
                }
            }
        }

        /// <summary>
        /// Whether the element has a super type.
        /// </summary>
        public bool IsChild
        {
            get { return superType != null; }
        }

        /// <summary>
        /// The elements under this one by code: its direct sub types, or all below it when recursive.
        /// </summary>
        public CakeIntegerDictionary<CAKEElementWithSuperType> SubTypes(bool recursive)
        {
            CakeIntegerDictionary<CAKEElementWithSuperType> result = new CakeIntegerDictionary<CAKEElementWithSuperType>();
            AddSubTypes(result, recursive);
            return result;
        }

        private void AddSubTypes(CakeIntegerDictionary<CAKEElementWithSuperType> result, bool recursive)
        {
            foreach (CAKEElementWithSuperType subType in subTypes)
            {
                if (!result.ContainsKey(subType.InternalCode))
                {
                    result.Add(subType.InternalCode, subType);
                    if (recursive)
                    {
                        subType.AddSubTypes(result, true);
                    }
                }
            }
        }

        /// <summary>
        /// Tells the trees bound to the element that its sub types changed (one added, moved or removed).
        /// </summary>
        public void NotifyObservableCollection()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SubTypes)));
        }
    }
}
