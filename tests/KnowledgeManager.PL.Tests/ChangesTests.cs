using System.ComponentModel;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Acc;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class ChangesTests
    {
        [Fact]
        public void ATermAddedInARelationshipShowsTheRelationshipSidesAndIsSentAtFirst()
        {
            CAKEEngine engine = new CAKEEngine();
            Term vehicle = engine.AddTerm("Vehicle", engine.NounType);
            Term car = engine.AddTerm("Car", engine.NounType);
            car.AddCluster(engine.AddSemanticItem("Transport", null));
            RSHP rshp = new RSHP(null, false, engine.Semantics_Acc_MetadataCatalog, null, 0, false, false, 0, false, false, false, false, 0, 0, 1);
            KE added = new KE(rshp, car, 2, 0, 0, 0, 2);
            new KE(rshp, vehicle, 1, 0, 0, 0, 1);

            ChangeForPreview change = new ChangeForPreview(added, ExcelExportUtilities.NEW_TERM_IN_TAXONOMY, engine.Semantics_Acc_MetadataCatalog.NameFormat);

            Assert.Equal(new[] { "car", "Transport", "vehicle > car", "Metadata catalog", "" }, new[] { change.Element, change.Cluster, change.Breadcrumb, change.Semantic, change.Changes });
            Assert.True(change.IsChecked);
            string raised = null;
            ((INotifyPropertyChanged)change).PropertyChanged += (s, e) => raised = e.PropertyName;
            change.IsChecked = false;
            Assert.Equal("IsChecked", raised);
        }

        [Fact]
        public void AModifiedTermListsWhatChangedFromTheComparedTerm()
        {
            CAKEEngine engine = new CAKEEngine();
            CAKEEngine compared = new CAKEEngine();
            Term pump = engine.AddTerm("Pump", engine.NounType);
            pump.Parents.Add(engine.AddTerm("Machine", engine.NounType));
            Term oldPump = compared.AddTerm("Pumps", compared.NounType);

            ChangeForPreview change = new ChangeForPreview(pump, new ModifiedCMElement(pump, oldPump), ExcelExportUtilities.UPDATED_TERM, "view");
            ChangeForPreview same = new ChangeForPreview(pump, new ModifiedCMElement(pump, pump), ExcelExportUtilities.UPDATED_TERM, "view");

            Assert.Equal("Name: pumps -> pump; Path: pumps -> machine > pump", change.Changes);
            Assert.Equal("machine > pump", change.Breadcrumb);
            Assert.Equal(string.Empty, same.Changes);
        }
    }
}
