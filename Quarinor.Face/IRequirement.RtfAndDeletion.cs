/*
 * Adds an RTF description to requirements and a way to mark them deleted.
 */
namespace Quarinor.Face
{
    public partial interface IRequirement
    {
        string DescriptionRtf { get; }

        void MarkAsDeleted();
    }
}
