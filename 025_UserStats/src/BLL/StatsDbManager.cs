/*
 * Owns the application's single OLEDB database connection and the repositories that share it. The
 * constructor reconciles the working database file with a password zip backup and, if the file is
 * missing, creates it from an embedded template. It then connects, migrates the schema step by
 * step to LAST_DB_VERSION, and ensures that year and month rows exist for the current date,
 * reporting failure through the success out parameter. Repositories are created on first use, each
 * receiving this manager. Dispose releases them, closes the connection and rewrites the backup zip
 * from the working file, so the backup reflects the latest session.
 */
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.IConnectionFactory;
using Ionic.Zip;
using System;
using System.Data;
using System.IO;
using User.Stats.BLL.Repository;
using User.Stats.DAL.Enums;
using User.Stats.UTILS;

namespace User.Stats.BLL
{
    public class StatsDbManager : IDisposable
    {
        private const string MODESHARE_EXCLUSIVEJET_OLEDBDATABASE_PASSWORD0 = " ;Mode=Share Exclusive;Jet OLEDB:Database Password=\"{0}\"";

        /// <summary>
        /// The schema version the migration loop drives the database toward. Raising it needs a
        /// migration case for each older version.
        /// </summary>
        private const VERSION       LAST_DB_VERSION = VERSION.Two;
        
        //DataBase connection factory
        private ICakeConnections                _connectionFactory;
        /// <summary>
        /// Opened by the connection factory in the constructor; every repository adapter is bound
        /// to it through the Connection property.
        /// </summary>
        private IDbConnection                   _connection;

        /// <summary>
        /// Each repository is created at most once per manager by its property getter and released
        /// in Dispose.
        /// </summary>
        private SYSTEMRepository                _systemRepository;
        private YEARRepository                  _yearRepository;
        private MONTHRepository                 _monthRepository;
        private COMPANYRepository               _companyRepository;
        private USERRepository                  _userRepository;
        private LOGINRepository                 _loginRepository;
        private REPORTRepository                _reportRepository;
        private ACTIONSRepository               _actionsRepository;
        
        
        //PROPERTIES
        //****************************************

        #region PROPERTIES

            public bool                         IsConnected
            {
                get 
                { 
                    // True for any state other than Closed, for example Open or Connecting.
                    return _connection != null && _connection.State != ConnectionState.Closed;
                }
            }

            internal ICakeConnections           ConnectionFactory
            {
                get
                {
                    return _connectionFactory;
                }
            }

            /// <summary>
            /// Reopens a closed connection that still has a connection string, so adapters always
            /// receive an open connection. The result is null if the constructor never connected.
            /// </summary>
            internal IDbConnection              Connection
            {
                get
                {
                    if (_connection != null && !string.IsNullOrWhiteSpace(_connection.ConnectionString) && _connection.State == ConnectionState.Closed)
                    {
                        _connection.Open();
                    }

                    return _connection;
                }
            }

        
            /// <summary>
            /// Created on first access. Every repository receives this manager and reaches its
            /// siblings through it, as the user repository does with the company repository.
            /// </summary>
            internal SYSTEMRepository           SystemRepository
            {
                get
                {
                    if (_systemRepository == null)
                    {
                        _systemRepository = new SYSTEMRepository(this);
                    }

                    return _systemRepository;
                }
            }

            internal YEARRepository             YearRepository
            {
                get
                {
                    if (_yearRepository == null)
                    {
                        _yearRepository = new YEARRepository(this);
                    }

                    return _yearRepository;
                }
            }

            internal MONTHRepository            MonthRepository
            {
                get
                {
                    if (_monthRepository == null)
                    {
                        _monthRepository = new MONTHRepository(this);
                    }

                    return _monthRepository;
                }
            }

            internal COMPANYRepository          CompanyRepository
            {
                get
                {
                    if (_companyRepository == null)
                    {
                        _companyRepository = new COMPANYRepository(this);
                    }

                    return _companyRepository;
                }
            }

            internal USERRepository             UserRepository
            {
                get
                {
                    if (_userRepository == null)
                    {
                        _userRepository = new USERRepository(this);
                    }

                    return _userRepository;
                }
            }

