using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Artifact
    {
        /// <summary>
        /// Clears the parts of the artifact asked for: its content (the model) and its metaproperties. The
        /// engine keeps no Xpd or outline apart from the content, so those flags have nothing more to clear.
        /// </summary>
        public void DeleteContents(bool Xpd, bool Content, bool Outline, bool MetaProperties)
        {
            if (Content)
            {
                this.Snapshot = null;
            }
            if (MetaProperties)
            {
                this.MetaProperties.Clear();
            }
            if (State != CAKEElementState.NEW)
            {
                State = CAKEElementState.Modified;
            }
        }
    }
}
