using System;
using System.IO;
using User.Stats.UTILS;
using Xunit;

// One test at a time: Mono crashed once while this assembly's tests loaded its web service's types on several threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quarinor.Authoring.Library.WS.Tests
{
    /// <summary>
    /// The usage statistics the application keeps from its start to its end.
    /// </summary>
    [Collection("Usage statistics")]
    public class GlobalTests
    {
        private class Application : Global
        {
            internal void Start() => Application_Start(this, EventArgs.Empty);

            internal void End() => Application_End(this, EventArgs.Empty);
        }

        [Fact]
        public void StartMakesOneUsageManagerAndEndSavesItsDatabase()
        {
            Application application = new Application();
            File.Delete(SHARED.BackupsPath);

            application.Start();
            User.Stats.UserStatsManager manager = Global.UserStatsManager;
            Assert.True(manager.RegisterUserLogin("Ann", "u1", "Acme", "C1"));
            Assert.Same(manager, Global.UserStatsManager);
            Assert.True(File.Exists(Path.Combine(SHARED.Current_Path, SHARED.SECUREDBNAME)));

            application.End();

            Assert.True(File.Exists(SHARED.BackupsPath));
            Assert.False(manager.RegisterUserLogin("Ann", "u1", "Acme", "C1"));
            Assert.NotSame(manager, Global.UserStatsManager);
            application.End();
        }
    }
}
