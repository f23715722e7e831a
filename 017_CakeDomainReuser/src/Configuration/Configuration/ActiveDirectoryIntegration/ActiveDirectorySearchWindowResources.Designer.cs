namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ActiveDirectorySearchWindowResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ActiveDirectorySearchWindowResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration.ActiveDirectorySearchWindowResources", typeof(ActiveDirectorySearchWindowResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string cancelButton_Content
        {
            get
            {
                return ResourceManager.GetString("cancelButton_Content", resourceCulture);
            }
        }

        public static string groupBox_Header
        {
            get
            {
                return ResourceManager.GetString("groupBox_Header", resourceCulture);
            }
        }

        public static string label1_Content
        {
            get
            {
                return ResourceManager.GetString("label1_Content", resourceCulture);
            }
        }

        public static string label2_Content
        {
            get
            {
                return ResourceManager.GetString("label2_Content", resourceCulture);
            }
        }

        public static string NoItemSelectedMessage
        {
            get
            {
                return ResourceManager.GetString("NoItemSelectedMessage", resourceCulture);
            }
        }

        public static string okButton_Content
        {
            get
            {
                return ResourceManager.GetString("okButton_Content", resourceCulture);
            }
        }

        public static string RefineQueryMessage
        {
            get
            {
                return ResourceManager.GetString("RefineQueryMessage", resourceCulture);
            }
        }

        public static string UnableToLoadMessage
        {
            get
            {
                return ResourceManager.GetString("UnableToLoadMessage", resourceCulture);
            }
        }

        public static string Window_Title
        {
            get
            {
                return ResourceManager.GetString("Window_Title", resourceCulture);
            }
        }
    }
}
