/*
 * Maps a project row, fetched by id, to an AuthoringProject tied to the session's current
 * database, with every quality capability enabled.
 */
using Quasator.Next.Infrastructure.Session;
using Quarinor.Face;
using Quarinor.Face.Authoring;

namespace Quasator.Next.Infrastructure.Managers.Quality
{
    public class ProjectManager
    {
        public AuthoringProject BuildProjectFromRow(Quarinor.Dal.IrqaProject.IrqaProjectRow project, IDatabase database)
        {
            return new AuthoringProject(database, project.NullablePath, project.NullableName, project.NullableInternalCode, project.NullableLogin
                                        , canExecuteQualityGui: true, canViewQuality: true, canPerformWsAssessment: true, canSeeEvolution: true, hasQA: true);
        }

        public AuthoringProject GetAuthoringProject(int projectId, SesNextSession session, out int? id, out string nullablePath)
        {
            // Both out values stay null when no row is found.
            id = null;
            nullablePath = null;
            AuthoringProject result = null;
            Quarinor.Dal.IrqaProject.IrqaProjectRow projectRow = session.DataBaseManager.ProjectRepository.GetProjectByID(projectId, null);
            if (projectRow != null)
            {
                nullablePath = projectRow.NullablePath;
                result = BuildProjectFromRow(projectRow, session.QualityManager.Database);
                // The returned id is not projectId. It is the id found by the row's internal code
                // within session.QualityManager.DatabaseId, so the caller must have set the
                // database on QualityManager first.
                id = session.DataBaseManager.ProjectRepository.GetIdByInternalCodeAndDatabaseId(projectRow.NullableInternalCode, session.QualityManager.DatabaseId);
            }
            return result;
        }
    }
}