            internal LOGINRepository            LoginRepository
            {
                get
                {
                    if (_loginRepository == null)
                    {
                        _loginRepository = new LOGINRepository(this);
                    }

                    return _loginRepository;
                }
            }

            internal REPORTRepository           ReportRepository
            {
                get
                {
                    if (_reportRepository == null)
                    {
                        _reportRepository = new REPORTRepository(this);
                    }

                    return _reportRepository;
                }
            }

            internal ACTIONSRepository          ActionsRepository
            {
                get
                {
                    if (_actionsRepository == null)
                    {
                        _actionsRepository = new ACTIONSRepository(this);
                    }

                    return _actionsRepository;
                }
            }

        #endregion
        
        //CONSTRUCTOR
        //****************************************

        #region CONSTRUCTOR

            public StatsDbManager(out bool success, out string errorToLog)
            {
                //We used the complete path to shorten subsequent calls
                string backupDBFullPath    = SHARED.BackupsPath;
                // The working database lives in the current path under a fixed name; the backup is
                // a zip at the backups path.
                string dbFileFullPath      = Path.Combine(SHARED.Current_Path, SHARED.SECUREDBNAME);

                errorToLog  = string.Empty;
                // success starts true and is set false only at explicit failure points; errorToLog
                // is always left empty.
                success     = true;
                
                #region PREPARE DB FILE

                #region EXTRACT BACKUPS

                    // With a backup present, the newer of the backup and the working file wins,
                    // judged by last write time.
                    if (File.Exists(backupDBFullPath))//If we have a backup
                    {
                        // No working file exists, so the database entry is extracted from the
                        // backup into the current path using the ciphered password.
                        if (!File.Exists(dbFileFullPath))   //If we don't have a working database
                        {
                            //extract all from backups                  
                            using (ZipFile zip = ZipFile.Read(backupDBFullPath))
                            {
                                zip.Password = SHARED.CipheredDBPassword;
                                zip.ExtractSelectedEntries(SHARED.SECUREDBNAME, null, SHARED.Current_Path);
                                zip.Save();
                            }
                        }
                        else//If we have a working database
                        {
                            //Compare dates between the working database and the backup one
                            FileInfo backupDBfileInfo   = new FileInfo(backupDBFullPath);
                            FileInfo dbFileInfo         = new FileInfo(dbFileFullPath);

                            // Example: a backup written after the working file replaces that file.
                            // Equal times fall to the else branch, which rewrites the backup from
                            // the working file.
                            if (backupDBfileInfo.LastWriteTime > dbFileInfo.LastWriteTime)   //If the backup is newer
                            {                  
                                //Extract the new db
                                File.Delete(dbFileFullPath);

                                using (ZipFile zip = ZipFile.Read(backupDBFullPath))
                                {
                                    zip.Password = SHARED.CipheredDBPassword;
                                    zip.ExtractSelectedEntries(SHARED.SECUREDBNAME, null, SHARED.Current_Path);
                                    zip.Save();
                                }
                            }
                            else if (File.Exists(backupDBFullPath))     //the working database is newer
                            {
                                //we need to update the backup, by deleting the zip and creating a new one
                                File.Delete(backupDBFullPath);

                                // The old backup is deleted first, so a new zip holding only the
                                // database file at its root is written.
                                using (ZipFile zip = new ZipFile(backupDBFullPath))
                                {
                                    zip.Password = SHARED.CipheredDBPassword;
                                    zip.AddFile(dbFileFullPath, string.Empty);
                                    zip.Save();
                                }
                            }
                        }
                    }

                #endregion

                    // Runs when neither a working file nor a backup was available. The embedded
                    // template bytes become a fresh database.
                    if (!File.Exists(dbFileFullPath))
                    {
                        //Create the .mdb file
                        FileStream db_fs = null;

                        try
                        {
                            db_fs = File.Create(dbFileFullPath);

                            if (db_fs != null)
                            {
                                //We will write the file got from Resources. This files contains all needed objects.
                                db_fs.Write(User_Stats_Resource.User_Stats_Templates, 0, User_Stats_Resource.User_Stats_Templates.Length);
                            }
                        }
                        catch
                        {
                            // A failed write closes the stream and deletes the partial file, so
                            // the existence check below reports failure instead of connecting to a
                            // broken file.
                            if (db_fs != null)
                            {
                                db_fs.Close();
                                db_fs.Dispose();
                                db_fs = null;

                                File.Delete(dbFileFullPath);
                            }
                        }
                        finally
                        {
                            // Runs after a successful write, or after the catch has already set
                            // the stream to null, so the stream is never closed twice.
                            if (db_fs != null)
                            {
                                db_fs.Close();
                                db_fs.Dispose();
                                db_fs = null;
                            }
                        }
                    }

                #endregion

                #region CONNECT TO DB

                    // Connects only if a database file now exists.
                    if (File.Exists(dbFileFullPath))
                    {
                        //Connect the first connection, the one for the application
                        string message      = string.Empty;
                        string query        = null;

                        // Opens an OLEDB connection to the file with the ciphered password and
                        // fills the connection factory and the connection. A false return means no
                        // usable connection.
                        if (!Cake.ConnectionFactory.Factory.Factory.CreateConnectionFromFactory(
                                                                                                CAKEDBConnectionType.OLEDB,
                                                                                                string.Empty,
                                                                                                dbFileFullPath,
                                                                                                string.Empty,
                                                                                                string.Empty,
                                                                                                false,
                                                                                                SHARED.CipheredDBPassword,
                                                                                                out message,
                                                                                                out _connectionFactory,
                                                                                                out _connection,
                                                                                                out query,
                                                                                                false
                                                                                                )
                             )
                        {
                            // The factory's message is not passed on; the caller sees only success
                            // false.
                            errorToLog  = string.Empty;
                            success     = false;

                            return;
                        }
                        else
                        {
                            ////////////////////////////////////////////////
                            //         PLACE DATABASE IN VERSION          //
                            ////////////////////////////////////////////////
                            VERSION dBVersion = SystemRepository.GetCurrentVersion();
                            // Each pass runs the step for the current version, then reads the
                            // version again to check for progress.
                            bool migrationResult = true;

                            // Example: a database at One runs MigrateFromV1toV2 and reads Two on
                            // the next check; Two equals the target, so the loop ends.
                            while (dBVersion != LAST_DB_VERSION)
                            {
                                switch (dBVersion)
                                {
                                    case VERSION.One:
                                        migrationResult = SystemRepository.MigrateFromV1toV2();
                                        break;
                                    // These versions have no migration step. A database at any of
                                    // them reads back the same version, which counts as no
                                    // progress.
                                    case VERSION.NotValid:
                                        break;
                                    case VERSION.Two:
                                        break;
                                    case VERSION.Three:
                                        break;
                                    case VERSION.Four:
                                        break;
                                    case VERSION.Five:
                                        break;
                                    case VERSION.Six:
                                        break;
                                    case VERSION.Seven:
                                        break;
                                    case VERSION.Eight:
                                        break;
                                    case VERSION.Nine:
                                        break;
                                    case VERSION.Ten:
                                        break;
                                    default:
                                        break;
                                }

                                VERSION savedVersion = dBVersion;
                                dBVersion = SystemRepository.GetCurrentVersion();

                                // Progress is judged only by a change in the stored version, so
                                // MigrateFromV1toV2's return value is overwritten here.
                                migrationResult = savedVersion != dBVersion;

                                if (!migrationResult)
                                {
                                    break;
                                }
                            }

                            // A stalled migration throws out of the constructor rather than
                            // setting success false.
                            if (!migrationResult)
                            {
                                // The expected version is written as VERSION.Two directly,
                                // matching LAST_DB_VERSION only while the two agree.
                                throw new Exception( string.Format("MIGRATION ERROR CURRENT DB VERSION: {0}, EXPECTED: {1}", 
                                                                   dBVersion, 
                                                                   VERSION.Two) 
                                                    );
                            }
                            else
                            {
                                ////////////////////////////////////////////////
                                //     END OF - PLACE DATABASE IN VERSION     //
                                ////////////////////////////////////////////////

                                //
                                //                      Now we are ready
                                //we need to a) add the year in the db, b) add the month for the year, 
                                //we will use the SystemDate of the Client PC
                                DateTime cDate      = DateTime.Now;
                                // Year and month come from the local clock.
                                long cYear          = cDate.Year;
                                MONTHS? cMonth      = SHARED.NumericToMonth(cDate.Month);

                                //Create the YEAR Row as needed
                                DAL.DataSet.YEARDataSet.YEARRow yearRow = YearRepository.GetOrCreateYearRowByYear(cYear);


                                // The month row needs the year row's id; a missing year row or id
                                // sets success false.
                                if(yearRow != null && yearRow.NullableId.HasValue)
                                {
                                    //Create the MONTH Row as needed
                                    DAL.DataSet.MONTHDataSet.MONTHRow monthRow = MonthRepository.GetOrCreateMonthRowByYearIdAndMonth(yearRow.NullableId.Value, cMonth.Value);

                                    // A null month row means setup is incomplete, so success is
                                    // false.
                                    if (monthRow == null)
                                    {
                                        errorToLog  = string.Empty;
                                        success     = false;

                                        return;
                                    }

                                    // Only this path leaves success true after a connection is
                                    // made.
                                    return;
                                }
                                else
                                {
                                    errorToLog  = string.Empty;
                                    success     = false;

                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The database file still does not exist, for example because the template
                        // write failed, so success is false.
                        errorToLog  = string.Empty;
                        success     = false;
                    }

                #endregion
            }

            /// <summary>
            /// Repositories are released before the connection is closed, and the connection is
            /// closed before the database file is zipped. The backup is rewritten on every call.
            /// </summary>
            public void Dispose()
            {
                // Each repository's Dispose only detaches its adapter. The connection is closed
                // further down.
                if (_systemRepository != null)
                {
                    _systemRepository.Dispose();
                    _systemRepository = null;
                }

                if (_monthRepository != null)
                {
                    _monthRepository.Dispose();
                    _monthRepository = null;
                }

                if (_yearRepository != null)
                {
                    _yearRepository.Dispose();
                    _yearRepository = null;
                }

                if (_companyRepository != null)
                {
                    _companyRepository.Dispose();
                    _companyRepository = null;
                }

                if (_actionsRepository != null)
                {
                    _actionsRepository.Dispose();
                    _actionsRepository = null;
                }

                if (_loginRepository != null)
                {
                    _loginRepository.Dispose();
                    _loginRepository = null;
                }

                if (_reportRepository != null)
                {
                    _reportRepository.Dispose();
                    _reportRepository = null;
                }

                if (_userRepository != null)
                {
                    _userRepository.Dispose();
                    _userRepository = null;
                }

                // Closed only if it is not already closed, then dropped in either case.
                if (_connection != null && _connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                }
                _connection = null;

                if (_connectionFactory != null)
                {
                    // Extra connections the factory may hold are released before the file is
                    // copied into the zip.
                    _connectionFactory.DisconnectAditionalConnections();
                    _connectionFactory = null;
                }

                //We used the complete path to shorten subsequent calls
                string backupDBFullPath = SHARED.BackupsPath;
                // The same paths as in the constructor, recomputed because they are not stored.
                string dbFileFullPath = Path.Combine(SHARED.Current_Path, SHARED.SECUREDBNAME);

                //Let us save the current DB
                if (File.Exists(backupDBFullPath))
                {
                    // The old backup is deleted so that the new zip holds just the current
                    // database.
                    File.Delete(backupDBFullPath);
                }

                // The working file goes into the zip at its root, under the ciphered password, so
                // the constructor can later extract it by name.
                using (ZipFile zip = new ZipFile(backupDBFullPath))
                {
                    zip.Password = SHARED.CipheredDBPassword;
                    zip.AddFile(dbFileFullPath, string.Empty);
                    zip.Save();
                }
            }
        #endregion
    }
}
