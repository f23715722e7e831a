using Cake.Engine;

namespace Quarinor.Licensing
{
    /// <summary>
    /// Whether the requirements tools' connections need the user's credentials: the tools reached through a
    /// server do; the file-based repositories don't.
    /// </summary>
    public static class Extensions
    {
        public static bool NeedCredentials(this RequirementManagementSystem rms)
        {
            switch (rms)
            {
                case RequirementManagementSystem.Doors:
                case RequirementManagementSystem.DoorsNextGeneration:
                case RequirementManagementSystem.Integrity:
                case RequirementManagementSystem.Irqa:
                case RequirementManagementSystem.Talraria:
                case RequirementManagementSystem.Oslc:
                case RequirementManagementSystem.Km:
                    return true;
                default:
                    return false;
            }
        }
    }
}
