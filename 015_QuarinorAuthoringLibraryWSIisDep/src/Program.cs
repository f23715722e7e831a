/*
 * A command-line tool that removes an IIS site and the application pool of the same name, and can
 * then create them again, using Microsoft.Web.Administration. Main first has ParseCommandLine fill
 * the shared _commandParams dictionary. ValidateParameters then turns that dictionary into typed
 * settings, so the two calls must run in this order. Install mode then adds a pool and site,
 * optionally switches to HTTPS, enables Windows authentication and sets the pool identity,
 * commits, and runs icacls to grant the pool account full control of two folders. Errors are
 * printed to the console rather than thrown.
 */
using System;
using System.Collections.Generic;

namespace Quarinor.Authoring.Library.WS.IisDeployment
{
    using System.Diagnostics;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;    

    using Microsoft.Web.Administration;

    using Properties;
    using System.Security.Principal;

    public class Program
    {
        /// <summary>
        /// Maps each recognised switch, in its canonical lowercase form, to the last value given
        /// for it; ParseCommandLine rebuilds it and ValidateParameters only reads it.
        /// </summary>
        private static Dictionary<string, string> _commandParams;

        private const string RatApiWSDefaultName = "RATAPIWS";

        /// <summary>
        /// Each switch takes its value from the next argument. Matching is case-insensitive, so
        /// "-M" is stored under "-m".
        /// </summary>
        private const string WebSiteMode = "-m";
        private const string WebSiteName = "-n";
        private const string WebSitePort = "-p";
        private const string WebSitePhysicalPath = "-pp";
        private const string WebSiteUseHTTPS = "-s";
        private const string WebSiteUseWindowsAuthentication = "-w";
        private const string WebSiteUsername = "-u";
        private const string WebSitePassword = "-c";
        

        /// <summary>
        /// The only tokens ParseCommandLine accepts as keys. Matching compares whole strings, so
        /// "-p" never matches "-pp".
        /// </summary>
        private static readonly string[] ValidParameters = 
            {
                WebSiteMode,
                WebSiteName,
                WebSitePort,
                WebSitePhysicalPath,
                WebSiteUseHTTPS,
                WebSiteUseWindowsAuthentication,
                WebSiteUsername,
                WebSitePassword
            };

