namespace Cake.Engine
{
    public partial class CakeIntegerDictionary<T>
    {
        /// <summary>
        /// The views bound to the dictionary follow its changes while this is set.
        /// </summary>
        public bool WorksAsObservable { get; set; }
    }
}
