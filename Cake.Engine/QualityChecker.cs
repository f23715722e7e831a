namespace Cake.Engine
{
    /// <summary>
    /// The quality checker the knowledge manager works for: the validator, by name and working language (JC code),
    /// that its term revisions go to; Id is its number on the central server.
    /// The main window keeps the chosen one in QualityChecker.json.
    /// </summary>
    public class QualityChecker
    {
        public QualityChecker(string qualityCheckerName, int jcLanguage)
        {
            QualityCheckerName = qualityCheckerName;
            JCLanguage = jcLanguage;
        }

        public int Id { get; set; }

        public string QualityCheckerName { get; set; }

        public int JCLanguage { get; set; }

        public override string ToString()
        {
            return QualityCheckerName;
        }
    }
}
