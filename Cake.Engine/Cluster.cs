namespace Cake.Engine
{
    /// <summary>
    /// A semantic cluster of the clusterization screen: a name and the expression that picks its members.
    /// </summary>
    public partial class Cluster : CAKEElement
    {
        public Cluster(CAKEEngine Engine, int InternalCode, string Name, string Expression)
            : base(Engine, InternalCode)
        {
            this.Name = Name;
            this.Expression = Expression;
        }

        public string Name { get; set; }

        public string Expression { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
