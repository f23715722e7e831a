/*
 * Tests the connection dialogs by driving their WinForms controls directly. Private fields are set
 * through reflection, buttons are clicked with PerformClick, and the dialog's results are read
 * back. Each test instance starts its own tool server and points the QUARINOR_DOORS_CLIENT
 * variable and the session server setting at it through environment variables; Dispose clears both
 * and then stops the server. FillAndAccept builds on FillAndLoad, which types the fields and loads
 * the projects tree; FillAndAccept then selects the first project and clicks open. Test
 * parallelization is turned off for the whole assembly.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cake.Engine;
using IRQASVRLib;
using Quarinor.Face;
using Quarinor.Licensing;
using QuarinorServer;
using RmsToolServer;
using Xunit;

// The dialogs of several test classes share one X display and WinForms' state under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Garravik.RmsConnectionManager.Tests
{
    /// <summary>
    /// The DOORS, Integrity and Talraria dialogs as the connections grid opens them, against the tools' server stand-in.
    /// </summary>
    public class ConnectionDialogTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own server, read from rmstoolserver.txt beside the test
        /// assembly. The tests always take the port from server.Port rather than from the 0 passed
        /// in.
        /// </summary>
        private readonly RmsToolServerHost server = new RmsToolServerHost(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rmstoolserver.txt"));

        public ConnectionDialogTests()
        {
            WpfStandIns.Register();
            // The client version set here comes back in the connection string as version=9.7.
            Environment.SetEnvironmentVariable("QUARINOR_DOORS_CLIENT", "9.7");
            // Points the session at the per-test server on the loopback address and its reported
            // port.
            Environment.SetEnvironmentVariable(Quarinor.Face.Irqa.Session.ServerSetting, "127.0.0.1:" + server.Port);
        }

        public void Dispose()
        {
            // Clearing both variables keeps the next test from reaching this test's server once it
            // is disposed.
            Environment.SetEnvironmentVariable("QUARINOR_DOORS_CLIENT", null);
            Environment.SetEnvironmentVariable(Quarinor.Face.Irqa.Session.ServerSetting, null);
            server.Dispose();
        }

        private static bool NameExists(string name, int? connectionId)
        {
            // Plays the saved-names check: only this exact name counts as taken, whatever the
            // connection id.
            return name == "Avionics (2019)";
        }

        /// <summary>
        /// Shows the dialog, types the fields and then the name, and loads the projects; the projects tree.
        /// </summary>
        private static TreeView FillAndLoad(Form dialog, string name, params (string Field, string Text)[] fields)
        {
            dialog.Show();
            // Each member is looked up by name and set through Text, so the dialog's own
            // text-change handling runs as it would for typed input.
            foreach ((string field, string text) in fields.Concat(new[] { ("connectionNameTextBox", name) }))
            {
                ((Control)Member(dialog, field)).Text = text;
            }
            ((IButtonControl)Member(dialog, "loadProjectsButton")).PerformClick();
            // The tree is returned even if loading found nothing; callers inspect its nodes.
            return (TreeView)Member(dialog, "projectsTree");
        }

        /// <summary>
        /// Types the fields, loads the projects, selects the first and clicks open; the projects listed.
        /// </summary>
        private static string[] FillAndAccept(Form dialog, string name, params (string Field, string Text)[] fields)
        {
            TreeView tree = FillAndLoad(dialog, name, fields);
            // Only nodes tagged with an IProject count as projects; folder nodes are skipped, but
            // All still searches their children.
            TreeNode[] projects = All(tree.Nodes).Where(node => node.Tag is IProject).ToArray();
            // FirstOrDefault gives null when nothing loaded, so open is clicked with no selection;
            // the empty-server test depends on this.
            tree.SelectedNode = projects.FirstOrDefault();
            ((IButtonControl)Member(dialog, "openSplitButton")).PerformClick();
            dialog.Hide();
            // Project names come back in depth-first tree order.
            return projects.Select(node => node.Text).ToArray();
        }

        private static TreeNode[] All(TreeNodeCollection nodes)
        {
            // Depth first, with each parent before its children, across all levels.
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(All(node.Nodes))).ToArray();
        }

        private static object Member(Form dialog, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo field = dialog.GetType().GetField(name, flags);
            // Tries a field first, then a property of the same name. If neither exists,
            // GetProperty returns null and the call throws.
            return field != null ? field.GetValue(dialog) : dialog.GetType().GetProperty(name, flags).GetValue(dialog);
        }

        [Fact]
        public void DoorsDialogListsTheServersProjectsAndAcceptsTheSelectedOneWithoutStoringTheCredentials()
        {
            using (DoorsConnectionDialog dialog = new DoorsConnectionDialog())
            {
                // The short Init overload, for a new connection, returns true here.
                Assert.True(dialog.Init(NameExists, RequirementManagementSystem.Doors, null, false));
                string[] projects = FillAndAccept(dialog, "Avionics", ("serverTextbox", "127.0.0.1"), ("portTextbox", server.Port.ToString()), ("loginTextbox", "alice"), ("passwordTextbox", "secret"));

                // The projects under the unexpanded folder are missing; only nodes already loaded
                // are listed.
                Assert.Equal(new[] { "Navigation", "Test Bench" }, projects);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("Avionics", dialog.ConnectionName);
                // The project name is its path from the root, built from the connection name and
                // the project.
                Assert.Equal("/Avionics/Navigation", dialog.GetSelectedProjectName);
                Assert.Equal("NAV01", dialog.GetSelectedProjectInternalCode);
                // The connection string writes the server as port@server and takes its version
                // from the environment variable set in the constructor.
                Assert.StartsWith("provider=doors;DatabaseServer=" + server.Port + "@127.0.0.1;version=9.7", dialog.GetSelectedConnectionString);
                // The typed password must not appear in the connection string.
                Assert.DoesNotContain("secret", dialog.GetSelectedConnectionString);
            }
        }

        [Fact]
        public void DoorsDialogAcceptsAProjectOfAnExpandedFolderWithItsServer()
        {
            using (DoorsConnectionDialog dialog = new DoorsConnectionDialog())
            {
                dialog.Init(NameExists, RequirementManagementSystem.Doors, null, false);
                TreeView tree = FillAndLoad(dialog, "Avionics", ("serverTextbox", "127.0.0.1"), ("portTextbox", server.Port.ToString()), ("loginTextbox", "alice"), ("passwordTextbox", "secret"));
                // After the only NotLoadedTreeNode is expanded, its children are in the tree and
                // FCS Requirements can be found by text.
                All(tree.Nodes).Single(node => node is NotLoadedTreeNode).Expand();
                tree.SelectedNode = All(tree.Nodes).Single(node => node.Text == "FCS Requirements");
                ((IButtonControl)Member(dialog, "openSplitButton")).PerformClick();

                Assert.Equal("/Avionics/Flight Control/FCS Requirements", dialog.GetSelectedProjectName);
                // The server name uses the same port@server form as the connection string.
                Assert.Equal(server.Port + "@127.0.0.1", dialog.GetSelectedServerName);
            }
        }

        [Fact]
        public void DoorsDialogLoadsNothingWithAnEmptyServerAndRefusesANameAlreadySaved()
        {
            using (DoorsConnectionDialog dialog = new DoorsConnectionDialog())
            {
                dialog.Init(NameExists, RequirementManagementSystem.Doors, null, false);
                // An empty server loads no projects, so FillAndAccept returns none and open leaves
                // the result other than OK.
                Assert.Empty(FillAndAccept(dialog, "Avionics", ("serverTextbox", string.Empty), ("portTextbox", server.Port.ToString()), ("loginTextbox", "alice"), ("passwordTextbox", "secret")));
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            }
            using (DoorsConnectionDialog dialog = new DoorsConnectionDialog())
            {
                dialog.Init(NameExists, RequirementManagementSystem.Doors, null, false);
                // Projects load this time, but the name matches NameExists, so open is still
                // refused.
                Assert.NotEmpty(FillAndAccept(dialog, "Avionics (2019)", ("serverTextbox", "127.0.0.1"), ("portTextbox", server.Port.ToString()), ("loginTextbox", "alice"), ("passwordTextbox", "secret")));
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void DoorsDialogOpensASavedConnectionWhoseSpecificQualityDatabaseWasNotChosen()
        {
            // The client login file (in the user's configuration folder) names the running Quarinor server.
            string previousConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // A unique temporary configuration home keeps the login file written below out of the
            // user's real configuration; the finally block restores the variable and deletes the
            // folder.
            string configHome = Path.Combine(Path.GetTempPath(), "config_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            try
            {
                // A second server, QuarinorServerHost, runs beside the tool server. The login file
                // written next records its host and port.
                using (QuarinorServerHost quarinor = new QuarinorServerHost(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuarinorServer.conf")))
                using (DoorsConnectionDialog dialog = new DoorsConnectionDialog())
                {
                    // The login file is written before Init is called.
                    QuarinorClientLoginXmlConfigurationFile.SaveLicenseServer("127.0.0.1");
                    QuarinorClientLoginXmlConfigurationFile.SaveLicensePort(quarinor.Port);
                    // Saved with "specific quality database" ticked and none chosen: the id is stored blank.
                    string saved = "provider=doors;DatabaseServer=" + server.Port + "@127.0.0.1;version=9.7;UseActiveQualityDatabase=False;CustomQualityDatabase=";

                    // The long Init overload reopens a saved connection from its id (7), name, the
                    // string above, internal code and project path. It must succeed although
                    // CustomQualityDatabase is empty.
                    Assert.True(dialog.Init(NameExists, RequirementManagementSystem.Doors, 7, "Avionics", null, saved, "NAV01", "/Avionics/Navigation", false));
                    // The server and port fields are filled back from the port@server part of the
                    // saved string.
                    Assert.Equal("127.0.0.1", ((Control)Member(dialog, "serverTextbox")).Text);
                    Assert.Equal(server.Port.ToString(), ((Control)Member(dialog, "portTextbox")).Text);
                }
            }
            finally
            {
                // Puts the previous value back, even when it was null, so later tests see the
                // original configuration home.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previousConfigHome);
                if (Directory.Exists(configHome))
                {
                    Directory.Delete(configHome, true);
                }
            }
        }

        [Fact]
        public void IntegrityDialogAcceptsAProjectOfTheServer()
        {
            using (IntegrityConnectionDialog dialog = new IntegrityConnectionDialog())
            {
                // Same Init and fill flow as the DoorsConnectionDialog tests; only the system
                // passed to Init differs.
                Assert.True(dialog.Init(NameExists, RequirementManagementSystem.Integrity, null, false));
                string[] projects = FillAndAccept(dialog, "Brakes", ("serverTextbox", "127.0.0.1"), ("portTextbox", server.Port.ToString()), ("loginTextbox", "alice"), ("passwordTextbox", "secret"));

                Assert.Equal(new[] { "Brake System", "Braking Software", "Cabin Lighting" }, projects);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("INT100", dialog.GetSelectedProjectInternalCode);
                // Unlike the port@server form, this dialog reports its server as an http address
                // with the port after a colon.
                Assert.Equal("http://127.0.0.1:" + server.Port, dialog.GetSelectedServerName);
            }
        }

        [Fact]
        public void TalrariaDialogListsTheRepositoriesAndProjectsAcceptsOneAndRefusesAWrongLogin()
        {
            using (TalrariaRequirementsConnectionDialog dialog = new TalrariaRequirementsConnectionDialog())
            {
                // This dialog has no load button, so the login fields are set before it is shown,
                // and its repositories are read right after.
                Assert.True(dialog.Init(NameExists, RequirementManagementSystem.IRQA, null, false));
                ((Control)Member(dialog, "connectionNameTextBox")).Text = "Autopilot";
                ((Control)Member(dialog, "loginTextbox")).Text = "alice";
                ((Control)Member(dialog, "passwordTextbox")).Text = "secret";
                dialog.Show();
                DataGridView repositories = (DataGridView)Member(dialog, "repositoryList");
                // Repository names come from the first cell of each grid row.
                Assert.Equal(new object[] { "IRQA_AVIONICS", "IRQA_RAIL" }, repositories.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value).ToArray());
                repositories.ClearSelection();
                // After the first repository is selected, each item of the project drop-down is a
                // DataRowView whose second column holds the project name.
                repositories.Rows[0].Selected = true;
                ComboBox projects = (ComboBox)Member(dialog, "projectDropDown");
                Assert.Equal(new object[] { "Autopilot", "Cabin Systems" }, projects.Items.Cast<DataRowView>().Select(row => row[1]).ToArray());
                ((IButtonControl)Member(dialog, "connectButton")).PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);

                // RefreshProjects is private, so it is invoked through reflection, here with a
                // wrong password.
                dialog.GetType().GetMethod("RefreshProjects", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { "alice", "wrong", IrqaUserValidation.vsrTalrariaRequirements, string.Empty, string.Empty });
                // A refused login leaves the drop-down with no data source and the connect button
                // disabled.
                Assert.Null(projects.DataSource);
                Assert.False(((Control)Member(dialog, "connectButton")).Enabled);
                dialog.Hide();
            }
        }
    }
}
