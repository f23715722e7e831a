using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using User.Stats.DAL.Enums;

namespace User.Stats.UTILS
{
    /// <summary>
    /// Paths, names and ciphering shared by the usage-statistics database and its reports.
    /// </summary>
    public static class SHARED
    {
        private const string DATA_PATH_SETTING = "UserStatsDataPath";
        private const string DB_PASSWORD = "User.Stats.DB";
        private const string BACKUPNAME = "UserStats.bak";

        public const string SECUREDBNAME = "UserStats.mdb";

        private static readonly byte[] CipherKey = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("User.Stats.Key"));
        private static readonly byte[] CipherIV = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("User.Stats.IV"));

        /// <summary>
        /// The folder of the working database, its backup archive and the reports: the
        /// "UserStatsDataPath" application setting, else User.Stats in the local application data.
        /// </summary>
        public static string MyCommonData
        {
            get
            {
                string path = ConfigurationManager.AppSettings[DATA_PATH_SETTING];

                if (string.IsNullOrWhiteSpace(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "User.Stats");
                }
                else if (!Path.IsPathRooted(path))
                {
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
                }

                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string Current_Path
        {
            get { return MyCommonData; }
        }

        /// <summary>
        /// Full path of the password-protected archive that keeps the database between runs.
        /// </summary>
        public static string BackupsPath
        {
            get { return Path.Combine(MyCommonData, BACKUPNAME); }
        }

        public static string CipheredDBPassword
        {
            get { return CipherString(DB_PASSWORD); }
        }

        /// <summary>
        /// The month of a DateTime.Month number, NoValid outside 1 to 12.
        /// </summary>
        public static MONTHS? NumericToMonth(int month)
        {
            if (month < 1 || month > 12)
            {
                return MONTHS.NoValid;
            }

            return (MONTHS)month;
        }

        /// <summary>
        /// Ciphers a text (AES, fixed key) to Base64; the same text always gives the same cipher,
        /// so ciphered keys can be looked up.
        /// </summary>
        public static string CipherString(string text)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(CipherKey, CipherIV))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string UncipherString(string text)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(CipherKey, CipherIV))
            {
                byte[] ciphered = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(ciphered, 0, ciphered.Length));
            }
        }
    }
}
