/*
 * Loads stored connection configurations and turns each one into a ConnectionDto that holds its
 * parsed module ids and the module DTOs found for those ids. Three of the methods share a path:
 * load entities, parse each serialized module list, collect every referenced id, fetch the modules
 * in one call to the module repository, then attach them to each connection through an id
 * dictionary. A failure while loading connections is returned as a failure. A failed module lookup
 * is not an error and only leaves ModuleDtos empty.
 */
using Domain.Entity;
using Domain.Entity.Entities.Connection;
using Domain.Dto.Module;
using Domain.Repository.Mappeable.Document;
using SRL.Utils; // para StringUtilities.GetValueAsIntegerHashSet
using Infrastructure.QueryUtils; // para AccessLevelExtensions.FilterByModuleAccess
using Quasator.Next.Domain.Services.Document; // Interfaz IConnectionService
using Quasator.Next.Domain.Dtos.Connection; // ConnectionDto en nuevo dominio
using Cake.Next.Domain.Core; // Result<T, TError>

namespace Quasator.Next.Infrastructure.Services.Document;

public class ConnectionService : IConnectionService
{
	private readonly IEntityRepository<ConnectionConfigurationEntity> _connectionRepository;
	private readonly IModuleRepository _moduleRepository;

	public ConnectionService(
		IEntityRepository<ConnectionConfigurationEntity> connectionConfigurationEntity,
		IModuleRepository moduleRepository
	)
	{
		// Both repositories are required up front, so no method needs its own null checks on them.
		_connectionRepository = connectionConfigurationEntity ?? throw new ArgumentNullException(nameof(connectionConfigurationEntity));
		_moduleRepository = moduleRepository ?? throw new ArgumentNullException(nameof(moduleRepository));
	}

	/// <summary>
	/// Connections whose serialized module list parses to null or to an empty set are always
	/// dropped. includeConnectionsWithoutModules only keeps connections whose ids resolved to no
	/// module. The access map is used only when includeModules is true.
	/// </summary>
	public async Task<Result<IEnumerable<ConnectionDto>, Cake.Next.Domain.Core.AppError>> GetConnections(Dictionary<int, Cake.Enums.AccessLevelType>? moduleAccessLevel = null, bool includeModules = true, bool includeConnectionsWithoutModules = false)
	{
		Result<IEnumerable<ConnectionConfigurationEntity>, Cake.Next.Domain.Core.AppError> connectionsResult = await _connectionRepository.GetAll();
		if (connectionsResult.IsFailure) return Result<IEnumerable<ConnectionDto>, Cake.Next.Domain.Core.AppError>.Failure(connectionsResult.Error);

		var allConnections = new List<ConnectionDto>();
		var allConnectionsIdUsedInModules = new HashSet<int>();
		bool success = false;

		foreach (var entity in connectionsResult.Value)
		{
			HashSet<int>? connectionsModuleIds = StringUtilities.GetValueAsIntegerHashSet(entity.SerializedModulesInConnection, ref success);
			// A connection with nothing parsed is never added, so a null ModulesIds cannot reach
			// the attach loop.
			if (connectionsModuleIds != null && connectionsModuleIds.Count() > 0)
			{
				// The union lets one module query serve every connection: A {1,2} and B {2,3} give
				// {1,2,3}.
				allConnectionsIdUsedInModules.UnionWith(connectionsModuleIds);
				allConnections.Add(new ConnectionDto
				{
					Id = entity.Id,
					ModuleDtos = new List<ModuleDto>(),
					ModulesIds = connectionsModuleIds,
					Name = entity.Name,
					Shared = true,
					ConnectorIdentifier = entity.ConnectionTypeAsInteger,
					LastModificationDate = entity.LastModificationDate
				});
			}
		}

		if (includeModules)
		{
			// The access map is passed to the module query. A failure or a null value is ignored,
			// and the connections keep empty ModuleDtos.
			Result<IEnumerable<ModuleDto>, Cake.Next.Domain.Core.AppError> modulesResult = await _moduleRepository.GetModulesByCodes(allConnectionsIdUsedInModules, moduleAccessLevel);
			if (modulesResult.IsSuccess && modulesResult.Value != null)
			{
				// ToDictionary throws if two returned modules share an Id.
				var modulesById = modulesResult.Value.ToDictionary(m => m.Id);
				foreach (var connection in allConnections)
				{
					foreach (var moduleId in connection.ModulesIds)
					{
						// Ids with no returned module are skipped, so ModuleDtos can be shorter
						// than ModulesIds.
						if (modulesById.TryGetValue(moduleId, out var module))
						{
							connection.ModuleDtos.Add(module);
						}
					}
				}
			}

			if (!includeConnectionsWithoutModules)
			{
				// For example, connection A has ids {5} and module 5 is not returned. A has no
				// modules, so it is removed unless the caller asked to keep such connections.
				allConnections = allConnections.Where(c => c.ModuleDtos?.Count > 0).ToList();
			}
		}

		return Result<IEnumerable<ConnectionDto>, Cake.Next.Domain.Core.AppError>.Success(allConnections);
	}

