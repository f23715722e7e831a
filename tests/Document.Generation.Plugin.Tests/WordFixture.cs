/*
 * Starts the Word add-in once against a Word.Application and offers tests two helpers: a lookup of
 * ribbon controls by name, and a click that returns the document's content controls. The
 * constructor first registers an assembly resolver and opens a document. It then runs Initialize
 * and OnStartup before reading the ribbon, so every test in a class using this fixture shares the
 * same Application and ribbon. Tests open their own document with NewDocument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;

namespace Document.Generation.Plugin.Tests
{
    /// <summary>
    /// Loads the add-in once on the Office stand-in, as Word does (its Globals are write-once).
    /// </summary>
    public class WordFixture
    {
        public WordFixture()
        {
            // Mono has no WPF: the add-in's message boxes come from the host's stand-in.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => e.Name.StartsWith("PresentationFramework,")
                ? Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OfficeHost.PresentationFramework.dll"))
                : null;
            Application = new Word.Application();
            Application.Documents.Add();
            // The service provider returns this same Application for any request, so the add-in
            // drives the instance the tests inspect.
            ThisAddIn addIn = new ThisAddIn(new Microsoft.Office.Tools.Word.ApplicationFactory(), new Services(Application));
            addIn.Initialize();
            addIn.OnStartup();
            // Single requires exactly one ribbon among the add-in's ribbon objects; construction
            // throws otherwise.
            Ribbon = addIn.GetRibbonObjects().OfType<RibbonBase>().Single();
        }

        public Word.Application Application { get; }

        public RibbonBase Ribbon { get; }

        public T Control<T>(string name) where T : RibbonControl
        {
            // Searches every tab and group, with menus flattened, and returns the first control of
            // type T with that name; First throws if none matches.
            return Ribbon.Tabs.SelectMany(tab => tab.Groups).SelectMany(group => Flatten(group.Items))
                .OfType<T>().First(control => control.Name == name);
        }

        private static IEnumerable<RibbonControl> Flatten(IEnumerable<RibbonControl> items)
        {
            // Recurses through menus at any depth and yields only their items, never the menu
            // control itself.
            return items.SelectMany(item => item is RibbonMenu menu ? Flatten(menu.Items) : new[] { item });
        }

        public Word.Document NewDocument()
        {
            return Application.Documents.Add();
        }

        public Word.ContentControl[] Click(string button)
        {
            Control<RibbonButton>(button).PerformClick();
            // Returns all content controls in the active document, not only new ones, so controls
            // from earlier clicks in the same test are included.
            return Application.ActiveDocument.ContentControls.Cast<Word.ContentControl>().ToArray();
        }

        private class Services : IServiceProvider
        {
            private readonly Word.Application application;

            public Services(Word.Application application)
            {
                this.application = application;
            }

            public object GetService(Type serviceType)
            {
                // Ignores the requested type: every lookup returns the application.
                return application;
            }
        }
    }
}
