/*
 * Maps every persisted entity type to its table and columns for Entity Framework Core, so that
 * EntityRepository<T> and the other repositories can reach each table through Set<T>(). Each DbSet
 * property returns Set<T>() for a type that OnModelCreating configures. Most tables use snake_case
 * names with an explicit column for each listed property. The quality tables instead keep
 * PascalCase names and give each foreign-key column the name of the table it points to. Properties
 * not listed take their own name as column name by convention, and only a few links between tables
 * are modelled as relationships; the rest are plain id columns.
 */
using System.Text.Json;
using Domain.Entity.Entities.Llm;
using Domain.Entity.Entities.Artifacts;
using Domain.Entity.Entities.Connection;
using Domain.Entity.Entities.Cake;
using Domain.Entity.Entities.Document;
using Domain.Entity.Entities.EngineeringProject;
using Domain.Entity.Entities.Security;
using Domain.Entity.Entities.Traceability;
using Domain.Entity.Entities.Versions;
using Domain.Entity.Entities.TechnicalManagement;
using Domain.Entity.Entities.Measures;
using Domain.Entity.Entities.Quality;
using Domain.Entity.Entities.Quiz;
using Domain.Model.Cake;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace Infrastructure.Data;

/// <summary>
/// The Quasator.Next tables. The provider (SQL Server or MySQL) is chosen where the context is registered.
/// </summary>
public class AppDbContext : DbContext
{
    /// <summary>
    /// Passes the injected options straight to DbContext; this class adds only the model built in
    /// OnModelCreating.
    /// </summary>
    public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
    {
    }

