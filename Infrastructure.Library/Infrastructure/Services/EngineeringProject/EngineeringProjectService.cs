/*
 * Keeps engineering projects, each with a tree of nodes that are either folders or connections,
 * and a set of perimeters. A connection node is linked to real modules through
 * ProjectConnectionModules rows, and a perimeter lists modules that must already be linked to some
 * connection of the same project. Removals are cascaded by hand: RemoveNodes and RemovePerimeter
 * stage the removal of link rows and then of the nodes or perimeter, and the public method commits
 * everything with one SaveChangesAsync. Missing entities and blank names come back as failed
 * Results, while database exceptions are not caught here.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.EngineeringProject;
using Domain.Entity.Entities.EngineeringProject;
using Domain.Services.EngineeringProject;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Services.EngineeringProject;

/// <summary>
/// Engineering projects over AppDbContext: the project, its tree of folders and connections, and its perimeters.
/// </summary>
public class EngineeringProjectService : IEngineeringProjectService
{
    private readonly AppDbContext _context;

    public EngineeringProjectService(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<List<EngineeringProjectDto>, AppError>> GetAllProjects()
    {
        var projects = await _context.EngineeringProjects.AsNoTracking().OrderBy(p => p.Id).ToListAsync();
        return Result<List<EngineeringProjectDto>, AppError>.Success(projects.Select(ToDto).ToList());
    }

    public async Task<Result<EngineeringProjectHierarchyDto, AppError>> GetProjectHierarchy(int projectId)
    {
        var project = await _context.EngineeringProjects.AsNoTracking().FirstOrDefaultAsync(p => p.Id == projectId);
        if (project == null) return Failure<EngineeringProjectHierarchyDto>(NotFound("Project", projectId));

        var nodes = new List<ProjectNodeDto>();
        // Each node costs one more query for its module ids; these are awaited one after another,
        // as a single DbContext does not allow concurrent operations.
        foreach (var node in await _context.ProjectNodes.AsNoTracking().Where(n => n.ProjectId == projectId).OrderBy(n => n.Id).ToListAsync())
            nodes.Add(await ToDto(node));
        // Children are attached by ParentId in Id order, and only nodes with a null ParentId
        // become roots, so a node whose parent id is not among this project's nodes is neither
        // attached nor a root. For nodes 1 (root), 2 (parent 1) and 3 (parent 9, not in the
        // project), Nodes holds 1 with child 2, and node 3 is left out.
        var byId = nodes.ToDictionary(n => n.Id);
        foreach (var node in nodes.Where(n => n.ParentId != null && byId.ContainsKey(n.ParentId.Value)))
            byId[node.ParentId!.Value].Children.Add(node);

        var hierarchy = new EngineeringProjectHierarchyDto
        {
            Id = project.Id,
            Name = project.Name,
            Description = project.Description,
            Nodes = nodes.Where(n => n.ParentId == null).ToList()
        };
        // Perimeters are loaded in Id order, each with its own query for its module ids.
        foreach (var perimeter in await _context.Perimeters.AsNoTracking().Where(p => p.ProjectId == projectId).OrderBy(p => p.Id).ToListAsync())
            hierarchy.Perimeters.Add(await ToDto(perimeter));
        return Result<EngineeringProjectHierarchyDto, AppError>.Success(hierarchy);
    }

    public async Task<Result<EngineeringProjectDto, AppError>> CreateProject(string name, string? description)
    {
        if (string.IsNullOrWhiteSpace(name)) return Failure<EngineeringProjectDto>(NameRequired());
        // The name is trimmed, while the description is stored as given.
        var project = new EngineeringProjectEntity { Name = name.Trim(), Description = description };
        _context.EngineeringProjects.Add(project);
        // Saving first assigns the Id, so the returned DTO carries it.
        await _context.SaveChangesAsync();
        return Result<EngineeringProjectDto, AppError>.Success(ToDto(project));
    }

    public async Task<Result<EngineeringProjectDto, AppError>> UpdateProject(int projectId, string name, string? description)
    {
        if (string.IsNullOrWhiteSpace(name)) return Failure<EngineeringProjectDto>(NameRequired());
        // FindAsync returns a tracked entity, so setting its properties is enough for
        // SaveChangesAsync to update it.
        var project = await _context.EngineeringProjects.FindAsync(projectId);
        if (project == null) return Failure<EngineeringProjectDto>(NotFound("Project", projectId));
        project.Name = name.Trim();
        project.Description = description;
        await _context.SaveChangesAsync();
        return Result<EngineeringProjectDto, AppError>.Success(ToDto(project));
    }

    public async Task<Result<bool, AppError>> DeleteProject(int projectId)
    {
        var project = await _context.EngineeringProjects.FindAsync(projectId);
        if (project == null) return Failure<bool>(NotFound("Project", projectId));
        var nodes = await _context.ProjectNodes.Where(n => n.ProjectId == projectId).ToListAsync();
        // Nodes with their connection links, then perimeters with their module rows, then the
        // project are only staged here; the single SaveChangesAsync below commits them together.
        await RemoveNodes(nodes);
        var perimeters = await _context.Perimeters.Where(p => p.ProjectId == projectId).ToListAsync();
        foreach (var perimeter in perimeters) await RemovePerimeter(perimeter);
        _context.EngineeringProjects.Remove(project);
        await _context.SaveChangesAsync();
        return Result<bool, AppError>.Success(true);
    }

    public async Task<Result<ProjectNodeDto, AppError>> CreateFolder(int projectId, int parentId, string name, string? color)
    {
        if (string.IsNullOrWhiteSpace(name)) return Failure<ProjectNodeDto>(NameRequired());
        var parent = await CheckParent(projectId, parentId);
        if (parent != null) return Failure<ProjectNodeDto>(parent);
        // parentId 0 stands for the project root and is stored as a null ParentId.
        var folder = new ProjectNodeEntity { ProjectId = projectId, ParentId = parentId == 0 ? null : parentId, NodeType = ProjectNodeEntity.Folder, Name = name.Trim(), Color = color };
        _context.ProjectNodes.Add(folder);
        await _context.SaveChangesAsync();
        return Result<ProjectNodeDto, AppError>.Success(await ToDto(folder));
    }

    public async Task<Result<ProjectNodeDto, AppError>> UpdateFolder(int folderId, string name, string? color)
    {
        if (string.IsNullOrWhiteSpace(name)) return Failure<ProjectNodeDto>(NameRequired());
        var folder = await FindNode(folderId, ProjectNodeEntity.Folder);
        if (folder == null) return Failure<ProjectNodeDto>(NotFound("Folder", folderId));
        folder.Name = name.Trim();
        folder.Color = color;
        await _context.SaveChangesAsync();
        return Result<ProjectNodeDto, AppError>.Success(await ToDto(folder));
    }

    /// <summary>
    /// The folder goes with everything under it.
    /// </summary>
    public async Task<Result<bool, AppError>> DeleteFolder(int folderId)
    {
        var folder = await FindNode(folderId, ProjectNodeEntity.Folder);
        if (folder == null) return Failure<bool>(NotFound("Folder", folderId));
        var projectNodes = await _context.ProjectNodes.Where(n => n.ProjectId == folder.ProjectId).ToListAsync();
        // Breadth-first walk over the project's nodes, loaded once into memory: the loop reads
        // subtree.Count on each pass, so children added in one pass are visited later. For folder
        // 5 with child 6 and grandchild 7, the list becomes 5, 6, 7.
        var subtree = new List<ProjectNodeEntity> { folder };
        for (var i = 0; i < subtree.Count; i++)
            subtree.AddRange(projectNodes.Where(n => n.ParentId == subtree[i].Id));
        // Connections inside the folder are removed too, with their module links, since
        // RemoveNodes handles every node it is given.
        await RemoveNodes(subtree);
        await _context.SaveChangesAsync();
        return Result<bool, AppError>.Success(true);
    }

    public async Task<Result<ProjectNodeDto, AppError>> CreateConnection(int projectId, int parentId, int realModuleId)
    {
        var parent = await CheckParent(projectId, parentId);
        if (parent != null) return Failure<ProjectNodeDto>(parent);
        var module = await _context.Modules.AsNoTracking().FirstOrDefaultAsync(m => m.Id == realModuleId);
        if (module == null) return Failure<ProjectNodeDto>(NotFound("Module", realModuleId));
        // A new connection takes the module's name and goes where a folder could, under the root
        // or under a folder of the project.
        var connection = new ProjectNodeEntity { ProjectId = projectId, ParentId = parentId == 0 ? null : parentId, NodeType = ProjectNodeEntity.Connection, Name = module.Name };
        _context.ProjectNodes.Add(connection);
        // This first save generates connection.Id, which the link row needs, so the node and its
        // link are saved in two separate calls.
        await _context.SaveChangesAsync();
        _context.ProjectConnectionModules.Add(new ProjectConnectionModuleEntity { ConnectionId = connection.Id, ModuleId = realModuleId });
        await _context.SaveChangesAsync();
        return Result<ProjectNodeDto, AppError>.Success(await ToDto(connection));
    }

    public async Task<Result<ProjectNodeDto, AppError>> AddModuleToConnection(int connectionId, int realModuleId)
    {
        var connection = await FindNode(connectionId, ProjectNodeEntity.Connection);
        if (connection == null) return Failure<ProjectNodeDto>(NotFound("Connection", connectionId));
        if (!await _context.Modules.AnyAsync(m => m.Id == realModuleId)) return Failure<ProjectNodeDto>(NotFound("Module", realModuleId));
        // Adding a module that is already linked changes nothing and still returns the connection.
        if (!await _context.ProjectConnectionModules.AnyAsync(c => c.ConnectionId == connectionId && c.ModuleId == realModuleId))
        {
            _context.ProjectConnectionModules.Add(new ProjectConnectionModuleEntity { ConnectionId = connectionId, ModuleId = realModuleId });
            await _context.SaveChangesAsync();
        }
        return Result<ProjectNodeDto, AppError>.Success(await ToDto(connection));
    }

    public async Task<Result<bool, AppError>> DeleteConnection(int connectionId)
    {
        var connection = await FindNode(connectionId, ProjectNodeEntity.Connection);
        if (connection == null) return Failure<bool>(NotFound("Connection", connectionId));
        // Nodes are only ever created under folders, so a connection has no children; only it and
        // its module links are removed.
        await RemoveNodes(new List<ProjectNodeEntity> { connection });
        await _context.SaveChangesAsync();
        return Result<bool, AppError>.Success(true);
    }

    public async Task<Result<PerimeterDto, AppError>> CreatePerimeter(int projectId, string name)
    {
        if (string.IsNullOrWhiteSpace(name)) return Failure<PerimeterDto>(NameRequired());
        if (!await _context.EngineeringProjects.AnyAsync(p => p.Id == projectId)) return Failure<PerimeterDto>(NotFound("Project", projectId));
        var perimeter = new PerimeterEntity { ProjectId = projectId, Name = name.Trim() };
        _context.Perimeters.Add(perimeter);
        await _context.SaveChangesAsync();
        return Result<PerimeterDto, AppError>.Success(await ToDto(perimeter));
    }

    public async Task<Result<PerimeterDto, AppError>> AddModulesToPerimeter(int perimeterId, List<int> moduleIds)
    {
        var perimeter = await _context.Perimeters.FindAsync(perimeterId);
        if (perimeter == null) return Failure<PerimeterDto>(NotFound("Perimeter", perimeterId));
        // Validation comes before any change: if one id is outside the project, the whole call
        // fails and nothing is added.
        var outside = await ModulesOutsideProject(perimeter.ProjectId, moduleIds);
        if (outside != null) return Failure<PerimeterDto>(outside);
        var present = await _context.PerimeterModules.Where(m => m.PerimeterId == perimeterId).Select(m => m.ModuleId).ToListAsync();
        // Distinct and Except skip repeated ids and ids already present: for [4, 4, 9] with 9
        // already present, one row for 4 is added.
        foreach (var moduleId in moduleIds.Distinct().Except(present))
            _context.PerimeterModules.Add(new PerimeterModuleEntity { PerimeterId = perimeterId, ModuleId = moduleId });
        await _context.SaveChangesAsync();
        return Result<PerimeterDto, AppError>.Success(await ToDto(perimeter));
    }

    public async Task<Result<PerimeterDto, AppError>> UpdatePerimeter(int perimeterId, string? name, List<int>? filteredModuleIds)
    {
        var perimeter = await _context.Perimeters.FindAsync(perimeterId);
        if (perimeter == null) return Failure<PerimeterDto>(NotFound("Perimeter", perimeterId));
        // A null name or a null list leaves that part unchanged; a list, even an empty one,
        // replaces the whole module set.
        if (name != null)
        {
            if (string.IsNullOrWhiteSpace(name)) return Failure<PerimeterDto>(NameRequired());
            perimeter.Name = name.Trim();
        }
        if (filteredModuleIds != null)
        {
            var outside = await ModulesOutsideProject(perimeter.ProjectId, filteredModuleIds);
            if (outside != null) return Failure<PerimeterDto>(outside);
            // Old rows are removed and new ones added in the same SaveChangesAsync, so the set is
            // swapped in one commit.
            _context.PerimeterModules.RemoveRange(await _context.PerimeterModules.Where(m => m.PerimeterId == perimeterId).ToListAsync());
            foreach (var moduleId in filteredModuleIds.Distinct())
                _context.PerimeterModules.Add(new PerimeterModuleEntity { PerimeterId = perimeterId, ModuleId = moduleId });
        }
        await _context.SaveChangesAsync();
        return Result<PerimeterDto, AppError>.Success(await ToDto(perimeter));
    }

    public async Task<Result<bool, AppError>> DeletePerimeter(int perimeterId)
    {
        var perimeter = await _context.Perimeters.FindAsync(perimeterId);
        if (perimeter == null) return Failure<bool>(NotFound("Perimeter", perimeterId));
        await RemovePerimeter(perimeter);
        await _context.SaveChangesAsync();
        return Result<bool, AppError>.Success(true);
    }

    /// <summary>
    /// Null when parentId is 0 (the root) or a folder of the project.
    /// </summary>
    private async Task<AppError?> CheckParent(int projectId, int parentId)
    {
        // The project is checked before the folder, so a missing project is reported first.
        if (!await _context.EngineeringProjects.AnyAsync(p => p.Id == projectId)) return NotFound("Project", projectId);
        if (parentId == 0) return null;
        var parent = await FindNode(parentId, ProjectNodeEntity.Folder);
        // The parent must be a folder of this same project; a connection, or a folder of another
        // project, gives FolderNotFound.
        return parent != null && parent.ProjectId == projectId ? null : NotFound("Folder", parentId);
    }

    private async Task<AppError?> ModulesOutsideProject(int projectId, List<int> moduleIds)
    {
        // connectionIds stays an unexecuted query, so it is sent as a subquery inside the next
        // one.
        var connectionIds = _context.ProjectNodes.Where(n => n.ProjectId == projectId && n.NodeType == ProjectNodeEntity.Connection).Select(n => n.Id);
        var projectModules = await _context.ProjectConnectionModules.Where(c => connectionIds.Contains(c.ConnectionId)).Select(c => c.ModuleId).ToListAsync();
        // A null list counts as empty and passes; with project modules 1 and 2, a request for 2
        // and 3 fails with ModuleNotInProject naming 3.
        var outside = (moduleIds ?? new List<int>()).Except(projectModules).ToList();
        return outside.Count == 0 ? null : new AppError("ModuleNotInProject", $"Modules {string.Join(", ", outside)} are not in a connection of project {projectId}.");
    }

    /// <summary>
    /// Tracked lookup that also checks the node type, so a connection id given to a folder method
    /// is not found.
    /// </summary>
    private Task<ProjectNodeEntity?> FindNode(int id, string nodeType)
        => _context.ProjectNodes.FirstOrDefaultAsync(n => n.Id == id && n.NodeType == nodeType);

    /// <summary>
    /// Only stages removals, link rows before nodes, without saving; callers must pass every node
    /// to remove, since descendants are not looked up here.
    /// </summary>
    private async Task RemoveNodes(List<ProjectNodeEntity> nodes)
    {
        var ids = nodes.Select(n => n.Id).ToList();
        _context.ProjectConnectionModules.RemoveRange(await _context.ProjectConnectionModules.Where(c => ids.Contains(c.ConnectionId)).ToListAsync());
        _context.ProjectNodes.RemoveRange(nodes);
    }

    private async Task RemovePerimeter(PerimeterEntity perimeter)
    {
        _context.PerimeterModules.RemoveRange(await _context.PerimeterModules.Where(m => m.PerimeterId == perimeter.Id).ToListAsync());
        _context.Perimeters.Remove(perimeter);
    }

    private static EngineeringProjectDto ToDto(EngineeringProjectEntity project)
        => new() { Id = project.Id, Name = project.Name, Description = project.Description };

    /// <summary>
    /// Module ids come sorted, and a folder has no link rows, so it gets an empty list.
    /// </summary>
    private async Task<ProjectNodeDto> ToDto(ProjectNodeEntity node) => new()
    {
        Id = node.Id,
        ParentId = node.ParentId,
        NodeType = node.NodeType,
        Name = node.Name,
        Color = node.Color,
        ModuleIds = await _context.ProjectConnectionModules.AsNoTracking().Where(c => c.ConnectionId == node.Id).OrderBy(c => c.ModuleId).Select(c => c.ModuleId).ToListAsync()
    };

    private async Task<PerimeterDto> ToDto(PerimeterEntity perimeter) => new()
    {
        Id = perimeter.Id,
        ProjectId = perimeter.ProjectId,
        Name = perimeter.Name,
        ModuleIds = await _context.PerimeterModules.AsNoTracking().Where(m => m.PerimeterId == perimeter.Id).OrderBy(m => m.ModuleId).Select(m => m.ModuleId).ToListAsync()
    };

    /// <summary>
    /// The error code is built from the kind: NotFound("Folder", 7) gives code FolderNotFound and
    /// message "Folder 7 not found."
    /// </summary>
    private static AppError NotFound(string what, int id) => new($"{what}NotFound", $"{what} {id} not found.");

    private static AppError NameRequired() => new("ValidationError", "A name is required.");

    private static Result<T, AppError> Failure<T>(AppError error) => Result<T, AppError>.Failure(error);
}
