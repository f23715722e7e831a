/*
 * Names one prioritization strategy, with its weight and whether it is enabled.
 */
namespace Cake.PreservationWatch.Core.Entities;
public class StrategyConfig
{
  public required string StrategyName { get; set; }
  public double Weight { get; set; }
  public bool IsEnabled { get; set; }
}