	/// <summary>
	/// Unlike GetConnections, this keeps the connection even when it has no modules. The returned
	/// ids are also narrowed by the access map, not only the fetched modules.
	/// </summary>
	public async Task<Result<ConnectionDto, Cake.Next.Domain.Core.AppError>> GetConnectionById(int id, Dictionary<int, Cake.Enums.AccessLevelType>? moduleAccessLevel = null)
	{
		Result<ConnectionConfigurationEntity, Cake.Next.Domain.Core.AppError> connectionResult = await _connectionRepository.GetById(id);
		if (connectionResult.IsFailure) return Result<ConnectionDto, Cake.Next.Domain.Core.AppError>.Failure(connectionResult.Error);
		var entity = connectionResult.Value;
		// A successful lookup with no entity is reported as a ConnectionNotFound failure.
		if (entity == null) return Result<ConnectionDto, Cake.Next.Domain.Core.AppError>.Failure(new Cake.Next.Domain.Core.AppError("ConnectionNotFound", $"Connection with id {id} not found."));

		bool success = false;
		HashSet<int>? modulesIds = StringUtilities.GetValueAsIntegerHashSet(entity.SerializedModulesInConnection, ref success);
		// If filtering yields null, the DTO gets an empty set below, so ModulesIds is never null.
		modulesIds = modulesIds.FilterByModuleAccess(moduleAccessLevel, m => m)?.ToHashSet();
		var connectionDto = new ConnectionDto
		{
			Id = entity.Id,
			ModuleDtos = new List<ModuleDto>(),
			ModulesIds = modulesIds != null ? modulesIds : new HashSet<int>(),
			Name = entity.Name,
			Shared = true,
			ConnectorIdentifier = entity.ConnectionTypeAsInteger,
			LastModificationDate = entity.LastModificationDate
		};

		// The module repository is not called when no ids remain.
		if (modulesIds != null && modulesIds.Count > 0)
		{
			Result<IEnumerable<ModuleDto>, Cake.Next.Domain.Core.AppError> modulesResult = await _moduleRepository.GetModulesByCodes(modulesIds, moduleAccessLevel);
			if (modulesResult.IsSuccess && modulesResult.Value != null)
			{
				var modulesById = modulesResult.Value.ToDictionary(m => m.Id);
				foreach (var moduleId in connectionDto.ModulesIds)
				{
					if (modulesById.TryGetValue(moduleId, out var module))
					{
						connectionDto.ModuleDtos.Add(module);
					}
				}
			}
		}

		return Result<ConnectionDto, Cake.Next.Domain.Core.AppError>.Success(connectionDto);
	}

