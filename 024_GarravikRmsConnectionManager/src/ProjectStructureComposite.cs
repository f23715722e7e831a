/*
 * Base view-model node for the project tree. It holds an id and a display name, and raises
 * property-change notifications for the selection, check and expansion flags so that a bound view
 * updates. Focusable starts as true, and only subclasses can change it. Each subclass supplies
 * UpdateState to resynchronise its database data.
 */
using Privara.Windows.MVVM.ViewModels;

namespace Garravik.RmsConnectionManager
{
    public abstract class ProjectStructureComposite : ViewModelBase
    {
        private string _Id;
        private string _Name;
        private bool myIsSelected;
        /// <summary>
        /// The property names are kept in fields set by the constructor and passed to
        /// OnPropertyChanged. They must match the public property names, or bindings will not see
        /// the change.
        /// </summary>
        private string IsSelectedPropertyName;
        private bool myIsChecked;
        private string IsCheckedPropertyName;
        private bool myIsExpanded;
        private string IsExpandedPropertyName;
        protected bool myFocusable;

        protected ProjectStructureComposite()
        {
            IsSelectedPropertyName = "IsSelected";
            IsCheckedPropertyName = "IsChecked";
            IsExpandedPropertyName = "IsExpanded";
            myFocusable = true;
        }

        /// <summary>
        /// Id and Name raise no change notification, so changing them later does not update a bound
        /// view.
        /// </summary>
        public string Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return myIsSelected;
            }
            set
            {
                myIsSelected = value;
                OnPropertyChanged(IsSelectedPropertyName);
            }
        }

        public bool IsChecked
        {
            get
            {
                return myIsChecked;
            }
            // Raises the notification on every set, even when the value does not change.
            set
            {
                myIsChecked = value;
                OnPropertyChanged(IsCheckedPropertyName);
            }
        }

        public bool IsExpanded
        {
            get
            {
                return myIsExpanded;
            }
            set
            {
                myIsExpanded = value;
                OnPropertyChanged(IsExpandedPropertyName);
            }
        }

        public bool Focusable
        {
            get
            {
                return myFocusable;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        internal abstract void UpdateState();
    }
}
