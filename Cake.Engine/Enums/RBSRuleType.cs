namespace Cake.Engine.Enums
{
    /// <summary>
    /// What a rule of the rule-based system (RBS) is written for: the connection window's filtering
    /// (TCR), the special information processing (SIP) or the knowledge-interface (OSLC-KM) processing.
    /// </summary>
    public enum RBSRuleType
    {
        TCRRule,
        SIPRule,
        KmOslcRuleForProcessing
    }
}
