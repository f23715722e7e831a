/*
 * Adds no members and only extends OslcKmBasicConfigurationUserControl with an empty constructor.
 */
namespace Cake.RepositoryConnectionManager
{
  using Cake.Engine;

  public class OslcKmV1BasicConfigurationUserControl : OslcKmBasicConfigurationUserControl
  {
    public OslcKmV1BasicConfigurationUserControl()
    {
    }
  }
}
