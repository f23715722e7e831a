using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;
using Quarinor.Authoring.Library.Client.Excel.Plugin;

namespace Quarinor.Authoring.Library.Client.Excel.Tests
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Loads the Excel add-in once on the Office stand-in, as Excel does (its Globals are
    /// write-once), gives each test a ribbon of its own (the ribbon keeps the columns setup),
    /// and opens workbooks of requirements in a folder of its own.
    /// </summary>
    public class ExcelFixture : IDisposable
    {
        public static readonly string[] Headers = { "Id", "Text", "Quality level", "Numeric quality", "Quality summary", "Quality date", "Author", "Created", "Modified" };

        public ExcelFixture()
        {
            // Mono has no WPF: the message boxes come from the example host's stand-in.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => e.Name.StartsWith("PresentationFramework,")
                ? Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OfficeHost.PresentationFramework.dll"))
                : null;
            Folder = Path.Combine(Path.GetTempPath(), "rat-excel-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Application = new Excel.Application();
            Application.Open(string.Empty, "Book1");
            ThisAddIn addIn = new ThisAddIn(new Microsoft.Office.Tools.Excel.ApplicationFactory(), new Services(Application));
            addIn.Initialize();
            addIn.OnStartup();
            addIn.GetRibbonObjects().OfType<RibbonBase>().Single().RaiseLoad();
        }

        /// <summary>
        /// A new ribbon, shown (loaded) as Excel shows it.
        /// </summary>
        public RibbonBase NewRibbon()
        {
            Ribbon = new RatPluginRibbonMenu();
            Ribbon.RaiseLoad();
            return Ribbon;
        }

        private readonly System.Collections.Generic.List<string> eqaFiles = new System.Collections.Generic.List<string>();

        public string Folder { get; }

        public Excel.Application Application { get; }

        public RibbonBase Ribbon { get; private set; }

        public Excel.Worksheet Sheet
        {
            get { return Application.ActiveSheet; }
        }

        public ExcelLauncher Launcher
        {
            get { return (ExcelLauncher)Ribbon.GetType().GetField("launcher", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ribbon); }
        }

        /// <summary>
        /// The .eqa file of a workbook, named as the add-in names it.
        /// </summary>
        public string EqaFile(string workbook)
        {
            string file = Path.ChangeExtension(Folder + @"\" + workbook, "eqa");
            eqaFiles.Add(file);
            return file;
        }

        public void Dispose()
        {
            eqaFiles.ForEach(File.Delete);
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Opens a saved workbook whose first rows are the headers and the given requirements (id, text).
        /// </summary>
        public void Open(string workbook, params string[][] requirements)
        {
            // Saved in the folder: Excel tells the add-ins the workbook was opened.
            Application.Open(Folder, workbook);
            for (int column = 0; column < Headers.Length; column++)
            {
                Sheet.Cells[1, column + 1] = Headers[column];
            }
            for (int row = 0; row < requirements.Length; row++)
            {
                Sheet.Cells[row + 2, 1] = requirements[row][0];
                Sheet.Cells[row + 2, 2] = requirements[row][1];
            }
        }

        public string Click(string button)
        {
            return Capture(() => Ribbon.Tabs.SelectMany(tab => tab.Groups).SelectMany(group => group.Items).OfType<RibbonButton>()
                .First(control => control.Name == button).PerformClick());
        }

        /// <summary>
        /// What the add-in's message boxes said while the action ran.
        /// </summary>
        public static string Capture(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter said = new StringWriter();
            Console.SetOut(said);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return said.ToString();
        }

        private class Services : IServiceProvider
        {
            private readonly Excel.Application application;

            public Services(Excel.Application application)
            {
                this.application = application;
            }

            public object GetService(Type serviceType)
            {
                return application;
            }
        }
    }
}