        public static void Main(string[] args)
        {
            ParseCommandLine(args);
            string errorMessage;
            string websiteName;
            string websitePhysicalPath;
            int port;
            bool useHTTPS;
            bool useWindowsAuthentication;
            bool isInstall;

            string applicationUsername;
            string applicationPassword;

            // Validation failure prints the accumulated error text and touches no IIS
            // configuration.
            if (ValidateParameters(out errorMessage, out isInstall, out websiteName, out websitePhysicalPath, out port, out useHTTPS, out useWindowsAuthentication, out applicationUsername, out applicationPassword))
            {
                try
                {
                    // Removal and install share one ServerManager. The first CommitChanges saves
                    // the removal before anything is added, so an exception later in install mode
                    // leaves the old site and pool already deleted.
                    using (ServerManager serverManager = new ServerManager())
                    {
                        //Local Variables
                        Site application = null;
                        ApplicationPool pool = null;

                        // Remove the application site if any
                        try
                        {
                            // A missing site or pool ends up as null here, through the indexer or
                            // the catch, and the removal steps below are skipped for it.
                            application = serverManager.Sites[websiteName];
                        }
                        catch
                        {
                            application = null;
                        }

                        // Remove the application pool if any
                        try
                        {
                            pool = serverManager.ApplicationPools[websiteName];
                        }
                        catch
                        {
                            pool = null;
                        }

                        if (application != null)
                        {
                            serverManager.Sites.Remove(application);
                        }

                        if (pool != null)
                        {
                            serverManager.ApplicationPools.Remove(pool);
                        }

                        // Removal is committed separately so the same name can be added again
                        // below; in mode "u" this commit is the whole job.
                        serverManager.CommitChanges();


                        if (isInstall)
                        {
                            // The pool gets the site's name, and the site's root application is
                            // pointed at it below, so the pair can be removed together by name on
                            // the next run.
                            pool = serverManager.ApplicationPools.Add(websiteName);
                            pool.Enable32BitAppOnWin64 = true;
                            pool.AutoStart = true;
                            // The pool is set to run 32-bit applications on 64-bit Windows with
                            // .NET runtime v4.0, and to start automatically.
                            pool.ManagedRuntimeVersion = "v4.0";
                            
                            // Sites.Add creates an HTTP binding on all addresses at this port, for
                            // example "*:8080:"; EnableSSL replaces it when HTTPS is requested.
                            application = serverManager.Sites.Add(websiteName, websitePhysicalPath, port);
                            //bind sites and application pools
                            application.Applications[0].ApplicationPoolName = websiteName;
                            application.ServerAutoStart = true;
                            
                            // Set use of HTTPS
                            if (useHTTPS)
                            {
                                // These helpers only change in-memory configuration, so they must
                                // run before the CommitChanges below for their changes to be
                                // saved.
                                EnableSSL(serverManager, websiteName, port);
                            }

                            // Set use of Windows Authentication
                            if (useWindowsAuthentication)
                            {
                                EnableWindowsAuthentication(serverManager, websiteName);
                            }
                                
                            // Set User and password for ApplicationPool
                            if (!string.IsNullOrEmpty(applicationUsername) && !string.IsNullOrEmpty(applicationPassword))
                            {
                                // A pool identity is set only when both username and password are
                                // non-empty; otherwise the pool keeps its default identity.
                                SetApplicationPoolUser(serverManager, applicationUsername, applicationPassword, websiteName);
                            }
                            
                            // This second commit saves the new pool and site before icacls grants
                            // rights to the "IIS AppPool\name" account that the pool runs as.
                            serverManager.CommitChanges();

                            // SHARED DATA FOLDER
                            string commapDataFolder = Path.Combine(
                                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Northwind Software");
                            // The shared folder lives under the machine-wide common application
                            // data directory and is created if absent. The second Exists check
                            // only skips the grant if creation did not produce it.
                            if (!Directory.Exists(commapDataFolder))
                            {
                                Directory.CreateDirectory(commapDataFolder);
                            }

                            if (Directory.Exists(commapDataFolder))
                            {
                                Process process = new Process();
                                ProcessStartInfo startInfo = new ProcessStartInfo();
                                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                startInfo.FileName = "icacls.exe";
                                // (OI)(CI)F grants full control inherited by files and subfolders,
                                // and /T applies it to existing contents. Double quotes are
                                // stripped from the path and name so they cannot end the quoted
                                // arguments. For name "Site1" the grant target reads "IIS
                                // AppPool\Site1".
                                startInfo.Arguments = string.Format("\"{0}\" /grant \"IIS AppPool\\{1}\":(OI)(CI)F /T",
                                    commapDataFolder.Replace("\"", string.Empty), websiteName.Replace("\"", string.Empty));
                                process.StartInfo = startInfo;
                                process.Start();
                            }

                            // Region For Current Website
                            if (Directory.Exists(websitePhysicalPath))
                            {
                                // The icacls processes are started hidden and not waited on, so
                                // Main can return while they are still running and their exit
                                // codes are never checked.
                                Process process = new Process();
                                ProcessStartInfo startInfo = new ProcessStartInfo();
                                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                startInfo.FileName = "icacls.exe";
                                // Same grant as above, applied to the site's physical path, and
                                // only when that folder exists.
                                startInfo.Arguments = string.Format("\"{0}\" /grant \"IIS AppPool\\{1}\":(OI)(CI)F /T",
                                    websitePhysicalPath.Replace("\"", string.Empty), websiteName.Replace("\"", string.Empty));
                                process.StartInfo = startInfo;
                                process.Start();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from IIS configuration, the certificate store or process start
                    // ends the run with a formatted message.
                    Console.WriteLine(string.Format(Resources.UnexpectedError_Format, ex.Message));
                    return;
                }
            }
            else
            {
                Console.WriteLine(errorMessage);
            }


        }

        /// <summary>
        /// Reads arguments as key/value pairs. A recognised switch becomes the pending key, and the
        /// next argument becomes its value even if it looks like a switch. Unrecognised arguments
        /// in key position are skipped. For "-n A -n B" the last value wins, so "-n" maps to "B". A
        /// trailing switch with no value is dropped.
        /// </summary>
        private static void ParseCommandLine(string[] args)
        {
            _commandParams = new Dictionary<string, string>();

            string currentKey = string.Empty;
            string currentValue = string.Empty;
            bool paramValueFound = false;
            int validParamIndex = 0;

            foreach (string arg in args)
            {
                if (string.IsNullOrEmpty(currentKey))
                {
                    paramValueFound = false;
                    validParamIndex = 0;
                    // Linear search of ValidParameters for a case-insensitive match; when the
                    // search stops with paramValueFound set, currentKey holds the canonical
                    // spelling.
                    while (!paramValueFound && validParamIndex < ValidParameters.Length)
                    {
                        paramValueFound = false;
                        if (string.Compare(arg, ValidParameters[validParamIndex], true) == 0)
                        {
                            currentKey = ValidParameters[validParamIndex];
                            paramValueFound = true;
                        }
                        if (!paramValueFound)
                        {
                            validParamIndex++;
                        }
                    }
                }
                else
                {
                    currentValue = arg;
                }

                // An empty-string value does not complete the pair, so the key stays pending and
                // the following argument becomes its value.
                if (! string.IsNullOrEmpty(currentKey) && !string.IsNullOrEmpty(currentValue))
                {
                    if (_commandParams.ContainsKey(currentKey))
                    {
                        _commandParams[currentKey] = currentValue;
                    }
                    else
                    {
                        _commandParams.Add(currentKey, currentValue);
                    }

                    // Clearing both fields returns the parser to key position for the next
                    // argument.
                    currentKey = string.Empty;
                    currentValue = string.Empty;
                }
            }
        }

        /// <summary>
        /// Turns _commandParams into typed outputs, all preset to defaults first. It returns false
        /// with a concatenated error text when a required switch is missing or the port is not an
        /// integer.
        /// </summary>
        private static bool ValidateParameters(out string errorMessage, out bool isInstall, out string websiteName, out string websitePhysicalPath, out int port, out bool useHTTPS, out bool useWindowsAuthentication, out string poolUsername, out string poolPassword)
        {
            bool result = false;
            errorMessage = null;
            isInstall = false;
            websiteName = string.Empty;
            websitePhysicalPath = string.Empty;
            port = 0;
            useHTTPS = false;
            useWindowsAuthentication = false;
            poolUsername = string.Empty;
            poolPassword = string.Empty;

            result = _commandParams.ContainsKey(WebSiteMode);
            if (result)
            {
                // Only the exact, case-sensitive value "u" selects removal only; any other value,
                // including "U", selects install.
                isInstall = _commandParams[WebSiteMode] != "u";
                if (isInstall)
                {
                    // Install needs name, port and physical path. When any is missing, every
                    // missing one adds its own message below.
                    result = _commandParams.ContainsKey(WebSiteName) && _commandParams.ContainsKey(WebSitePort) && _commandParams.ContainsKey(WebSitePhysicalPath);
                    if (result)
                    {
                        // The port only has to parse as an int; its range is not checked here.
                        if (int.TryParse(_commandParams[WebSitePort], out port))
                        {
                            websiteName = _commandParams[WebSiteName];
                            websitePhysicalPath = _commandParams[WebSitePhysicalPath];

                            if (_commandParams.ContainsKey(WebSiteUseHTTPS))
                            {
                                // bool.TryParse accepts "true" or "false" in any case; any other
                                // value leaves the flag false.
                                bool.TryParse(_commandParams[WebSiteUseHTTPS], out useHTTPS);
                            }
                            if (_commandParams.ContainsKey(WebSiteUseWindowsAuthentication))
                            {
                                bool.TryParse(_commandParams[WebSiteUseWindowsAuthentication], out useWindowsAuthentication);
                            }
                            if (_commandParams.ContainsKey(WebSiteUsername))
                            {
                                poolUsername = _commandParams[WebSiteUsername];
                            }
                            if (_commandParams.ContainsKey(WebSitePassword))
                            {
                                poolPassword = _commandParams[WebSitePassword];
                            }
                            result = true;
                        }
                        else
                        {
                            result = false;
                            // errorMessage starts as null, and concatenating onto null yields just
                            // the resource text.
                            errorMessage += Resources.WebSitePortParameterInvalidNumericFormat;
                        }
                    }
                    else
                    {
                        if (!_commandParams.ContainsKey(WebSiteName))
                        {
                            errorMessage += Resources.WebSiteNameParameterMissing;
                        }
                        if (!_commandParams.ContainsKey(WebSitePort))
                        {
                            errorMessage += Resources.WebSitePortParameterMissing;
                        }
                        if (!_commandParams.ContainsKey(WebSitePhysicalPath))
                        {
                            errorMessage += Resources.WebSitePhysicalPathParameterMissing;
                        }
                    }
                }
                else
                {
                    // Removal mode only needs the site name; other switches are ignored.
                    result = _commandParams.ContainsKey(WebSiteName);
                    if (!result)
                    {
                        errorMessage += Resources.WebSiteNameParameterMissing;
                    }
                    else
                    {
                        websiteName = _commandParams[WebSiteName];
                    }
                }
            }
            else
            {
                errorMessage += Resources.ModeParameterMissing;
            }
            return result;
        }

        /// <summary>
        /// Runs before Main's second commit, on the site just created.
        /// </summary>
        private static void EnableSSL(ServerManager serverManager, string applicationName = "Default Web Site", int applicationPort = 443)
        {
            if (serverManager != null)
            {
                //Local Variables
                X509Store store = new X509Store(StoreLocation.LocalMachine);
                // The StoreLocation-only constructor opens the local machine personal store, which
                // matches the "MY" store name given to the binding below.
                store.Open(OpenFlags.OpenExistingOnly);
                Site application = serverManager.Sites[applicationName];
                // On a freshly created site this removes the single HTTP binding, leaving only the
                // HTTPS one added at the end.
                for (int i = 0; i < application.Bindings.Count; i++)
                {
                    application.Bindings.RemoveAt(i);
                }

                // The binding takes the hash of the first currently valid certificate with a private
                // key in the local machine store, or of the first certificate when none qualifies,
                // so the store must hold at least one certificate; if it is empty this throws and
                // the outer handler prints the error after the site has already been created and
                // committed. The binding has an empty host name and listens on every address at
                // the given port, for example "*:443:".
                X509Certificate2 certificate = null;
                foreach (X509Certificate2 candidate in store.Certificates)
                {
                    if (candidate.HasPrivateKey && candidate.NotBefore <= DateTime.Now && candidate.NotAfter >= DateTime.Now)
                    {
                        certificate = candidate;
                        break;
                    }
                }
                if (certificate == null)
                {
                    certificate = store.Certificates[0];
                }
                application.Bindings.Add(string.Format("*:{0}:", applicationPort), certificate.GetCertHash(), "MY");
            }
        }

        /// <summary>
        /// Writes both settings under a location path equal to the site name in
        /// applicationHost.config, which turns off anonymous access and turns on Windows
        /// authentication for that site only.
        /// </summary>
        private static void EnableWindowsAuthentication(ServerManager serverManager, string applicationName = "Default Web Site")
        {
            if (serverManager != null)
            {
                //Local Variables
                Configuration config;

                config = serverManager.GetApplicationHostConfiguration();
                //Set Anonynymous Authentication
                ConfigurationSection anonynymousAuthenticationSection = config.GetSection("system.webServer/security/authentication/anonymousAuthentication", applicationName);
                anonynymousAuthenticationSection["enabled"] = false;
                //Set Windows Authentication
                ConfigurationSection windowsAuthenticationSection = config.GetSection("system.webServer/security/authentication/windowsAuthentication", applicationName);
                windowsAuthenticationSection["enabled"] = true;
            }
        }

        /// <summary>
        /// Switches the named pool to a specific user identity. The username and password are saved
        /// into the pool configuration by Main's following CommitChanges.
        /// </summary>
        private static void SetApplicationPoolUser(ServerManager serverManager, string applicationUser, string applicationPass, string applicationName = "Default Web Site")
        {
            if (serverManager != null)
            {
                // When there are no pools, or the collection is null, nothing is changed.
                if (serverManager.ApplicationPools?.Count > 0)
                {
                    ApplicationPool applicationPool = serverManager.ApplicationPools[applicationName];
                    applicationPool.ProcessModel.IdentityType = ProcessModelIdentityType.SpecificUser ;
                    applicationPool.ProcessModel.UserName = applicationUser;
                    applicationPool.ProcessModel.Password = applicationPass;
                }
            }
        }
    }
}
