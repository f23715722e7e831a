namespace Cake.Engine
{
    /// <summary>
    /// What the comparison screens ask of CMElement itself rather than of one element.
    /// </summary>
    public static class CMElementExtensions
    {
        extension(CMElement)
        {
            /// <summary>
            /// Where the elements of an engine, being compared, come from: in baseline mode the baseline it was
            /// prepared from, otherwise its repository; empty when it has neither.
            /// </summary>
            public static string CM_WhereItComesFrom(CAKEEngine engine, bool baselineMode)
            {
                if (baselineMode && engine.CM_SourceBaseline != null)
                {
                    return engine.CM_SourceBaseline.ToString();
                }
                return engine.DBSource ?? string.Empty;
            }
        }
    }
}
