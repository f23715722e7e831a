using System.Collections.Generic;
using Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts;
using Privara.Windows.MVVM.Commands;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The artifact grid's view model as its context menu binds to it: a command the grid assigns after the menu has
    /// bound is told under the name the menu binds to.
    /// </summary>
    public class ArtifactsDataGridViewModelTests
    {
        [Fact]
        public void TemplateCommandsAreToldUnderTheNamesTheMenuBindsTo()
        {
            ArtifactsDataGridViewModel grid = new ArtifactsDataGridViewModel();
            List<string> changed = new List<string>();
            grid.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            grid.ExecuteTemplateGenerationCommand = new DelegateCommand<object>(param => { });
            grid.ManageTemplateGenerationCommand = new DelegateCommand<object>(param => { });

            Assert.Equal(new[] { nameof(grid.ExecuteTemplateGenerationCommand), nameof(grid.ManageTemplateGenerationCommand) }, changed);
        }
    }
}