	/// <summary>
	/// Scans every connection in memory and returns the ids of those whose parsed module set
	/// contains moduleId, in the repository's order.
	/// </summary>
	public async Task<Result<IEnumerable<int>, Cake.Next.Domain.Core.AppError>> GetConnectionsIdByModuleId(int moduleId, Dictionary<int, Cake.Enums.AccessLevelType>? moduleAccessLevel = null)
	{
		Result<IEnumerable<ConnectionConfigurationEntity>, Cake.Next.Domain.Core.AppError> connectionsResult = await _connectionRepository.GetAll();
		if (connectionsResult.IsFailure) return Result<IEnumerable<int>, Cake.Next.Domain.Core.AppError>.Failure(connectionsResult.Error);
		var connectionDtos = new List<int>();
		bool success = false;
		foreach (var entity in connectionsResult.Value)
		{
			HashSet<int>? connectionsModuleIds = StringUtilities.GetValueAsIntegerHashSet(entity.SerializedModulesInConnection, ref success);
			if (connectionsModuleIds != null && connectionsModuleIds.Count() > 0 && connectionsModuleIds.Contains(moduleId))
			{
				connectionDtos.Add(entity.Id);
			}
		}
		return Result<IEnumerable<int>, Cake.Next.Domain.Core.AppError>.Success(connectionDtos);
	}

	/// <summary>
	/// Null or empty ids return an empty success without touching the repository. Duplicate ids
	/// collapse in the set, and ids that match no connection are omitted.
	/// </summary>
	public async Task<Result<IEnumerable<ConnectionDto>, Cake.Next.Domain.Core.AppError>> GetConnectionsByIds(IEnumerable<int> ids, Dictionary<int, Cake.Enums.AccessLevelType>? moduleAccessLevel = null)
	{
		if (ids == null) return Result<IEnumerable<ConnectionDto>, Cake.Next.Domain.Core.AppError>.Success(Enumerable.Empty<ConnectionDto>());
		var idSet = new HashSet<int>(ids);
		if (idSet.Count == 0) return Result<IEnumerable<ConnectionDto>, Cake.Next.Domain.Core.AppError>.Success(Enumerable.Empty<ConnectionDto>());

		Result<IEnumerable<ConnectionConfigurationEntity>, Cake.Next.Domain.Core.AppError> connectionsResult = await _connectionRepository.GetAll();
		if (connectionsResult.IsFailure) return Result<IEnumerable<ConnectionDto>, Cake.Next.Domain.Core.AppError>.Failure(connectionsResult.Error);

		var allConnections = new List<ConnectionDto>();
		var allConnectionsIdUsedInModules = new HashSet<int>();
		bool success = false;
		foreach (var entity in connectionsResult.Value)
		{
			// The id filter is applied in memory after all connections are loaded.
			if (!idSet.Contains(entity.Id)) continue;
			HashSet<int>? connectionsModuleIds = StringUtilities.GetValueAsIntegerHashSet(entity.SerializedModulesInConnection, ref success);
			// As in GetConnections, connections with no parsed module ids are left out of the
			// result.
			if (connectionsModuleIds != null && connectionsModuleIds.Count() > 0)
			{
				allConnectionsIdUsedInModules.UnionWith(connectionsModuleIds);
				allConnections.Add(new ConnectionDto
				{
					Id = entity.Id,
					ModuleDtos = new List<ModuleDto>(),
					ModulesIds = connectionsModuleIds,
					Name = entity.Name,
					Shared = true,
					ConnectorIdentifier = entity.ConnectionTypeAsInteger,
					LastModificationDate = entity.LastModificationDate
				});
			}
		}

		// Unlike GetConnections, connections are kept here even when none of their ids resolve to
		// a module.
		if (allConnectionsIdUsedInModules.Count > 0)
		{
			Result<IEnumerable<ModuleDto>, Cake.Next.Domain.Core.AppError> modulesResult = await _moduleRepository.GetModulesByCodes(allConnectionsIdUsedInModules, moduleAccessLevel);
			if (modulesResult.IsSuccess && modulesResult.Value != null)
			{
				var modulesById = modulesResult.Value.ToDictionary(m => m.Id);
				foreach (var connection in allConnections)
				{
					foreach (var moduleId in connection.ModulesIds)
					{
						if (modulesById.TryGetValue(moduleId, out var module))
						{
							connection.ModuleDtos.Add(module);
						}
					}
				}
			}
		}

		return Result<IEnumerable<ConnectionDto>, Cake.Next.Domain.Core.AppError>.Success(allConnections);
	}
}
