using System.Linq.Expressions;
using Cake.Next.Domain.Core;

namespace Domain.Entity;

/// <summary>
/// Reads and updates the rows of one entity table.
/// </summary>
public interface IEntityRepository<T> where T : class
{
    Task<Result<IEnumerable<T>, AppError>> GetAll();

    /// <summary>
    /// A missing row is a success with a null value.
    /// </summary>
    Task<Result<T, AppError>> GetById(int id);

    /// <summary>
    /// The first row the predicate holds for; none is a success with a null value.
    /// </summary>
    Task<Result<T, AppError>> FirstOrDefault(Expression<Func<T, bool>> predicate);

    Task<Result<T, AppError>> Update(T entity);

    Task<Result<IEnumerable<T>, AppError>> GetByFilter(Expression<Func<T, bool>> filter);

    /// <summary>
    /// The first row of the filter in the given order; none is a success with a null value.
    /// </summary>
    Task<Result<T, AppError>> FirstOrDefault<TKey>(Expression<Func<T, bool>> filter, Expression<Func<T, TKey>> orderBy, bool descending = false);

    /// <summary>
    /// Adds the row; the entity given back carries its new id.
    /// </summary>
    Task<Result<T, AppError>> Create(T entity);

    /// <summary>
    /// A missing row is a failure.
    /// </summary>
    Task<Result<bool, AppError>> Delete(int id);

    /// <summary>
    /// Deletes the rows of the filter (all rows without one) and gives their number.
    /// </summary>
    Task<Result<int, AppError>> DeleteAll(Expression<Func<T, bool>>? filter = null);

    /// <summary>
    /// The rows of the ids that exist.
    /// </summary>
    Task<Result<IEnumerable<T>, AppError>> GetByIds(IEnumerable<int> ids);

    /// <summary>
    /// Writes the properties the partial entity sets; a missing row is a failure.
    /// </summary>
    Task<Result<T, AppError>> Update(int id, PartialEntity<T> partialEntity);

    /// <summary>
    /// The row's snapshot (its image, null when it has none); a missing row is a failure.
    /// </summary>
    Task<Result<byte[], AppError>> GetSnapshotById(int id);

    Task<Result<bool, AppError>> SetSnapshot(int id, byte[] snapshot);

    Task<Result<bool, AppError>> DeleteSnapshot(int id);
}
