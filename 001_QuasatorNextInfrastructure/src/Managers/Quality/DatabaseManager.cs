/*
 * Reads a database row by id through the session's repository and turns it into an
 * AuthoringDatabase. The row's nullable type, DSN, name, user and password columns are used, with
 * an empty string in the fourth position.
 */
using Quasator.Next.Infrastructure.Session;

namespace Quasator.Next.Infrastructure.Managers.Quality
{
    public class DatabaseManager
    {
        public Quarinor.Face.Authoring.AuthoringDatabase BuildDatabaseFromRow(Quarinor.Dal.IrqaDatabase.IrqaDatabaseRow db)
        {
            return new Quarinor.Face.Authoring.AuthoringDatabase(db.NullableType, db.NullableDSNName, db.NullableName, string.Empty, db.NullableDB_user, db.NullableDB_password);
        }

        public Quarinor.Face.Authoring.AuthoringDatabase GetAuthoringDatabase(int databaseId, SesNextSession session, out int? id)
        {
            // When no row matches databaseId, both the result and id stay null.
            id = null;
            Quarinor.Face.Authoring.AuthoringDatabase result = null;
            Quarinor.Dal.IrqaDatabase.IrqaDatabaseRow databaseRow = session.DataBaseManager.DatabaseRepository.GetDatabaseByID(databaseId, null);
            if (databaseRow != null)
            {
                result = BuildDatabaseFromRow(databaseRow);
                id = databaseRow.id;
            }

            return result;
        }
    }
}
