/*
 * Runs the Word add-in end to end on a Word object model. The add-in is started and its ribbon
 * loaded, a sentence is typed into a document given a path and name, and one word of it is
 * selected. Clicking the Authoring button starts the launcher, whose connection attempt fails. The
 * test reads that failure from the redirected console and checks the document text is left as
 * typed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace Quarinor.Authoring.Library.Client.Word.Plugin.Tests
{
    using Word = Microsoft.Office.Interop.Word;

    public class WordAddInTests
    {
        [Fact]
        public void AuthoringTheSelectionOfASavedDocumentStartsTheLauncherWhichIsRefusedWithoutTheSesServer()
        {
            // Mono has no WPF: the launcher's message boxes come from the example host's stand-in.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => e.Name.StartsWith("PresentationFramework,")
                ? Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OfficeHost.PresentationFramework.dll"))
                : null;
            var application = new Word.Application();
            Word.Document document = application.Documents.Add();
            var addIn = new ThisAddIn(new Microsoft.Office.Tools.Word.ApplicationFactory(), new OfficeHost.HostServices(application));
            addIn.Initialize();
            addIn.OnStartup();
            RibbonBase ribbon = addIn.GetRibbonObjects().OfType<RibbonBase>().Single();
            ribbon.RaiseLoad();
            application.Selection.TypeText("The pump shall stop.");
            // Giving the document a path and name makes it count as saved, which the test's
            // scenario needs before the button is clicked.
            document.Path = Path.GetTempPath();
            document.Name = "pump.docx";
            // Characters 4 to 8 of the typed sentence select the word pump. The ints are boxed
            // into object variables because Range takes its arguments by ref.
            object start = 4;
            object end = 8;
            document.Range(ref start, ref end).Select();

            // The console is swapped for a StringWriter and restored in finally, so a failing
            // click cannot leave later tests writing into it.
            TextWriter console = Console.Out;
            var said = new StringWriter();
            Console.SetOut(said);
            try
            {
                // Under Mono the launcher's closing of 011's WPF splash then fails (Mono's WindowsBase has no Dispatcher.Invoke(Action)).
                Record.Exception(() => ribbon.Tabs.SelectMany(tab => tab.Groups).SelectMany(group => group.Items).OfType<RibbonButton>()
                    .Single(button => button.Name == "btnAuthoring").PerformClick());
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("The connection with the SES server could not be made (port 16555 at 127.0.0.1)", said.ToString());
            // Range with two Missing arguments spans the whole document. TrimEnd drops the
            // trailing paragraph mark, leaving only the typed sentence.
            Assert.Equal("The pump shall stop.", document.Range(ref Missing, ref Missing).Text.TrimEnd('\r'));
        }

        /// <summary>
        /// A field rather than a constant, because Range's ref parameters need an assignable
        /// variable.
        /// </summary>
        private static object Missing = Type.Missing;
    }
}