    /// <summary>
    /// Each set is an expression-bodied property that calls Set&lt;T&gt;() on every access, so no
    /// field holds it, and it is the same set that EntityRepository&lt;T&gt; gets for that type.
    /// </summary>
    public DbSet<SecurityRoleEntity> SecurityRoles => Set<SecurityRoleEntity>();
    public DbSet<SecurityRoleUserEntity> SecurityRoleUsers => Set<SecurityRoleUserEntity>();
    public DbSet<SecurityRuleEntity> SecurityRules => Set<SecurityRuleEntity>();
    /// <summary>
    /// Keyed by module id alone, so this set holds at most one access row per module.
    /// </summary>
    public DbSet<ModuleAccessEntity> ModuleAccess => Set<ModuleAccessEntity>();
    public DbSet<ModuleEntity> Modules => Set<ModuleEntity>();
    public DbSet<WorkproductEntity> Workproducts => Set<WorkproductEntity>();
    public DbSet<WorkproductMetaEntity> WorkproductMetas => Set<WorkproductMetaEntity>();
    public DbSet<ModuleMetaEntity> ModuleMetas => Set<ModuleMetaEntity>();
    public DbSet<DataElementEntity> DataElements => Set<DataElementEntity>();
    public DbSet<GrammaticalEntity> Grammaticals => Set<GrammaticalEntity>();
    public DbSet<ConnectionConfigurationEntity> ConnectionConfigurations => Set<ConnectionConfigurationEntity>();
    public DbSet<EngineeringProjectEntity> EngineeringProjects => Set<EngineeringProjectEntity>();
    public DbSet<ProjectNodeEntity> ProjectNodes => Set<ProjectNodeEntity>();
    public DbSet<ProjectConnectionModuleEntity> ProjectConnectionModules => Set<ProjectConnectionModuleEntity>();
    public DbSet<PerimeterEntity> Perimeters => Set<PerimeterEntity>();
    public DbSet<PerimeterModuleEntity> PerimeterModules => Set<PerimeterModuleEntity>();
    public DbSet<ArtifactPropertyEntity> ArtifactProperties => Set<ArtifactPropertyEntity>();
    public DbSet<Artifact> Artifacts => Set<Artifact>();
    public DbSet<Metadata> Metadatas => Set<Metadata>();
    public DbSet<ArtifactType> ArtifactTypes => Set<ArtifactType>();
    public DbSet<Language> Languages => Set<Language>();
    public DbSet<LlmConfigurationEntity> LlmConfigurations => Set<LlmConfigurationEntity>();
    public DbSet<TraceabilityProjectEntity> TraceabilityProjects => Set<TraceabilityProjectEntity>();
    public DbSet<TraceabilityModuleEntity> TraceabilityModules => Set<TraceabilityModuleEntity>();
    public DbSet<TraceEntity> Traces => Set<TraceEntity>();
    public DbSet<WorkproductVersionEntity> WorkproductVersions => Set<WorkproductVersionEntity>();
    public DbSet<LlmChatEntity> LlmChats => Set<LlmChatEntity>();
    public DbSet<LlmNotebookEntity> LlmNotebooks => Set<LlmNotebookEntity>();
    public DbSet<LlmActionEntity> LlmActions => Set<LlmActionEntity>();
    /// <summary>
    /// The attribute values of these workproducts have no set of their own; they are mapped in
    /// OnModelCreating and reached through each workproduct's Attributes collection or through
    /// Set&lt;TechnicalManagementAttributeValueEntity&gt;().
    /// </summary>
    public DbSet<TechnicalManagementWorkproductEntity> TechnicalManagementWorkproducts => Set<TechnicalManagementWorkproductEntity>();
    public DbSet<TechnicalManagementAttributeDefinitionEntity> TechnicalManagementAttributeDefinitions => Set<TechnicalManagementAttributeDefinitionEntity>();
    public DbSet<TechnicalManagementTypeEntity> TechnicalManagementTypes => Set<TechnicalManagementTypeEntity>();
    public DbSet<MeasureEntity> Measures => Set<MeasureEntity>();
    public DbSet<MeasureTemplateEntity> MeasureTemplates => Set<MeasureTemplateEntity>();
    /// <summary>
    /// These sets, together with the two metric sets and IrqaRequisites, map the PascalCase quality
    /// tables configured near the end of OnModelCreating.
    /// </summary>
    public DbSet<IrqaDataBaseEntity> IrqaDataBases => Set<IrqaDataBaseEntity>();
    public DbSet<IrqaProjectEntity> IrqaProjects => Set<IrqaProjectEntity>();
    public DbSet<IrqaBlockEntity> IrqaBlocks => Set<IrqaBlockEntity>();
    public DbSet<IrqaBlockMetricEntity> IrqaBlockMetrics => Set<IrqaBlockMetricEntity>();
    public DbSet<QuarinorMetricEntity> QuarinorMetrics => Set<QuarinorMetricEntity>();
    public DbSet<QuarinorMetricRangeEntity> QuarinorMetricRanges => Set<QuarinorMetricRangeEntity>();
    public DbSet<IrqaRequisiteEntity> IrqaRequisites => Set<IrqaRequisiteEntity>();
    public DbSet<QuizTemplateEntity> QuizTemplates => Set<QuizTemplateEntity>();
    public DbSet<QuestionEntity> Questions => Set<QuestionEntity>();

    /// <summary>
    /// EF Core builds this model once per context type and reuses it for every instance. Each block
    /// sets the table name, the key and, where listed, the column for a property; properties left
    /// out keep their property name as column name.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // A role carries a module id and an access level; its users and rules live in separate
        // tables that point back through role_id.
        modelBuilder.Entity<SecurityRoleEntity>(e =>
        {
            e.ToTable("security_roles");
            e.HasKey(r => r.Id);
            e.Property(r => r.Id).HasColumnName("id");
            e.Property(r => r.Name).HasColumnName("name");
            e.Property(r => r.ModuleId).HasColumnName("module_id");
            e.Property(r => r.AccessLevel).HasColumnName("access_level");
            // WithOne() takes no argument, so users and rules hold only the RoleId value and have
            // no navigation back to their role.
            e.HasMany(r => r.Users).WithOne().HasForeignKey(u => u.RoleId);
            e.HasMany(r => r.Rules).WithOne().HasForeignKey(u => u.RoleId);
        });

        modelBuilder.Entity<SecurityRoleUserEntity>(e =>
        {
            e.ToTable("security_role_users");
            // The key is the pair of role and user code, so a user appears at most once per role,
            // and adding the same pair twice fails.
            e.HasKey(u => new { u.RoleId, u.UserCode });
            e.Property(u => u.RoleId).HasColumnName("role_id");
            e.Property(u => u.UserCode).HasColumnName("user_code");
        });

