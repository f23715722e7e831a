namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ValidationRuleWindowResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ValidationRuleWindowResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration.ValidationRuleWindowResources", typeof(ValidationRuleWindowResources).Assembly);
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

        public static string ComputerItem
        {
            get
            {
                return ResourceManager.GetString("ComputerItem", resourceCulture);
            }
        }

        public static string groupBox_Header
        {
            get
            {
                return ResourceManager.GetString("groupBox_Header", resourceCulture);
            }
        }

        public static string GroupItem
        {
            get
            {
                return ResourceManager.GetString("GroupItem", resourceCulture);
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

        public static string label3_Content
        {
            get
            {
                return ResourceManager.GetString("label3_Content", resourceCulture);
            }
        }

        public static string NoItemSelectedMessage
        {
            get
            {
                return ResourceManager.GetString("NoItemSelectedMessage", resourceCulture);
            }
        }

        public static string Search_Button
        {
            get
            {
                return ResourceManager.GetString("Search_Button", resourceCulture);
            }
        }

        public static string UnableShowADSearchMessage
        {
            get
            {
                return ResourceManager.GetString("UnableShowADSearchMessage", resourceCulture);
            }
        }

        public static string UserItem
        {
            get
            {
                return ResourceManager.GetString("UserItem", resourceCulture);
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
