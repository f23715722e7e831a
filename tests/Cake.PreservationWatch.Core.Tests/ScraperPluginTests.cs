using System.Runtime.CompilerServices;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Xunit;

namespace Cake.PreservationWatch.Core.Tests;

public class ScraperPluginTests
{
  private const string PluginSource = """
    using System; using System.Collections.Generic; using System.Linq; using System.Threading; using System.Threading.Tasks;
    using Cake.PreservationWatch.Core.Abstractions;
    using Cake.PreservationWatch.Core.Entities;
    public sealed class EchoScraper : IScraperPlugin
    {
      private IReadOnlyCollection<TechnologicalArtifact> _artifacts = new List<TechnologicalArtifact>();
      public string Id => "echo";
      public string Name => "Echo";
      public string Description => "echoes the watched formats";
      public string Version => "1.0";
      public string TargetUrl => "file://local";
      public bool IsEnabled => true;
      public Task InitializeAsync(IReadOnlyCollection<TechnologicalArtifact> artifacts, CancellationToken ct = default)
      { _artifacts = artifacts; return Task.CompletedTask; }
      public Task<bool> ValidateConfigurationAsync(CancellationToken ct = default) => Task.FromResult(_artifacts.Count > 0);
      public Task<IReadOnlyList<ScrapedData>> ScrapeAsync(CancellationToken ct = default) =>
        Task.FromResult<IReadOnlyList<ScrapedData>>(_artifacts.Select(a => new ScrapedData
          { Content = a.FormatVersion + " is deprecated", SourceUrl = TargetUrl, ScraperName = Name }).ToList());
    }
    """;

  private static string BuildPlugin(string pluginsFolder, string name, string source = PluginSource)
  {
    var references = ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")!).Split(Path.PathSeparator)
      .Append(typeof(IScraperPlugin).Assembly.Location)
      .Select(p => MetadataReference.CreateFromFile(p));
    var compilation = CSharpCompilation.Create("Echo.Plugin.Scraper",
      new[] { CSharpSyntaxTree.ParseText(source, new CSharpParseOptions(LanguageVersion.Latest)) },
      references, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
    var folder = Directory.CreateDirectory(Path.Combine(pluginsFolder, name)).FullName;
    var emit = compilation.Emit(Path.Combine(folder, "Echo.Plugin.Scraper.dll"));
    Assert.True(emit.Success, string.Join("\n", emit.Diagnostics));
    return folder;
  }

  private static readonly TechnologicalArtifact[] Artifacts = { new() { Name = "PDF", Version = "1.4" } };

  [MethodImpl(MethodImplOptions.NoInlining)]
  private static async Task<(WeakReference context, IReadOnlyList<ScrapedData> data, bool valid)> LoadScrapeAndDispose(string plugins)
  {
    var scraper = new ScraperPlugin { Name = "Echo", Description = "test" };
    Assert.True(await scraper.InitializeAsync(Artifacts, null, plugins));
    var valid = await scraper.ValidateConfigurationAsync();
    var data = await scraper.ScrapeAsync();
    var context = System.Runtime.Loader.AssemblyLoadContext.All.Single(c => c.Name == "ScraperPlugin_Echo");
    var weak = new WeakReference(context);
    scraper.Dispose();
    return (weak, data, valid);
  }

  [Fact]
  public async Task LoadsPluginFromItsFolder_ScrapesAndUnloads()
  {
    var plugins = Path.Combine(Path.GetTempPath(), "pw-plugins-" + Guid.NewGuid().ToString("N"));
    BuildPlugin(plugins, "Echo");

    var (context, data, valid) = await LoadScrapeAndDispose(plugins);

    Assert.True(valid);
    Assert.Equal("PDF 1.4 is deprecated", Assert.Single(data).Content);
    for (var i = 0; i < 20 && context.IsAlive; i++) { GC.Collect(); GC.WaitForPendingFinalizers(); }
    Assert.False(context.IsAlive);
  }

  [Fact]
  public async Task MissingFolderOrDll_GivesFalseAndEmptyScrape()
  {
    var plugins = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pw-empty-" + Guid.NewGuid().ToString("N"))).FullName;
    var scraper = new ScraperPlugin { Name = "Nothing", Description = "test" };
    Assert.False(await scraper.InitializeAsync(Artifacts, null, plugins));
    Directory.CreateDirectory(Path.Combine(plugins, "Nothing"));
    var warnings = new List<string>();
    Assert.False(await scraper.InitializeAsync(Artifacts, warnings.Add, plugins));
    Assert.Contains("*.Plugin*.dll", Assert.Single(warnings));
    Assert.Empty(await scraper.ScrapeAsync());
    Assert.False(await scraper.ValidateConfigurationAsync());
  }

  [Fact]
  public async Task PluginWhoseInitializationThrows_IsNotKept_AndScrapesNothing()
  {
    var plugins = Path.Combine(Path.GetTempPath(), "pw-plugins-" + Guid.NewGuid().ToString("N"));
    BuildPlugin(plugins, "Broken", PluginSource.Replace("{ _artifacts = artifacts; return Task.CompletedTask; }",
      "{ _artifacts = artifacts; throw new InvalidOperationException(\"no feed configured\"); }"));
    var warnings = new List<string>();
    var scraper = new ScraperPlugin { Name = "Broken", Description = "test" };

    Assert.False(await scraper.InitializeAsync(Artifacts, warnings.Add, plugins));
    Assert.Contains(warnings, w => w.Contains("no feed configured"));
    Assert.Empty(await scraper.ScrapeAsync());
    Assert.False(await scraper.ValidateConfigurationAsync());
    scraper.Dispose();
  }
}