        modelBuilder.Entity<SecurityRuleEntity>(e =>
        {
            e.ToTable("security_rules");
            e.HasKey(r => r.Id);
            e.Property(r => r.Id).HasColumnName("id");
            e.Property(r => r.RoleId).HasColumnName("role_id");
            e.Property(r => r.RuleType).HasColumnName("rule_type");
            e.Property(r => r.RuleName).HasColumnName("rule_name");
        });

        modelBuilder.Entity<ModuleAccessEntity>(e =>
        {
            e.ToTable("module_access");
            // module_id is the whole key, so a module has at most one access row, recording a user
            // name, an access level and the UTC time in AcquiredAtUtc.
            e.HasKey(a => a.ModuleId);
            // ValueGeneratedNever stops EF Core from treating this int key as database-generated,
            // so the module id set by the caller is always inserted as given, even 0, instead of
            // being left for the database to fill.
            e.Property(a => a.ModuleId).HasColumnName("module_id").ValueGeneratedNever();
            e.Property(a => a.UserName).HasColumnName("user_name");
            e.Property(a => a.AccessLevel).HasColumnName("access_level");
            e.Property(a => a.AcquiredAtUtc).HasColumnName("acquired_at_utc");
        });

        modelBuilder.Entity<ModuleEntity>(e =>
        {
            e.ToTable("modules");
            e.HasKey(m => m.Id);
            e.Property(m => m.Id).HasColumnName("id");
            e.Property(m => m.Name).HasColumnName("name");
            e.Property(m => m.CodeInSource).HasColumnName("code_in_source");
            // SerializedCapabilities and OtherAttributeDefinitions are stored as given, with no
            // converter; the context does not parse their content.
            e.Property(m => m.SerializedCapabilities).HasColumnName("serialized_capabilities");
            e.Property(m => m.OtherAttributeDefinitions).HasColumnName("other_attribute_definitions");
        });

        modelBuilder.Entity<ModuleMetaEntity>(e =>
        {
            e.ToTable("module_metas");
            // Keyed by module and tag, so each module holds one value per tag, and a second row
            // with the same tag for the same module fails on save.
            e.HasKey(m => new { m.ModuleId, m.Tag });
            e.Property(m => m.ModuleId).HasColumnName("module_id");
            e.Property(m => m.Tag).HasColumnName("tag");
            e.Property(m => m.Value).HasColumnName("value");
        });

        // Data elements belong to a module through module_id, a plain column with no relationship
        // configured, so EF Core never deletes them along with a module.
        modelBuilder.Entity<DataElementEntity>(e =>
        {
            e.ToTable("data_elements");
            e.HasKey(d => d.Id);
            e.Property(d => d.Id).HasColumnName("id");
            e.Property(d => d.ModuleId).HasColumnName("module_id");
            e.Property(d => d.Name).HasColumnName("name");
            e.Property(d => d.ElementType).HasColumnName("element_type");
            e.Property(d => d.DefaultColumnName).HasColumnName("default_column_name");
            e.Property(d => d.AttributePropertyType).HasColumnName("attribute_property_type");
            e.Property(d => d.EnumTypeDefinitionName).HasColumnName("enum_type_definition_name");
            e.Property(d => d.EnumValues).HasColumnName("enum_values");
            e.Property(d => d.SimpleWorkflow).HasColumnName("simple_workflow");
        });

        modelBuilder.Entity<GrammaticalEntity>(e =>
        {
            e.ToTable("grammaticals");
            e.HasKey(g => g.Id);
            e.Property(g => g.Id).HasColumnName("id");
            e.Property(g => g.Name).HasColumnName("name");
            e.Property(g => g.IsTraceability).HasColumnName("is_traceability");
        });

