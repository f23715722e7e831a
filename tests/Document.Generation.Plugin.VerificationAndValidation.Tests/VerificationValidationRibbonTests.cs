/*
 * Drives the verification-and-validation ribbon with a static Application and ribbon, created once
 * when the class is first used. Each test opens its own document, clicks buttons, and inspects the
 * tagged content controls they insert. The fields are static, so whatever a test leaves behind,
 * including the active document, carries into the next test. For that reason the no-document test
 * opens a new document before it ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Document.Generation.Plugin.VerificationAndValidation.Tests
{
    public class VerificationValidationRibbonTests
    {
        private static readonly Word.Application Application = new Word.Application();
        /// <summary>
        /// Static initializers run in textual order, so Application already exists when LoadAddIn
        /// adds a document to it and starts the add-in.
        /// </summary>
        private static readonly RibbonBase Ribbon = LoadAddIn();

        // Loads the add-in once on the Office stand-in, as Word does (its Globals are write-once).
        private static RibbonBase LoadAddIn()
        {
            // Mono has no WPF: the add-in's message boxes come from the host's stand-in.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => e.Name.StartsWith("PresentationFramework,")
                ? Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OfficeHost.PresentationFramework.dll"))
                : null;
            Application.Documents.Add();
            var addIn = new ThisAddIn(new Microsoft.Office.Tools.Word.ApplicationFactory(), new Services(Application));
            addIn.Initialize();
            addIn.OnStartup();
            return addIn.GetRibbonObjects().OfType<RibbonBase>().Single();
        }

        private static RibbonButton Button(string name)
        {
            // Looks into menus one level deep only, and First throws when no button has that name.
            return Ribbon.Tabs.SelectMany(tab => tab.Groups).SelectMany(group => group.Items)
                .SelectMany(item => item is RibbonMenu menu ? menu.Items : (System.Collections.Generic.IEnumerable<RibbonControl>)new[] { item })
                .OfType<RibbonButton>().First(control => control.Name == name);
        }

        private static Word.ContentControl[] Click(string button)
        {
            Button(button).PerformClick();
            // Returns every content control in the active document, so positions include controls
            // from earlier clicks in the same test.
            return Application.ActiveDocument.ContentControls.Cast<Word.ContentControl>().ToArray();
        }

        [Fact]
        public void ProjectAndStatusDiagramInsertTaggedPlaceholders()
        {
            Application.Documents.Add();

            var project = Click("VerificationProject");
            // The project button adds two controls: a PrintBlock section first, then a Meta value
            // whose placeholder is Project ID.
            Assert.Equal(2, project.Length);
            Assert.StartsWith("PrintBlock($TRC_SEP$)AllContent($TRC_SEP$)", project[0].Tag);
            Assert.StartsWith("Meta($TRC_SEP$)Value($TRC_SEP$)", project[1].Tag);
            Assert.Equal("Project ID", project[1].Placeholder);

            // Selects an empty range at Length - 1 so the diagram is inserted at that point and
            // not over the project controls.
            object end = Application.ActiveDocument.Length - 1;
            Application.ActiveDocument.Range(ref end, ref end).Select();
            var withDiagram = Click("VerificationStatusDiagram");
            // The two project controls come first, so the diagram's chart sits at index 2.
            var chart = withDiagram[2];
            Assert.StartsWith("Chart($TRC_SEP$)Chart Multielement($TRC_SEP$)", chart.Tag);
            // In the tag, the chart's title is followed by the ($TRC_PARM$) and
            // ($TRC_CHARTCONFIG$) markers.
            Assert.Contains("Verification Status($TRC_PARM$)($TRC_CHARTCONFIG$)", chart.Tag);
        }

        [Fact]
        public void ValidationStatusDiagramIsTitledForValidation()
        {
            Application.Documents.Add();

            // Picks the chart by its tag prefix, so the test does not depend on the order of the
            // inserted controls.
            var chart = Click("btnValidationStatusDiagram").Single(control => control.Tag.StartsWith("Chart($TRC_SEP$)"));
            Assert.Equal("Validation Status", chart.Title);
            Assert.Contains("Validation Status($TRC_PARM$)($TRC_CHARTCONFIG$)", chart.Tag);
        }

        [Fact]
        public void ClickWithNoDocumentOpenIsCaught()
        {
            Application.ActiveDocument = null;

            // Record.Exception returns null when nothing is thrown, showing the add-in deals with
            // the missing document itself.
            var error = Record.Exception(() => Button("VerificationStatusDiagram").PerformClick());

            Assert.Null(error);
            // Opens a document again because the static Application is shared with later tests.
            Application.Documents.Add();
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
                return application;
            }
        }
    }
}
