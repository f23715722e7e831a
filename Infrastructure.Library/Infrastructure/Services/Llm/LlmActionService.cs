/*
 * Stores the results of assistant actions for a document and reads them back by document, action
 * type and user, newest first, or by id; deletion runs straight in the database.
 */
using Cake.Next.Domain.Core;
using Domain.Entity.Entities.Llm;
using Domain.Services.Llm;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Services.Llm;

/// <summary>
/// The results of the assistant's functions saved for a document (module), over AppDbContext.
/// </summary>
public class LlmActionService : ILlmActionService
{
    private readonly AppDbContext _context;

    public LlmActionService(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<LlmActionEntity, AppError>> CreateActionAsync(int documentId, string actionType, string resultData, string user)
    {
        // Only the document id is checked: a zero or negative id fails before anything is written,
        // while the other values are stored as given.
        if (documentId <= 0)
        {
            return Result<LlmActionEntity, AppError>.Failure(new AppError("InvalidDocument", "The action needs a document."));
        }

        var action = new LlmActionEntity
        {
            DocumentId = documentId,
            ActionType = actionType,
            ResultData = resultData,
            User = user,
            ExecutionDate = DateTime.UtcNow
        };
        _context.LlmActions.Add(action);
        await _context.SaveChangesAsync();
        // The returned entity carries the Id set by the save.
        return Result<LlmActionEntity, AppError>.Success(action);
    }

    public async Task<Result<IEnumerable<LlmActionEntity>, AppError>> GetActionsForDocumentAsync(int documentId, string actionType, string user)
    {
        var actions = await _context.LlmActions.AsNoTracking()
            .Where(a => a.DocumentId == documentId && a.ActionType == actionType && a.User == user)
            .OrderByDescending(a => a.ExecutionDate).ThenByDescending(a => a.Id)
            .ToListAsync();
        return Result<IEnumerable<LlmActionEntity>, AppError>.Success(actions);
    }

    public async Task<Result<LlmActionEntity, AppError>> GetActionByIdAsync(int actionId)
    {
        var action = await _context.LlmActions.AsNoTracking().FirstOrDefaultAsync(a => a.Id == actionId);
        return action == null
            ? Result<LlmActionEntity, AppError>.Failure(NotFound(actionId))
            : Result<LlmActionEntity, AppError>.Success(action);
    }

    public async Task<Result<bool, AppError>> DeleteActionAsync(int actionId)
    {
        // ExecuteDeleteAsync removes the row without loading it; zero affected rows means the id
        // did not exist, which gives NotFound.
        var deleted = await _context.LlmActions.Where(a => a.Id == actionId).ExecuteDeleteAsync();
        return deleted == 0
            ? Result<bool, AppError>.Failure(NotFound(actionId))
            : Result<bool, AppError>.Success(true);
    }

    private static AppError NotFound(int id)
    {
        return new AppError("NotFound", $"No action with id {id}.");
    }
}