        modelBuilder.Entity<WorkproductEntity>(e =>
        {
            e.ToTable("workproducts");
            e.HasKey(w => w.Id);
            e.Property(w => w.Id).HasColumnName("id");
            // RootId and ParentId are plain columns: no relationship is configured for them, so EF
            // Core neither loads the rows they point to nor cascades deletes along them.
            e.Property(w => w.RootId).HasColumnName("root_id");
            e.Property(w => w.ParentId).HasColumnName("parent_id");
            e.Property(w => w.Name).HasColumnName("name");
            e.Property(w => w.Header).HasColumnName("header");
            e.Property(w => w.Description).HasColumnName("description");
            // Description and DescriptionHtml are separate columns, and the context does not keep
            // them in step; code that changes one must set the other itself.
            e.Property(w => w.DescriptionHtml).HasColumnName("description_html");
            e.Property(w => w.CodeInSource).HasColumnName("code_in_source");
            e.Property(w => w.ArtifactTypeJC).HasColumnName("artifact_type_jc");
            // EntityRepository's snapshot methods read and write this property by the name
            // Snapshot through the change tracker.
            e.Property(w => w.Snapshot).HasColumnName("snapshot");
            e.Property(w => w.LastModifiedBy).HasColumnName("last_modified_by");
            e.Property(w => w.LastModificationDate).HasColumnName("last_modification_date");
            // The relationship is set to cascade, so deleting a workproduct through EF Core also
            // deletes its meta rows; WithOne() gives metas no navigation back.
            e.HasMany(w => w.Metas).WithOne().HasForeignKey(m => m.WorkproductId).OnDelete(DeleteBehavior.Cascade);
        });

        modelBuilder.Entity<WorkproductMetaEntity>(e =>
        {
            e.ToTable("workproduct_metas");
            // Metas have their own id key, so unlike module metas, one workproduct may hold
            // several rows with the same tag.
            e.HasKey(m => m.Id);
            e.Property(m => m.Id).HasColumnName("id");
            e.Property(m => m.WorkproductId).HasColumnName("workproduct_id");
            e.Property(m => m.Tag).HasColumnName("tag");
            e.Property(m => m.Value).HasColumnName("value");
            e.Property(m => m.ValueType).HasColumnName("value_type");
            e.Property(m => m.IsMetaproperty).HasColumnName("is_metaproperty");
        });

        modelBuilder.Entity<ConnectionConfigurationEntity>(e =>
        {
            e.ToTable("connection_configurations");
            e.HasKey(c => c.Id);
            e.Property(c => c.Id).HasColumnName("id");
            e.Property(c => c.Name).HasColumnName("name");
            // The property name differs from its column serialized_modules, so SQL written by hand
            // must use the column name.
            e.Property(c => c.SerializedModulesInConnection).HasColumnName("serialized_modules");
            // The connection type is stored as a plain integer column through the
            // ConnectionTypeAsInteger property.
            e.Property(c => c.ConnectionTypeAsInteger).HasColumnName("connection_type");
            e.Property(c => c.LastModificationDate).HasColumnName("last_modification_date");
        });
        // Nodes and perimeters point to their project through project_id columns; no relationship
        // is configured, so EF Core deletes none of them along with a project.
        modelBuilder.Entity<EngineeringProjectEntity>(e =>
        {
            e.ToTable("engineering_projects");
            e.HasKey(p => p.Id);
            e.Property(p => p.Id).HasColumnName("id");
            e.Property(p => p.Name).HasColumnName("name");
            e.Property(p => p.Description).HasColumnName("description");
        });

        modelBuilder.Entity<ProjectNodeEntity>(e =>
        {
            e.ToTable("engineering_project_nodes");
            e.HasKey(n => n.Id);
            e.Property(n => n.Id).HasColumnName("id");
            e.Property(n => n.ProjectId).HasColumnName("project_id");
            // ParentId links a node to another node as a plain column; node_type and color are
            // stored as given.
            e.Property(n => n.ParentId).HasColumnName("parent_id");
            e.Property(n => n.NodeType).HasColumnName("node_type");
            e.Property(n => n.Name).HasColumnName("name");
            e.Property(n => n.Color).HasColumnName("color");
        });

