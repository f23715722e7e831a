// Example host (stand-in for Word's part): loads a VSTO Word add-in as Word does, clicks its ribbon
// buttons and prints the document's content controls after each click.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: OfficeHost.exe <add-in .dll> <button name | buttons | type:TEXT | end | close> ...");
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

            Word.Application application = new Word.Application();
            application.Documents.Add();
            Microsoft.Office.Tools.Word.ApplicationFactory factory = new Microsoft.Office.Tools.Word.ApplicationFactory();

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
            AddInBase addIn = (AddInBase)Activator.CreateInstance(addInType, factory, new HostServices(application));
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
                Run(application, ribbons, command);
            }

            addIn.OnShutdown();
            return 0;
        }

        private static void Run(Word.Application application, List<RibbonBase> ribbons, string command)
        {
            if (command.StartsWith("type:"))
            {
                Console.WriteLine("> type \"{0}\"", command.Substring(5));
                application.Selection.TypeText(command.Substring(5));
                return;
            }
            if (command == "end")
            {
                Console.WriteLine("> cursor to the end of the document");
                object end = application.ActiveDocument.Length - 1;
                application.ActiveDocument.Range(ref end, ref end).Select();
                return;
            }
            if (command == "close")
            {
                Console.WriteLine("> close the document");
                application.ActiveDocument = null;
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
                Console.WriteLine("> {0} (\"{1}\"): hidden in Word's ribbon, not clicked", command, Label(found.Item1));
                return;
            }

            Console.WriteLine("> click {0} (\"{1}\")", command, Label(found.Item1));
            string log = Core.Logging.CoreLog.GetInstance().GetLogPath();
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;
            try
            {
                found.Item1.PerformClick();
            }
            catch (Exception ex) when (ex.Message.Contains("PresentationFramework"))
            {
                Console.WriteLine("  [this job opens a WPF window, which Mono cannot show: {0}]", ex.GetType().Name);
            }
            catch (Exception ex)
            {
                Console.WriteLine("  [the click ended in {0}: {1}]", ex.GetType().Name, ex.Message);
            }
            PrintLogged(log, logged);
            Print(application.ActiveDocument);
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
