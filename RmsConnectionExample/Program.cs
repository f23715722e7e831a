/*
 * Drives a connection dialog with no user: Main checks the arguments, installs an assembly
 * resolver and starts a local tools' server, RunDoors or RunIntegrity types into the dialog's text
 * boxes through reflection, and LoadSelectAndAccept loads and expands the project tree, selects a
 * project, optionally saves a picture and accepts. After each simulated action DoEvents lets the
 * dialog's handlers run before the next step. The exit code is 0 for an OK result, 1 otherwise and
 * 2 for bad arguments.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cake.Engine;
using Cake.RepositoryConnectionManager;
using Garravik.RmsConnectionManager;
using Quarinor.Face;
using RmsToolServer;

namespace RmsConnectionExample
{
    public static class Program
    {
        private const string Usage = "xvfb-run -a mono RmsConnectionExample.exe doors|integrity [empty-server] [screenshot.png]";

        [STAThread]
        public static int Main(string[] args)
        {
            // The first argument must name the dialog; the options may follow in any order.
            if (args.Length == 0 || (args[0] != "doors" && args[0] != "integrity"))
            {
                Console.WriteLine(Usage);
                return 2;
            }
            // Mono has no WPF: the dialogs' contract names WPF's Window and BitmapImage.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string name = new AssemblyName(e.Name).Name;
                // Only these two assembly names are redirected, each to a file beside the
                // executable; null for any other name leaves its load failure unchanged.
                string file = name == "PresentationFramework" ? "OfficeHost.PresentationFramework.dll"
                    : name == "PresentationCore" ? "PresentationCore.StandIn.dll" : null;
                return file == null ? null : Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
            };
            bool emptyServer = args.Contains("empty-server");
            // The picture path is the first argument ending in .png, in any letter case; e.g. a
            // last argument shot.PNG saves there.
            string screenshot = args.FirstOrDefault(arg => arg.EndsWith(".png", StringComparison.OrdinalIgnoreCase));
            // The DOORS client of this machine (its versions) and the tools' server on 127.0.0.1.
            Environment.SetEnvironmentVariable("QUARINOR_DOORS_CLIENT", "9.7");
            // The host is disposed when the run returns; its Port is the one typed into the
            // dialog.
            using (RmsToolServerHost server = new RmsToolServerHost(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rmstoolserver.txt")))
            {
                Console.WriteLine("Tools' server stand-in on 127.0.0.1:{0}", server.Port);
                return args[0] == "doors" ? RunDoors(server.Port, emptyServer, screenshot) : RunIntegrity(server.Port, emptyServer, screenshot);
            }
        }

        /// <summary>
        /// NoInlining keeps this method's references to the dialog types out of Main, so they load
        /// only when it runs, after the resolver is registered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int RunDoors(int port, bool emptyServer, string screenshot)
        {
            DoorsConnectionDialog dialog = new DoorsConnectionDialog();
            Console.WriteLine("Init: {0}", dialog.Init(NameExists, RequirementManagementSystem.Doors, null, false));
            // Show creates the window and its controls, and DoEvents lets its load handlers run
            // before text is typed.
            dialog.Show();
            Application.DoEvents();
            Type("connectionNameTextBox", dialog, "Avionics on DOORS");
            Type("serverTextbox", dialog, emptyServer ? string.Empty : "127.0.0.1");
            Type("portTextbox", dialog, port.ToString());
            Type("loginTextbox", dialog, "alice");
            Type("passwordTextbox", dialog, "secret");
            return LoadSelectAndAccept(dialog, dialog, screenshot);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int RunIntegrity(int port, bool emptyServer, string screenshot)
        {
            IntegrityConnectionDialog dialog = new IntegrityConnectionDialog();
            Console.WriteLine("Init: {0}", dialog.Init(NameExists, RequirementManagementSystem.Integrity, null, false));
            dialog.Show();
            Application.DoEvents();
            Type("connectionNameTextBox", dialog, "Brakes on Integrity");
            Type("serverTextbox", dialog, emptyServer ? string.Empty : "127.0.0.1");
            Type("portTextbox", dialog, port.ToString());
            Type("loginTextbox", dialog, "alice");
            Type("passwordTextbox", dialog, "secret");
            return LoadSelectAndAccept(dialog, dialog, screenshot);
        }

        /// <summary>
        /// What the connections grid answers for a new connection's name: whether a saved connection has it.
        /// </summary>
        private static bool NameExists(string name, int? connectionId)
        {
            // Only this name counts as taken, so both names typed here pass the check.
            return name == "Avionics (2019)";
        }

        /// <summary>
        /// Clicks "load projects", expands the folders not loaded yet, selects the deepest project of the tree,
        /// saves the picture and clicks "open"; prints what the caller reads back.
        /// </summary>
        private static int LoadSelectAndAccept(Form dialog, IRmsConnectionDialog connection, string screenshot)
        {
            Click("loadProjectsButton", dialog);
            TreeView tree = (TreeView)Field("projectsTree", dialog);
            TreeNode notLoaded;
            System.Collections.Generic.HashSet<string> expanded = new System.Collections.Generic.HashSet<string>();
            // Each pass rescans the whole tree, since expanding may add nodes; expanded.Add is
            // false for a name already handled, so each folder name is expanded once and the loop
            // ends even if a node stays not loaded.
            while ((notLoaded = All(tree.Nodes).FirstOrDefault(node => node is NotLoadedTreeNode && expanded.Add(node.Name))) != null)
            {
                Console.WriteLine("Folder expanded: {0}", notLoaded.Name);
                notLoaded.Expand();
                Application.DoEvents();
            }
            // Level is depth and OrderByDescending keeps tree order among equals, so the first of
            // the deepest projects wins; e.g. level 2 beats level 1. With no project nothing is
            // selected.
            TreeNode project = All(tree.Nodes).Where(node => node.Tag is IProject).OrderByDescending(node => node.Level).FirstOrDefault();
            Console.WriteLine("Projects listed: {0}", string.Join(", ", All(tree.Nodes).Where(node => node.Tag is IProject).Select(node => node.Text)));
            if (project != null)
            {
                tree.SelectedNode = project;
            }
            Application.DoEvents();
            if (screenshot != null)
            {
                // About a second of pumping (20 × 50 ms) lets the dialog repaint before the screen
                // is copied.
                for (int i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // The picture of the screen where the dialog is (Xvfb's), as far as the dialog lies on the screen.
                System.Drawing.Rectangle area = System.Drawing.Rectangle.Intersect(dialog.Bounds, Screen.PrimaryScreen.Bounds);
                using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(area.Width, area.Height))
                {
                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(picture))
                    {
                        graphics.CopyFromScreen(area.Location, System.Drawing.Point.Empty, area.Size);
                    }
                    picture.Save(screenshot, System.Drawing.Imaging.ImageFormat.Png);
                }
                Console.WriteLine("Picture saved: {0}", screenshot);
            }
            Click("openSplitButton", dialog);
            Console.WriteLine("Dialog result: {0}", dialog.DialogResult);
            if (dialog.DialogResult == DialogResult.OK)
            {
                Console.WriteLine("Connection: {0} ({1})", connection.ConnectionName, connection.RMSType);
                Console.WriteLine("Server: {0}", connection.GetSelectedServerName);
                Console.WriteLine("Project: {0} [{1}]", connection.GetSelectedProjectName, connection.GetSelectedProjectInternalCode);
                Console.WriteLine("Connection string: {0}", connection.GetSelectedConnectionString);
            }
            dialog.Close();
            return dialog.DialogResult == DialogResult.OK ? 0 : 1;
        }

        /// <summary>
        /// Depth-first, each node before its children: A with children B and C, then D, gives A, B,
        /// C, D.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in All(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        private static object Field(string name, Form dialog)
        {
            // The designers keep a control in a field, or (VB's WithEvents) behind a property of its name.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo field = dialog.GetType().GetField(name, flags);
            return field != null ? field.GetValue(dialog) : dialog.GetType().GetProperty(name, flags).GetValue(dialog);
        }

        private static void Type(string field, Form dialog, string text)
        {
            Control control = (Control)Field(field, dialog);
            // Focusing first, then setting Text, raises the control's focus events before
            // TextChanged; DoEvents runs the queued handlers before the next field.
            control.Focus();
            control.Text = text;
            Application.DoEvents();
        }

        private static void Click(string field, Form dialog)
        {
            ((IButtonControl)Field(field, dialog)).PerformClick();
            Application.DoEvents();
        }
    }
}
