// The diagram node editors' own resources: the texts that TermForm and TermUserControl read, in Resources.resx
// beside this file.
namespace Cake.DomainReuser.GraphicalArtifactContent.Properties {
    using System;
    using System.Globalization;
    using System.Resources;

    internal class Resources {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("Cake.DomainReuser.GraphicalArtifactContent.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string TERM_NAME {
            get { return ResourceManager.GetString("TERM_NAME", resourceCulture); }
        }

        internal static string ERROR_MESSAGE_VALIDATE_TERM_ENGINE {
            get { return ResourceManager.GetString("ERROR_MESSAGE_VALIDATE_TERM_ENGINE", resourceCulture); }
        }

        internal static string ERROR_MESSAGE_VALIDATE_TERM_FIELD {
            get { return ResourceManager.GetString("ERROR_MESSAGE_VALIDATE_TERM_FIELD", resourceCulture); }
        }

        internal static string ERROR_MESSAGE_VALIDATE_TERM {
            get { return ResourceManager.GetString("ERROR_MESSAGE_VALIDATE_TERM", resourceCulture); }
        }

        internal static string ERROR_MESSAGE_VALIDATE_TERM_TAG {
            get { return ResourceManager.GetString("ERROR_MESSAGE_VALIDATE_TERM_TAG", resourceCulture); }
        }
    }
}
