/*
 * Satisfies the requirements-tool Init overloads required of this window, while refusing every one
 * of them. Each overload throws NotSupportedException before reading any argument, so no call
 * changes the window's state and null or invalid arguments make no difference. The overloads
 * differ only in how much connection detail they take, from none up to credentials plus server,
 * domain and validation system.
 */
using System;
using System.Windows.Media.Imaging;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// The requirements tools' Init overloads of IRmsConnectionDialog: a knowledge source is set up by
    /// InitForOslcKm instead.
    /// </summary>
    public partial class OslcKmConnectionWindow : IOslcKmConnectionDialog
    {
        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds the connection's name, description and connection string, and the project's code
        /// and name.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds a user name and password to the previous overload's arguments.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds a validation system, server and domain to the previous overload's arguments.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, int validationSystem, string server, string domain, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            throw new NotSupportedException();
        }
    }
}