        modelBuilder.Entity<ProjectConnectionModuleEntity>(e =>
        {
            e.ToTable("engineering_connection_modules");
            // A link table keyed by connection and module, so a module appears at most once per
            // connection, and removing the pair removes just this row.
            e.HasKey(c => new { c.ConnectionId, c.ModuleId });
            e.Property(c => c.ConnectionId).HasColumnName("connection_id");
            e.Property(c => c.ModuleId).HasColumnName("module_id");
        });

        modelBuilder.Entity<PerimeterEntity>(e =>
        {
            e.ToTable("engineering_perimeters");
            e.HasKey(p => p.Id);
            e.Property(p => p.Id).HasColumnName("id");
            e.Property(p => p.ProjectId).HasColumnName("project_id");
            e.Property(p => p.Name).HasColumnName("name");
        });

        modelBuilder.Entity<PerimeterModuleEntity>(e =>
        {
            e.ToTable("engineering_perimeter_modules");
            // Keyed by perimeter and module, so a module is listed once per perimeter; a module
            // may still sit in several perimeters.
            e.HasKey(m => new { m.PerimeterId, m.ModuleId });
            e.Property(m => m.PerimeterId).HasColumnName("perimeter_id");
            e.Property(m => m.ModuleId).HasColumnName("module_id");
        });
        modelBuilder.Entity<ArtifactPropertyEntity>(e =>
        {
            e.ToTable("artifact_properties");
            // Keyed by artifact and property name, so an artifact holds one value per name, with
            // that name's history kept in the same row.
            e.HasKey(p => new { p.ArtifactId, p.Name });
            e.Property(p => p.ArtifactId).HasColumnName("artifact_id");
            e.Property(p => p.Name).HasColumnName("name");
            e.Property(p => p.Value).HasColumnName("value");
            e.Property(p => p.History).HasColumnName("history");
        });

        modelBuilder.Entity<TraceabilityProjectEntity>(e =>
        {
            e.ToTable("traceability_projects");
            e.HasKey(p => p.Id);
            e.Property(p => p.Id).HasColumnName("id");
            e.Property(p => p.Name).HasColumnName("name");
            e.Property(p => p.Description).HasColumnName("description");
        });

        // A traceability module holds a project id, a source module id, a target module id and a
        // semantic code, all plain columns; its traces point back to it through
        // traceability_module_id.
        modelBuilder.Entity<TraceabilityModuleEntity>(e =>
        {
            e.ToTable("traceability_modules");
            e.HasKey(m => m.Id);
            e.Property(m => m.Id).HasColumnName("id");
            e.Property(m => m.ProjectId).HasColumnName("project_id");
            e.Property(m => m.Name).HasColumnName("name");
            e.Property(m => m.SourceModuleId).HasColumnName("source_module_id");
            e.Property(m => m.TargetModuleId).HasColumnName("target_module_id");
            e.Property(m => m.SemanticCode).HasColumnName("semantic_code");
        });

        modelBuilder.Entity<TraceEntity>(e =>
        {
            e.ToTable("traces");
            e.HasKey(t => t.Id);
            e.Property(t => t.Id).HasColumnName("id");
            // Each trace belongs to one traceability module yet carries its own semantic code, sub
            // type, state and rationale; source_id and target_id have no relationship configured.
            e.Property(t => t.TraceabilityModuleId).HasColumnName("traceability_module_id");
            e.Property(t => t.SourceId).HasColumnName("source_id");
            e.Property(t => t.TargetId).HasColumnName("target_id");
            e.Property(t => t.SemanticCode).HasColumnName("semantic_code");
            e.Property(t => t.SubType).HasColumnName("sub_type");
            e.Property(t => t.State).HasColumnName("state");
            e.Property(t => t.Rationale).HasColumnName("rationale");
        });

        modelBuilder.Entity<WorkproductVersionEntity>(e =>
        {
            e.ToTable("workproduct_versions");
            e.HasKey(v => v.Id);
            e.Property(v => v.Id).HasColumnName("id");
            e.Property(v => v.WorkproductId).HasColumnName("workproduct_id");
            // Id is the row key, while VersionId is an ordinary column, so nothing here keeps
            // VersionId unique for a workproduct.
            e.Property(v => v.VersionId).HasColumnName("version_id");
            e.Property(v => v.Name).HasColumnName("name");
            e.Property(v => v.CreatedBy).HasColumnName("created_by");
            e.Property(v => v.CreationDate).HasColumnName("creation_date");
            e.Property(v => v.LastModificationDate).HasColumnName("last_modification_date");
            e.Property(v => v.Content).HasColumnName("content");
        });

