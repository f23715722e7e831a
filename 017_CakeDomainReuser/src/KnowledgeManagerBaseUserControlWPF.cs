using KnowledgeManager.PL;

namespace Cake.DomainReuser
{
    public class KnowledgeManagerBaseUserControlWPF : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF
    {
    }
}
