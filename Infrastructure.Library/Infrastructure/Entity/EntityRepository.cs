/*
 * Gives generic create, read, update and delete over one table of AppDbContext and wraps every
 * answer in a Result, so callers never see an exception. Any thrown exception becomes an AppError
 * coded DatabaseError that carries the exception message, and an id with no row becomes NotFound.
 * List and predicate reads use AsNoTracking and return detached rows. GetById, the id-based
 * Update, Delete and the snapshot methods go through FindAsync, and the entity they find stays
 * tracked by the shared context. Create detaches the entity it saved, while Update(T) leaves its
 * entity tracked.
 */
using System.Linq.Expressions;
using Cake.Next.Domain.Core;
using Domain.Entity;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Entity;

/// <summary>
/// Reads and updates the rows of one entity table of AppDbContext.
/// </summary>
public class EntityRepository<T> : IEntityRepository<T> where T : class
{
    /// <summary>
    /// Each repository holds one context, so all its methods share one change tracker, and entities
    /// found by id stay attached across calls.
    /// </summary>
    private readonly AppDbContext _context;

    public EntityRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<IEnumerable<T>, AppError>> GetAll()
    {
        try
        {
            return Result<IEnumerable<T>, AppError>.Success(await _context.Set<T>().AsNoTracking().ToListAsync());
        }
        catch (Exception ex)
        {
            return Result<IEnumerable<T>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<T, AppError>> GetById(int id)
    {
        try
        {
            // FindAsync checks the tracker before it queries, and a missing row gives a Success
            // whose value is null, not NotFound.
            return Result<T, AppError>.Success((await _context.Set<T>().FindAsync(id))!);
        }
        catch (Exception ex)
        {
            return Result<T, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<T, AppError>> FirstOrDefault(Expression<Func<T, bool>> predicate)
    {
        try
        {
            // No match gives a Success that carries null.
            return Result<T, AppError>.Success((await _context.Set<T>().AsNoTracking().FirstOrDefaultAsync(predicate))!);
        }
        catch (Exception ex)
        {
            return Result<T, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<T, AppError>> Update(T entity)
    {
        try
        {
            // Update marks every column modified and writes the whole row. If the context already
            // tracks another instance with this key, for example one from GetById, it throws, and
            // the call answers DatabaseError.
            _context.Set<T>().Update(entity);
            await _context.SaveChangesAsync();
            return Result<T, AppError>.Success(entity);
        }
        catch (Exception ex)
        {
            return Result<T, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<IEnumerable<T>, AppError>> GetByFilter(Expression<Func<T, bool>> filter)
    {
        try
        {
            return Result<IEnumerable<T>, AppError>.Success(await _context.Set<T>().AsNoTracking().Where(filter).ToListAsync());
        }
        catch (Exception ex)
        {
            return Result<IEnumerable<T>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<T, AppError>> FirstOrDefault<TKey>(Expression<Func<T, bool>> filter, Expression<Func<T, TKey>> orderBy, bool descending = false)
    {
        try
        {
            var rows = _context.Set<T>().AsNoTracking().Where(filter);
            // The sort runs after the filter, so descending true returns the matching row with the
            // largest sort value, for example the latest LastModificationDate.
            rows = descending ? rows.OrderByDescending(orderBy) : rows.OrderBy(orderBy);
            return Result<T, AppError>.Success((await rows.FirstOrDefaultAsync())!);
        }
        catch (Exception ex)
        {
            return Result<T, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<T, AppError>> Create(T entity)
    {
        try
        {
            _context.Set<T>().Add(entity);
            await _context.SaveChangesAsync();
            // Detaching after the save lets a later Update with another instance of the same key
            // proceed; any key the database generated has already been written back into entity.
            _context.Entry(entity).State = EntityState.Detached;
            return Result<T, AppError>.Success(entity);
        }
        catch (Exception ex)
        {
            return Result<T, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<bool, AppError>> Delete(int id)
    {
        try
        {
            var entity = await _context.Set<T>().FindAsync(id);
            if (entity == null)
            {
                return Result<bool, AppError>.Failure(NotFound(id));
            }
            _context.Set<T>().Remove(entity);
            await _context.SaveChangesAsync();
            return Result<bool, AppError>.Success(true);
        }
        catch (Exception ex)
        {
            return Result<bool, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<int, AppError>> DeleteAll(Expression<Func<T, bool>>? filter = null)
    {
        try
        {
            // ExecuteDeleteAsync runs one DELETE in the database, bypasses the change tracker and
            // returns the row count. With no filter, every row of the table goes, and instances
            // the context already tracks are not updated.
            return Result<int, AppError>.Success(await _context.Set<T>().Where(filter ?? (_ => true)).ExecuteDeleteAsync());
        }
        catch (Exception ex)
        {
            return Result<int, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }
    public async Task<Result<IEnumerable<T>, AppError>> GetByIds(IEnumerable<int> ids)
    {
        try
        {
            // The ids are copied once into a list the query can translate, and an empty list
            // yields no rows. The type needs an int property named Id; otherwise translation fails
            // and a DatabaseError comes back.
            var wanted = ids.ToList();
            return Result<IEnumerable<T>, AppError>.Success(await _context.Set<T>().AsNoTracking()
                .Where(e => wanted.Contains(EF.Property<int>(e, "Id"))).ToListAsync());
        }
        catch (Exception ex)
        {
            return Result<IEnumerable<T>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<T, AppError>> Update(int id, PartialEntity<T> partialEntity)
    {
        try
        {
            var entity = await _context.Set<T>().FindAsync(id);
            if (entity == null)
            {
                return Result<T, AppError>.Failure(NotFound(id));
            }
            // ApplyTo changes the tracked instance, and SaveChangesAsync then writes only the
            // properties the tracker sees as changed.
            partialEntity.ApplyTo(entity);
            await _context.SaveChangesAsync();
            return Result<T, AppError>.Success(entity);
        }
        catch (Exception ex)
        {
            return Result<T, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<byte[], AppError>> GetSnapshotById(int id)
    {
        try
        {
            var entity = await _context.Set<T>().FindAsync(id);
            return entity == null
                ? Result<byte[], AppError>.Failure(NotFound(id))
                : Result<byte[], AppError>.Success((byte[])_context.Entry(entity).Property(SnapshotColumn).CurrentValue!);
        }
        catch (Exception ex)
        {
            return Result<byte[], AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public Task<Result<bool, AppError>> SetSnapshot(int id, byte[] snapshot) => WriteSnapshot(id, snapshot);

    /// <summary>
    /// Clearing a snapshot writes null into the column; the row itself stays.
    /// </summary>
    public Task<Result<bool, AppError>> DeleteSnapshot(int id) => WriteSnapshot(id, null);

    /// <summary>
    /// The snapshot is the entity's Snapshot column; an entity without one answers a database error.
    /// </summary>
    private const string SnapshotColumn = "Snapshot";

    private async Task<Result<bool, AppError>> WriteSnapshot(int id, byte[]? snapshot)
    {
        try
        {
            var entity = await _context.Set<T>().FindAsync(id);
            if (entity == null)
            {
                return Result<bool, AppError>.Failure(NotFound(id));
            }
            // Setting CurrentValue on the tracked entry marks just this property modified, so the
            // save updates only the snapshot column.
            _context.Entry(entity).Property(SnapshotColumn).CurrentValue = snapshot;
            await _context.SaveChangesAsync();
            return Result<bool, AppError>.Success(true);
        }
        catch (Exception ex)
        {
            return Result<bool, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    /// <summary>
    /// For example, with T as WorkproductEntity and id 7, the message reads "No WorkproductEntity
    /// with id 7."
    /// </summary>
    private static AppError NotFound(int id) => new("NotFound", $"No {typeof(T).Name} with id {id}.");
}