        // The LLM tables set only the table and the key; every column takes its property name by
        // convention, so renaming a property changes the column EF Core expects.
        modelBuilder.Entity<LlmConfigurationEntity>(e =>
        {
            e.ToTable("llm_configurations");
            e.HasKey(c => c.Id);
        });
        modelBuilder.Entity<LlmChatEntity>(e => { e.ToTable("llm_chats"); e.HasKey(c => c.Id); });
        modelBuilder.Entity<LlmNotebookEntity>(e => { e.ToTable("llm_notebooks"); e.HasKey(n => n.Id); });
        modelBuilder.Entity<LlmActionEntity>(e => { e.ToTable("llm_actions"); e.HasKey(a => a.Id); });
        // A quiz keeps its question ids, in order, as a JSON list.
        modelBuilder.Entity<QuizTemplateEntity>(e =>
        {
            e.ToTable("quiz_templates");
            e.HasKey(q => q.Id);
            // The converter writes the list as JSON text and reads it back. The ValueComparer lets
            // the change tracker notice edits made inside the same list: it snapshots a copy with
            // ToList, compares contents in order with SequenceEqual, so [1,2] and [2,1] count as
            // different, and hashes by folding each id into a running HashCode.Combine that starts
            // from 0.
            e.Property(q => q.QuestionIds).HasConversion(
                ids => JsonSerializer.Serialize(ids, (JsonSerializerOptions?)null),
                json => JsonSerializer.Deserialize<List<int>>(json, (JsonSerializerOptions?)null),
                new ValueComparer<List<int>?>(
                    (a, b) => a == null ? b == null : b != null && a.SequenceEqual(b),
                    ids => ids == null ? 0 : ids.Aggregate(0, HashCode.Combine),
                    ids => ids == null ? null : ids.ToList()));
        });
        // Questions set only the table and the key; their columns follow property names.
        modelBuilder.Entity<QuestionEntity>(e => { e.ToTable("quiz_questions"); e.HasKey(q => q.Id); });

        // The quality database's tables (Quarinor.Dal/Sql/quality.mariadb.sql), read by the Metric and Quality repositories.
        modelBuilder.Entity<IrqaDataBaseEntity>(e =>
        {
            // Each key column here is id, and each foreign-key column carries the name of the
            // table it points to, as the renames below show.
            e.ToTable("IrqaDataBase");
            e.HasKey(d => d.Id);
            e.Property(d => d.Id).HasColumnName("id");
        });

        modelBuilder.Entity<IrqaProjectEntity>(e =>
        {
            e.ToTable("IrqaProject");
            e.HasKey(p => p.Id);
            e.Property(p => p.Id).HasColumnName("id");
            // The project's DatabaseId lives in a column named IrqaDataBase, the same name as the
            // table it refers to.
            e.Property(p => p.DatabaseId).HasColumnName("IrqaDataBase");
        });

        modelBuilder.Entity<IrqaBlockEntity>(e =>
        {
            e.ToTable("IrqaBlock");
            e.HasKey(b => b.Id);
            e.Property(b => b.Id).HasColumnName("id");
            e.Property(b => b.ProjectId).HasColumnName("IrqaProject");
        });

        modelBuilder.Entity<IrqaBlockMetricEntity>(e =>
        {
            e.ToTable("IrqaBlockMetric");
            // A link table keyed by block and metric, so a metric is attached to a block at most
            // once.
            e.HasKey(m => new { m.BlockId, m.MetricId });
            e.Property(m => m.BlockId).HasColumnName("IrqaBlock");
            e.Property(m => m.MetricId).HasColumnName("QuarinorMetric");
        });

        modelBuilder.Entity<QuarinorMetricEntity>(e =>
        {
            e.ToTable("QuarinorMetric");
            e.HasKey(m => m.Id);
            e.Property(m => m.Id).HasColumnName("id");
        });

