/*
 * Defines an internal contract exposing one read-only Quarinor.Face.IProject property.
 */
namespace Garravik.RmsConnectionManager
{
   internal interface IRmsProjectConnectionDialog
    {
        Quarinor.Face.IProject ConnectedProject { get; }
    }
}
