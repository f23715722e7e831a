/*
 * Holds process-wide static state used by the service: a session store, two license levels, an
 * in-memory file table and the application type list. The application types are read from a file
 * on the first access of AppType and cached for the life of the process.
 */
using Cake.EngineManagement;
using Core.CompilationMode.Enums;
using Quarinor.Bll.Services.Core.Sessions;
using System;
using System.Collections.Generic;
using Privara.Licensing.PrivaraLicenses;
using Privara.Licensing.UI;

namespace Quarinor.Bll.Services.Managers
{
    public class SessionManager
    {
        public static SessionStorage<RATSession> sessionStorage = new SessionStorage<RATSession>();
        public static LicenseLevel QUARINORFullLLevel = Licenses.FullQuarinorLicense;
        public static LicenseLevel RATFullLLevel = Licenses.FullRatLicense;
        public static Dictionary<string, Dictionary<string, Tuple<byte[], string>>> fileStorage = new Dictionary<string, Dictionary<string, Tuple<byte[], string>>>();

        private static List<CompilationModeEnumForVV> appType;
        public static List<CompilationModeEnumForVV> AppType
        {
            get
            {
                if(appType == null)
                {
                    string errorMessage = string.Empty;
                    try
                    {
                        // A thrown error leaves an empty list cached, so the read is not retried.
                        // A null return leaves appType null, and the next access reads the file
                        // again.
                        appType = global::Core.CompilationMode.CompilationModeReader.ReadCompilationModeVVFromFile(out errorMessage);
                    }
                    catch
                    {
                        appType = new List<CompilationModeEnumForVV>();
                    }
                }
                return appType;
            }
            private set
            {

            }
        }
    }
}
