namespace Cake.Engine
{
    /// <summary>
    /// The one instance of a class that needs no more than one (the XAML converters' Instance).
    /// </summary>
    public static class Singleton<T> where T : new()
    {
        public static readonly T Instance = new T();
    }
}
