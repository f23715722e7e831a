namespace Privara.Logging
{
    /// <summary>
    /// The licensing side's log: the name of the program its entries are written for.
    /// </summary>
    public static class Log
    {
        public static string AppName { get; set; }
    }
}
