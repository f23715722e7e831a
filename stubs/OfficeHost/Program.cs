// Example host (stand-in for Word's and Excel's part): loads a VSTO Word or Excel add-in as the
// application does, clicks its ribbon buttons and right-click menu entries, and prints the document's
// content controls (Word) or the sheet (Excel) after each click.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeHost
{
    public static class Program
    {
        private const string Usage = "usage: OfficeHost.exe <add-in .dll> <button name | buttons | rightclick | menu:CAPTION> ...\n"
            + "  menu:CAPTION clicks the right-click entry with that caption (or tag)\n"
            + "  Word:  type:TEXT | end | close | saveas:FILE | select:TEXT\n"
            + "  Excel: open:FILE (tab-separated rows) | select:ROW,COLUMN | sheet";

        private static Word.Application application;
        private static Excel.Application excel;

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine(Usage);
                return 2;
            }

            // As Word does, the add-in's own folder is searched for the assemblies it needs. Mono has
            // no WPF: an add-in asking for PresentationFramework gets the message box stand-in.
            string addInFolder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string name = new AssemblyName(e.Name).Name;
                string file = name == "PresentationFramework"
                    ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OfficeHost.PresentationFramework.dll")
                    : Path.Combine(addInFolder, name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };

            Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(args[0]));
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Types built on WPF do not load under Mono; the add-in class does.
                types = ex.Types.Where(type => type != null).ToArray();
            }
            Type addInType = types.First(type => type.GetCustomAttributes(typeof(StartupObjectAttribute), false).Length > 0);
            // The add-in's constructor names the application it is made for (its factory).
            AddInBase addIn;
            if (addInType.GetConstructors()[0].GetParameters()[0].ParameterType == typeof(Microsoft.Office.Tools.Excel.ApplicationFactory))
            {
                excel = new Excel.Application();
                excel.Open(string.Empty, "Book1");
                addIn = (AddInBase)Activator.CreateInstance(addInType, new Microsoft.Office.Tools.Excel.ApplicationFactory(), new HostServices(excel));
            }
            else
            {
                application = new Word.Application();
                application.Documents.Add();
                addIn = (AddInBase)Activator.CreateInstance(addInType, new Microsoft.Office.Tools.Word.ApplicationFactory(), new HostServices(application));
            }
            addIn.Initialize();
            addIn.FinishInitialization();
            addIn.OnStartup();

            List<RibbonBase> ribbons = addIn.GetRibbonObjects().OfType<RibbonBase>().ToList();
            foreach (RibbonBase ribbon in ribbons)
            {
                ribbon.RaiseLoad();
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    Console.WriteLine("Loaded {0}: tab \"{1}\", {2} buttons", assembly.GetName().Name, Label(tab), Buttons(tab).Count());
                }
            }

            foreach (string command in args.Skip(1))
            {
                Run(ribbons, command);
            }

            addIn.OnShutdown();
            return 0;
        }

        private static void Run(List<RibbonBase> ribbons, string command)
        {
            if (excel != null ? ExcelCommand(command) : WordCommand(command))
            {
                return;
            }

            if (command == "rightclick")
            {
                Console.WriteLine("> right-click the selection");
                Microsoft.Office.Core.CommandBar menu = excel != null ? excel.CommandBars["Cell"] : application.CommandBars["Text"];
                try
                {
                    if (excel != null)
                    {
                        excel.RightClick();
                    }
                    else
                    {
                        application.RightClick();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("  [the right-click ended in {0}: {1}]", ex.GetType().Name, ex.Message);
                }
                Console.WriteLine("  right-click menu \"{0}\":", menu.Name);
                foreach (Microsoft.Office.Core.CommandBarControl control in menu.Controls)
                {
                    Console.WriteLine("  - {0}{1}", control.Caption, control.Tag == null ? string.Empty : " (tag " + control.Tag + ")");
                }
                return;
            }

            if (command.StartsWith("menu:"))
            {
                Microsoft.Office.Core.CommandBar menu = excel != null ? excel.CommandBars["Cell"] : application.CommandBars["Text"];
                Microsoft.Office.Core.CommandBarButton entry = menu.Controls.OfType<Microsoft.Office.Core.CommandBarButton>()
                    .FirstOrDefault(control => control.Caption == command.Substring(5) || control.Tag == command.Substring(5));
                if (entry == null)
                {
                    Console.WriteLine("> {0}: no such entry in the right-click menu", command.Substring(5));
                    return;
                }
                Console.WriteLine("> click right-click entry \"{0}\"", entry.Caption ?? entry.Tag);
                Click(entry.Execute);
                return;
            }

            if (command == "buttons")
            {
                foreach (var button in ribbons.SelectMany(ribbon => ribbon.Tabs).SelectMany(Buttons))
                {
                    Console.WriteLine("  {0} \"{1}\"{2}", button.Item1.Name, Label(button.Item1), button.Item2 ? string.Empty : " (hidden)");
                }
                return;
            }

            var found = ribbons.SelectMany(ribbon => ribbon.Tabs).SelectMany(Buttons).FirstOrDefault(button => button.Item1.Name == command);
            if (found == null)
            {
                Console.WriteLine("> {0}: no such button", command);
                return;
            }
            if (!found.Item2)
            {
                Console.WriteLine("> {0} (\"{1}\"): hidden in the ribbon, not clicked", command, Label(found.Item1));
                return;
            }

            Console.WriteLine("> click {0} (\"{1}\"){2}", command, Label(found.Item1), found.Item1.Enabled ? string.Empty : " (disabled in the ribbon)");
            if (!found.Item1.Enabled)
            {
                return;
            }
            Click(found.Item1.PerformClick);
        }

        /// <summary>
        /// Clicks, then prints what the add-in logged and the document or sheet.
        /// </summary>
        private static void Click(Action click)
        {
            string log = Core.Logging.CoreLog.GetInstance().GetLogPath();
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;
            string logV15 = LogV15Path();
            long loggedV15 = logV15 != null && File.Exists(logV15) ? new FileInfo(logV15).Length : 0;
            try
            {
                click();
            }
            catch (Exception ex) when (ex.Message.Contains("PresentationFramework") || ex is TypeLoadException)
            {
                Console.WriteLine("  [this job opens a WPF window, which Mono cannot show: {0}]", ex.GetType().Name);
            }
            catch (Exception ex)
            {
                Console.WriteLine("  [the click ended in {0}: {1}]", ex.GetType().Name, ex.Message);
            }
            PrintLogged(log, logged);
            PrintLoggedV15(logV15, loggedV15);
            if (excel != null)
            {
                ExcelSheet.Print(excel);
            }
            else
            {
                Print(application.ActiveDocument);
            }
        }

        private static bool ExcelCommand(string command)
        {
            if (command.StartsWith("open:"))
            {
                string file = Path.GetFullPath(command.Substring(5));
                Console.WriteLine("> open workbook {0}", file);
                Excel.Workbook workbook = excel.Open(Path.GetDirectoryName(file), Path.GetFileName(file));
                ExcelSheet.Load(workbook, file);
                ExcelSheet.Print(excel);
                return true;
            }
            if (command.StartsWith("select:"))
            {
                string[] cell = command.Substring(7).Split(',');
                Console.WriteLine("> select row {0}, column {1}", cell[0], cell[1]);
                ((Excel.Range)excel.ActiveSheet.Cells[int.Parse(cell[0]), int.Parse(cell[1])]).Select();
                return true;
            }
            if (command == "sheet")
            {
                Console.WriteLine("> sheet");
                ExcelSheet.Print(excel);
                return true;
            }
            return false;
        }

        private static bool WordCommand(string command)
        {
            if (command.StartsWith("saveas:"))
            {
                string file = Path.GetFullPath(command.Substring(7));
                Console.WriteLine("> save the document as {0}", file);
                application.ActiveDocument.Path = Path.GetDirectoryName(file);
                application.ActiveDocument.Name = Path.GetFileName(file);
                return true;
            }
            if (command.StartsWith("select:"))
            {
                Console.WriteLine("> select \"{0}\"", command.Substring(7));
                object start = application.ActiveDocument.Range(ref Missing, ref Missing).Text.IndexOf(command.Substring(7), StringComparison.Ordinal);
                object end = (int)start + command.Substring(7).Length;
                application.ActiveDocument.Range(ref start, ref end).Select();
                return true;
            }
            if (command.StartsWith("type:"))
            {
                Console.WriteLine("> type \"{0}\"", command.Substring(5));
                application.Selection.TypeText(command.Substring(5));
                return true;
            }
            if (command == "end")
            {
                Console.WriteLine("> cursor to the end of the document");
                object end = application.ActiveDocument.Length - 1;
                application.ActiveDocument.Range(ref end, ref end).Select();
                return true;
            }
            if (command == "close")
            {
                Console.WriteLine("> close the document");
                application.ActiveDocument = null;
                return true;
            }
            return false;
        }

        private static object Missing = Type.Missing;

        /// <summary>
        /// The log file of the RAT add-ins (Cake.Utilities' LogV15, when the add-in uses it).
        /// </summary>
        private static string LogV15Path()
        {
            Type logType = AppDomain.CurrentDomain.GetAssemblies().Select(loaded => loaded.GetType("Cake.Utilities.LogV15", false)).FirstOrDefault(type => type != null);
            object instance = logType?.GetMethod("GetInstance").Invoke(null, null);
            return (string)logType?.GetMethod("GetLogPath").Invoke(instance, null);
        }

        /// <summary>
        /// The first line of each exception the add-in wrote to its LogV15 log during the click.
        /// </summary>
        private static void PrintLoggedV15(string log, long from)
        {
            if (log == null)
            {
                log = LogV15Path();
            }
            if (log == null || !File.Exists(log))
            {
                return;
            }
            using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                stream.Seek(from, SeekOrigin.Begin);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split('\t');
                    if (fields.Length >= 4 && fields[1] == "Error" && !fields[3].StartsWith("****"))
                    {
                        Console.WriteLine("  [logged to {0}: {1}]", Path.GetFileName(log), fields[3]);
                    }
                }
            }
        }

        /// <summary>
        /// The messages of the exceptions the add-in wrote to its log during the click.
        /// </summary>
        private static void PrintLogged(string log, long from)
        {
            if (!File.Exists(log))
            {
                return;
            }
            using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                stream.Seek(from, SeekOrigin.Begin);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.StartsWith("--- Exception message: "))
                    {
                        Console.WriteLine("  [logged to {0}: {1}]", Path.GetFileName(log), line.Substring(23));
                    }
                }
            }
        }

        /// <summary>
        /// The tab's buttons, in menus too, each with whether Word shows it.
        /// </summary>
        private static IEnumerable<Tuple<RibbonButton, bool>> Buttons(RibbonTab tab)
        {
            foreach (RibbonGroup group in tab.Groups)
            {
                foreach (var button in Buttons(group.Items, tab.Visible && group.Visible))
                {
                    yield return button;
                }
            }
        }

        private static IEnumerable<Tuple<RibbonButton, bool>> Buttons(IEnumerable<RibbonControl> items, bool visible)
        {
            foreach (RibbonControl item in items)
            {
                if (item is RibbonButton button)
                {
                    yield return Tuple.Create(button, visible && button.Visible);
                }
                else if (item is RibbonMenu menu)
                {
                    foreach (var inner in Buttons(menu.Items, visible && menu.Visible))
                    {
                        yield return inner;
                    }
                }
            }
        }

        private static void Print(Word.Document document)
        {
            if (document == null)
            {
                Console.WriteLine("  (no document open)");
                return;
            }
            Console.WriteLine("  content controls: {0}", document.ContentControls.Count);
            foreach (Word.ContentControl control in document.ContentControls)
            {
                string text = control.Range.Text;
                string shown = text.Trim('\r', '\a').Length > 0 ? "\"" + Visible(text) + "\"" : "placeholder \"" + control.Placeholder + "\"";
                Console.WriteLine("  - {0} tag={1}", control.Type, control.Tag);
                Console.WriteLine("    text: {0}", shown);
            }
        }

        /// <summary>
        /// The label as Word shows it ("&&" stands for one "&").
        /// </summary>
        private static string Label(RibbonComponent component)
        {
            return component.Label?.Replace("&&", "&");
        }

        private static string Visible(string text)
        {
            return text.Replace("\r", "¶").Replace("\a", "¤").Replace("\f", "<page break>").Replace("\u0001", "<chart>");
        }
    }
}
