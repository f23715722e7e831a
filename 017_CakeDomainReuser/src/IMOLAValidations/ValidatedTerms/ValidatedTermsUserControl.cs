using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Cake.DomainReuser.IMOLAValidations.ValidatedTerms
{
    /// <summary>
    /// The terms the quality checkers sent back: each artifact's term, its identifier and whether it was revised.
    /// </summary>
    public class ValidatedTermsUserControl : UserControl
    {
        private readonly DataGrid termsGrid = new DataGrid { IsReadOnly = true, AutoGenerateColumns = true };

        public ValidatedTermsUserControl()
        {
            Content = termsGrid;
        }

        public void Init(List<SRL.Artifact> artifacts)
        {
            termsGrid.ItemsSource = artifacts == null
                ? null
                : artifacts.Select(artifact => artifact.GetTerm()).Where(term => term != null)
                    .Select(term => new { Term = term.Name, Identifier = term.GetIdentifier(), term.Revised }).ToList();
        }
    }
}