        modelBuilder.Entity<QuarinorMetricRangeEntity>(e =>
        {
            e.ToTable("QuarinorMetricRange");
            e.HasKey(r => r.Id);
            e.Property(r => r.Id).HasColumnName("id");
            // Each range points to its metric through the QuarinorMetric column and has its own
            // id, so a metric may have many ranges.
            e.Property(r => r.MetricId).HasColumnName("QuarinorMetric");
        });

        modelBuilder.Entity<IrqaRequisiteEntity>(e =>
        {
            e.ToTable("IrqaRequisite");
            e.HasKey(r => r.Id);
            e.Property(r => r.Id).HasColumnName("id");
            e.Property(r => r.BlockId).HasColumnName("IrqaBlock");
            // Requisites belong to a block through the IrqaBlock column; the internal code keeps
            // the camelCase column name internalCode.
            e.Property(r => r.InternalCode).HasColumnName("internalCode");
            e.Property(r => r.Header).HasColumnName("header");
            e.Property(r => r.Text).HasColumnName("text");
        });

        // A measure holds a module id and a template id as plain columns, and keeps its value,
        // tolerance, thresholds, display flags and history together in the same row.
        modelBuilder.Entity<MeasureEntity>(e =>
        {
            e.ToTable("measures");
            e.HasKey(m => m.Id);
            e.Property(m => m.Id).HasColumnName("id");
            e.Property(m => m.ModuleId).HasColumnName("module_id");
            e.Property(m => m.TemplateId).HasColumnName("template_id");
            e.Property(m => m.Name).HasColumnName("name");
            e.Property(m => m.Description).HasColumnName("description");
            e.Property(m => m.MeasureType).HasColumnName("measure_type");
            // Expression and InternExpression are two separate columns; the context stores both as
            // given and ties neither to the other.
            e.Property(m => m.Expression).HasColumnName("expression");
            e.Property(m => m.InternExpression).HasColumnName("intern_expression");
            e.Property(m => m.Indicator).HasColumnName("indicator");
            e.Property(m => m.ExecutionLog).HasColumnName("execution_log");
            e.Property(m => m.LastCalculationDate).HasColumnName("last_calculation_date");
            e.Property(m => m.Engineer).HasColumnName("engineer");
            e.Property(m => m.ValueType).HasColumnName("value_type");
            // The value is spread over ValueString and ValueDictionary, with ValueType beside
            // them; the context stores each column as given.
            e.Property(m => m.ValueString).HasColumnName("value_string");
            e.Property(m => m.ValueDictionary).HasColumnName("value_dictionary");
            e.Property(m => m.MeasurementUnit).HasColumnName("measurement_unit");
            e.Property(m => m.ToleranceOperator).HasColumnName("tolerance_operator");
            e.Property(m => m.ToleranceValue).HasColumnName("tolerance_value");
            e.Property(m => m.ThresholdMax).HasColumnName("threshold_max");
            e.Property(m => m.ThresholdMin).HasColumnName("threshold_min");
            e.Property(m => m.ShowAsPercentage).HasColumnName("show_as_percentage");
            e.Property(m => m.ShowThreshold).HasColumnName("show_threshold");
            e.Property(m => m.History).HasColumnName("history");
        });

        modelBuilder.Entity<MeasureTemplateEntity>(e =>
        {
            e.ToTable("measure_templates");
            e.HasKey(t => t.Id);
            e.Property(t => t.Id).HasColumnName("id");
            e.Property(t => t.Name).HasColumnName("name");
            e.Property(t => t.Description).HasColumnName("description");
            e.Property(t => t.MeasureType).HasColumnName("measure_type");
        });

