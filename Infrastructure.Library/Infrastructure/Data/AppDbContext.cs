using Domain.Entity.Entities.Connection;
using Domain.Entity.Entities.Document;
using Domain.Entity.Entities.Security;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Data;

/// <summary>
/// The Quasator.Next tables. The provider (SQL Server or MySQL) is chosen where the context is registered.
/// </summary>
public class AppDbContext : DbContext
{
    public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
    {
    }

    public DbSet<SecurityRoleEntity> SecurityRoles => Set<SecurityRoleEntity>();
    public DbSet<SecurityRoleUserEntity> SecurityRoleUsers => Set<SecurityRoleUserEntity>();
    public DbSet<SecurityRuleEntity> SecurityRules => Set<SecurityRuleEntity>();
    public DbSet<ModuleAccessEntity> ModuleAccess => Set<ModuleAccessEntity>();
    public DbSet<ModuleEntity> Modules => Set<ModuleEntity>();
    public DbSet<ConnectionConfigurationEntity> ConnectionConfigurations => Set<ConnectionConfigurationEntity>();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SecurityRoleEntity>(e =>
        {
            e.ToTable("security_roles");
            e.HasKey(r => r.Id);
            e.Property(r => r.Id).HasColumnName("id");
            e.Property(r => r.Name).HasColumnName("name");
            e.Property(r => r.ModuleId).HasColumnName("module_id");
            e.Property(r => r.AccessLevel).HasColumnName("access_level");
            e.HasMany(r => r.Users).WithOne().HasForeignKey(u => u.RoleId);
            e.HasMany(r => r.Rules).WithOne().HasForeignKey(u => u.RoleId);
        });

        modelBuilder.Entity<SecurityRoleUserEntity>(e =>
        {
            e.ToTable("security_role_users");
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
            e.HasKey(a => a.ModuleId);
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
        });

        modelBuilder.Entity<ConnectionConfigurationEntity>(e =>
        {
            e.ToTable("connection_configurations");
            e.HasKey(c => c.Id);
            e.Property(c => c.Id).HasColumnName("id");
            e.Property(c => c.Name).HasColumnName("name");
            e.Property(c => c.SerializedModulesInConnection).HasColumnName("serialized_modules");
            e.Property(c => c.ConnectionTypeAsInteger).HasColumnName("connection_type");
            e.Property(c => c.LastModificationDate).HasColumnName("last_modification_date");
        });
    }
}
