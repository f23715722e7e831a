/*
 * Dialog form built from designer controls, whose Init only passes the data store to the base
 * form's Init and returns its result.
 */
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes {
  public partial class ArtifactType : KnowledgeManagerBaseForm {
    public ArtifactType() {
			InitializeComponent();
		}
		
		public bool Init( DataStore dataStore ) {
			return base.Init( dataStore );
		}
	}
}
