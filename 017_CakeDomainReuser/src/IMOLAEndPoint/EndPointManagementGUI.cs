using System.Windows;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.ImolaServiceXMLConfiguration;

namespace Cake.DomainReuser.IMOLAEndPoint
{
    /// <summary>
    /// The IMOLA central node's end point (the main window's repository tab): the project's folder and its commits
    /// and updates folders, edited on the configuration read at start and saved back to its file next to the
    /// executable.
    /// </summary>
    public class EndPointManagementGUI : ImolaServiceConfiguratorUserControl
    {
        public void Init(ImolaServiceConfigurator serviceConfigurator, DataStore dataStore, Window owner)
        {
            InitFields(serviceConfigurator,
                "Project folder", "ProjectFolder",
                "Commits folder", "CommitsFolder",
                "Updates folder", "UpdatesFolder");
        }
    }
}
