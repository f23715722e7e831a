using KnowledgeManager.PL;

namespace Cake.DomainReuser
{
    public partial class KnowledgeManagerBaseUserControlWPF : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF
    {
    }
}
