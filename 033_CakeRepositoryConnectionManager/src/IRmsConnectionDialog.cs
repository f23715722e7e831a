/*
 * Declares the contract for a modal dialog that sets up a connection to a requirement management
 * system, plus an enum of three location kinds. A caller first calls one of the Init overloads to
 * supply a validation callback, the system type, an optional connection id and any prefilled
 * values. It then calls ShowDialog and reads the chosen name, description, server, project and
 * connection string back through the getters.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    public interface IRmsConnectionDialog
    {
        string ConnectionName { get; }
        string ConnectionDescription { get; }

        RequirementManagementSystem RMSType { get; }

        string GetSelectedServerName { get; }

        string GetSelectedProjectName { get; }

        string GetSelectedProjectInternalCode { get; }

        string GetSelectedConnectionString { get; }

        /// <summary>
        /// Each overload returns a bool; the validation callback takes a string and a nullable int
        /// and answers true or false.
        /// </summary>
        bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false);

        /// <summary>
        /// Adds prefilled name, description, connection string and project values to the shorter
        /// overload.
        /// </summary>
        bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false);

        /// <summary>
        /// Further adds user name and password.
        /// </summary>
        bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false);

        /// <summary>
        /// Further adds a validation system number, server and domain.
        /// </summary>
        bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, int validationSystem, string server, string domain, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false);

        /// <summary>
        /// Takes a WPF Window as owner but returns a Windows Forms DialogResult.
        /// </summary>
        System.Windows.Forms.DialogResult ShowDialog(Window owner);

        /// <summary>
        /// Write-only, so callers can set the selector's visibility but cannot read it back.
        /// </summary>
        bool IsQualityDBSelectorVisible { set; }
    }

    public enum OslcKmLocation
    {
        Remote,
        Local,
        DataBase
    }
}
