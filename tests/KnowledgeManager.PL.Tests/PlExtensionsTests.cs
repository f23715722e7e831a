/*
 * Checks how MultiLanguageSettings turns the stored language codes into the engine's own language
 * objects. The test writes the shared Settings.Default values, reads them back through
 * GetOtherVisibleLanguages and GetWorkingLanguage, and puts the old values back in a finally
 * block.
 */
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.MultiLanguage;
using KnowledgeManager.PL.Properties;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class PlExtensionsTests
    {
        [Fact]
        public void SettingsLanguagesAreTheEngineLanguagesOfTheKeptCodes()
        {
            SessionEngine engine = new SessionEngine();
            engine.WorkingLanguage = engine.EspanyolLanguage;
            // Settings.Default is shared by the whole process, so both values are kept here and
            // written back in the finally block, even when an assert fails.
            string keptOthers = Settings.Default.OtherVisibleLanguagesJC;
            int keptWorking = Settings.Default.WorkingLanguageJC;
            try
            {
                // The working language, a repeat, an unknown code and a word are left out; the kept order stays.
                Settings.Default.OtherVisibleLanguagesJC = "3, 2,x,99,3,1";
                // Traced: 3 is kept, 2 is the working Espanyol language and is dropped, "x" and 99
                // are dropped, the second 3 is dropped, and 1 is kept. So 3 and 1 must yield
                // Francais and English, in that order.
                Assert.Equal(new[] { engine.FrancaisLanguage, engine.EnglishLanguage }, MultiLanguageSettings.GetOtherVisibleLanguages(engine));
                Settings.Default.OtherVisibleLanguagesJC = "2";
                // A list that holds only the working language's code comes back empty, not null.
                Assert.Empty(MultiLanguageSettings.GetOtherVisibleLanguages(engine));

                // Both 0 and an unmatched 42 give null rather than a default language; only a
                // matching code gives the engine's own object.
                MultiLanguageSettings.WorkingLanguageJC = 0;
                Assert.Null(MultiLanguageSettings.GetWorkingLanguage(engine));
                MultiLanguageSettings.WorkingLanguageJC = 42;
                Assert.Null(MultiLanguageSettings.GetWorkingLanguage(engine));
                MultiLanguageSettings.WorkingLanguageJC = 4;
                Assert.Same(engine.DeutchLanguage, MultiLanguageSettings.GetWorkingLanguage(engine));
            }
            finally
            {
                Settings.Default.OtherVisibleLanguagesJC = keptOthers;
                Settings.Default.WorkingLanguageJC = keptWorking;
            }
        }
    }
}
