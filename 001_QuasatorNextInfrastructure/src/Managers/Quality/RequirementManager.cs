/*
 * Creates the requirement that authoring and quality work on and attaches it to the session's
 * current module. The outcome is reported as a Result instead of being thrown.
 */
using System;
using Cake.Engine;
using Quarinor.Bll;
using Quarinor.Face.Authoring;
using Quarinor.IndividualMetrics;
using static Quarinor.Dal.IrqaRequisite;
using Quasator.Next.Infrastructure.Session;
using Quarinor.Face;
using Cake.Utilities;
using Cake.Next.Domain.Core;

namespace Quasator.Next.Infrastructure.Managers.Quality
{
    public class RequirementManager
    {
        public RequirementManager()
        {
        }

        public Result<bool, AppError> Init(SesNextSession session, string requirementText)
        {
            try
            {
                session.QualityManager.Requirement = new AuthoringRequirement(session.QualityManager.Module as AuthoringBlock, requirementText);

                ((AuthoringBlock)session.QualityManager.Module).AddBlockRequirement(session.QualityManager.Requirement, false);

                session.DataBaseManager.RequirementsAuthoringRepository.InitRequirement(session.Engine, session.QualityManager.Requirement, default, false);
                // The work product code is the current local time in ticks as a decimal string,
                // assigned after InitRequirement.
                session.QualityManager.Requirement.WorkProductInternalCode = DateTime.Now.Ticks.ToString();

                return Result<bool, AppError>.Success(true);
            }
            catch (Exception)
            {
                return Result<bool, AppError>.Failure(new AppError("INIT_FAIL", "An error occurred while initializing the requirement."));
            }
        }
    }
}
