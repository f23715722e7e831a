namespace Cake.Engine
{
    public partial class CAKEElement : CMElement
    {
    }
}
