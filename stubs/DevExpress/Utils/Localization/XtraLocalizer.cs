// Stand-in for DevExpress.Utils.Localization.XtraLocalizer<T>: the texts a control shows for its string ids; Active
// is the localizer in use (a program sets its own to give the texts its words).
namespace DevExpress.Utils.Localization
{
    public class XtraLocalizer<T> where T : struct
    {
        private static XtraLocalizer<T> active = new XtraLocalizer<T>();

        public static XtraLocalizer<T> Active
        {
            get { return active; }
            set { active = value ?? new XtraLocalizer<T>(); }
        }

        /// <summary>
        /// The text for the id; the id's own name unless a localizer gives another.
        /// </summary>
        public virtual string GetLocalizedString(T id)
        {
            return id.ToString();
        }
    }
}