        // These workproducts name their type through type_in_source, the key of tm_types, and hold
        // a module id; no relationship is configured for either link.
        modelBuilder.Entity<TechnicalManagementWorkproductEntity>(e =>
        {
            e.ToTable("tm_workproducts");
            e.HasKey(w => w.Id);
            e.Property(w => w.Id).HasColumnName("id");
            e.Property(w => w.ModuleId).HasColumnName("module_id");
            e.Property(w => w.Name).HasColumnName("name");
            e.Property(w => w.Description).HasColumnName("description");
            e.Property(w => w.TypeInSource).HasColumnName("type_in_source");
            e.Property(w => w.LastModifiedBy).HasColumnName("last_modified_by");
            e.Property(w => w.LastModificationDate).HasColumnName("last_modification_date");
            // Attribute values cascade with their workproduct: removing the workproduct through EF
            // Core removes its attribute rows as well.
            e.HasMany(w => w.Attributes).WithOne().HasForeignKey(a => a.WorkproductId).OnDelete(DeleteBehavior.Cascade);
        });

        // Configured here without a DbSet; EF Core includes this type in the model through this
        // block and through the Attributes navigation above.
        modelBuilder.Entity<TechnicalManagementAttributeValueEntity>(e =>
        {
            e.ToTable("tm_attribute_values");
            e.HasKey(a => a.Id);
            e.Property(a => a.Id).HasColumnName("id");
            e.Property(a => a.WorkproductId).HasColumnName("workproduct_id");
            e.Property(a => a.Name).HasColumnName("name");
            e.Property(a => a.AttributeType).HasColumnName("attribute_type");
            // Each kind of value has its own column, with AttributeType stored beside them; the
            // context does not require any one of them to be filled.
            e.Property(a => a.StringValue).HasColumnName("string_value");
            e.Property(a => a.IntegerValue).HasColumnName("integer_value");
            e.Property(a => a.DateTimeValue).HasColumnName("datetime_value");
            e.Property(a => a.BooleanValue).HasColumnName("boolean_value");
            e.Property(a => a.ListValue).HasColumnName("list_value");
        });

        modelBuilder.Entity<TechnicalManagementAttributeDefinitionEntity>(e =>
        {
            e.ToTable("tm_attribute_definitions");
            e.HasKey(d => d.Id);
            e.Property(d => d.Id).HasColumnName("id");
            e.Property(d => d.TypeInSource).HasColumnName("type_in_source");
            e.Property(d => d.Name).HasColumnName("name");
            e.Property(d => d.AttributeType).HasColumnName("attribute_type");
            // Definitions are grouped per type by type_in_source; IsRequired is stored as a flag,
            // and the context does not enforce it.
            e.Property(d => d.IsRequired).HasColumnName("is_required");
        });

        modelBuilder.Entity<TechnicalManagementTypeEntity>(e =>
        {
            e.ToTable("tm_types");
            // The key is the type's TypeInSource value itself, not an int id, so each type appears
            // once, and lookups by int id such as EntityRepository.GetById answer a DatabaseError
            // for this type.
            e.HasKey(t => t.TypeInSource);
            e.Property(t => t.TypeInSource).HasColumnName("type_in_source");
            e.Property(t => t.DisplayName).HasColumnName("display_name");
            e.Property(t => t.ModuleId).HasColumnName("module_id");
        });

        modelBuilder.Entity<Artifact>(e =>
        {
            e.ToTable("artifacts");
            // Artifacts use Cod_artifact as their key; their other columns follow property names
            // by convention.
            e.HasKey(a => a.Cod_artifact);
            // Each artifact type or language may serve many artifacts, and WithMany() gives them
            // no collection back to those artifacts.
            e.HasOne(a => a.ArtifactType).WithMany().HasForeignKey(a => a.ArtifactTypeId);
            e.HasOne(a => a.Language).WithMany().HasForeignKey(a => a.LanguageId);
            // Metadatas is the one relationship here with navigations on both sides: each Metadata
            // points back through Artifact and holds ArtifactId.
            e.HasMany(a => a.Metadatas).WithOne(m => m.Artifact).HasForeignKey(m => m.ArtifactId);
        });
        modelBuilder.Entity<Metadata>(e => { e.ToTable("metadata"); e.HasKey(m => m.Id); });
        modelBuilder.Entity<ArtifactType>(e => { e.ToTable("artifact_types"); e.HasKey(t => t.Id); });
        // Languages are keyed by LanguageId, the same property that artifacts use as their foreign
        // key.
        modelBuilder.Entity<Language>(e => { e.ToTable("languages"); e.HasKey(l => l.LanguageId); });
    }
}
