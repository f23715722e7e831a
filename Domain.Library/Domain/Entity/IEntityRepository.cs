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
}
