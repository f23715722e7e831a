/*
 * Puts test classes in one collection sharing a single GrantedHost instance.
 */
namespace Quasator.Next.Services.Tests;

[CollectionDefinition(Name)]
public class GrantedHostCollection : ICollectionFixture<GrantedHost>
{
    public const string Name = "granted host";
}
