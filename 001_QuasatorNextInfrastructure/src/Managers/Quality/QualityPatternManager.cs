/*
 * Resolves the patterns and pattern groups configured for a module; QualityManager uses them to
 * pick the group and pattern to author against.
 */
using System.Collections.Generic;
using Quarinor.Face;
using Cake.Engine;
using Quarinor.Face.Authoring;
using SRL.Mappings.SESContent.BLL;

namespace Quasator.Next.Infrastructure.Managers.Quality
{
    public class QualityPatternManager
    {

        public QualityPatternManager()
        {
        }

        public void GetAllPatternsAndGroupsFromModuleConfiguration(IBlock block, CAKEEngine engine, out List<Pattern> patterns, out List<Pattern_Group> patternGroups)
        {
            patterns = null;
            patternGroups = null;
            // Only an AuthoringBlock with a non-blank CodeInSource is looked up by code. Any other
            // block, including null, goes to the overload that takes the block itself.
            var moduleCodeInSource = block is AuthoringBlock authoringBlock && !string.IsNullOrWhiteSpace(authoringBlock.CodeInSource) 
                   ? authoringBlock.CodeInSource
                   : null;

            if (!string.IsNullOrWhiteSpace(moduleCodeInSource))
            {
                ModulesConfigurationRepositoryBL.GetPatternsAndPatternGroups(moduleCodeInSource, ref patterns, ref patternGroups, engine);
            }
            else
            {
                ModulesConfigurationRepositoryBL.GetPatternsAndPatternGroups(block, ref patterns, ref patternGroups, engine);
            }
        }
    }
}
