/*
 * Builds AuthoringBlock objects for a module, either directly from a block row or by loading the
 * module and its block row and recording them on the session's QualityManager. Every block is
 * created with all quality capabilities switched on.
 */
using Quasator.Next.Infrastructure.Session;
using SRL.Mappings.SESContent;
using SRL.Mappings.SESContent.BLL;
using SRL.Mappings.Core;
using Cake.Engine;
using Quarinor.Face;

namespace Quasator.Next.Infrastructure.Managers.Quality
{
    public class ModuleManager
    {
        public Quarinor.Face.Authoring.AuthoringBlock BuildBlockFromRow(Quarinor.Dal.IrqaBlock.IrqaBlockRow block, Quarinor.Face.Authoring.AuthoringProject project, string moduleCodeInSource, string name, string location, string description, string url)
        {
            Quarinor.Face.Authoring.AuthoringBlock result = null;
            // A null block row yields null rather than a block.
            if (block != null)
            {
                result = new Quarinor.Face.Authoring.AuthoringBlock(project, block.internalCode, moduleCodeInSource, name, location, description, url
                                                             , canExecuteQualityGui: true, canViewQuality: true, canPerformWsAssessment: true, canSeeEvolution: true, hasQA: true);
            }
            return result;
        }

        public Quarinor.Face.Authoring.AuthoringBlock GetOrCreateAuthoringModule(int moduleId, string codeInSource, string nullablePath, SesNextSession session, out int? id)
        {
            Quarinor.Face.Authoring.AuthoringBlock result = null;
            var module = MappeableElement.LoadMEFromSAS<Module>(codeInSource, session?.Engine);
            var blockRow = session.DataBaseManager.BlockRepository.GetBlockByID(moduleId);

            // Both the loaded module and the block row must exist; otherwise nothing is stored on
            // the session and the result is null.
            if (module != null && blockRow != null)
            {
                // QualityManager.AuthorAndCalculateQuality later reads BlockRow to decide whether
                // metrics exist, and reloads the module from SesModuleCodeInSource when Module is
                // unset.
                session.QualityManager.BlockRow = blockRow;
                session.QualityManager.SesModuleCodeInSource = module.CodeInSource;

                result = new Quarinor.Face.Authoring.AuthoringBlock(session.QualityManager.Project as Quarinor.Face.Authoring.AuthoringProject, blockRow.internalCode, session.QualityManager.SesModuleCodeInSource, blockRow.NullableBlockName, nullablePath, module.Description, module.Url
                                        , canExecuteQualityGui: true, canViewQuality: true, canPerformWsAssessment: true, canSeeEvolution: true, hasQA: true);
            }

            // id is set to moduleId even when no block was built.
            id = moduleId;

            return result;
        }
    }
}
