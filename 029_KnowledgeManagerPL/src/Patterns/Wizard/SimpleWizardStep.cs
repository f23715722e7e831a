namespace KnowledgeManager.PL.Patterns.Wizard
{
    /// <summary>
    /// Contains Value Object of number of steps in the wizard
    /// </summary>
    public enum SimpleWizardStep
    {
        /// <summary>
        /// Step 1
        /// </summary>
        STEP_1_GETSENTENCE = 1,
        /// <summary>
        /// Step 2
        /// </summary>
        STEP_2_SYNTAX = 2,
        /// <summary>
        /// Step 3
        /// </summary>
        STEP_3_RSHPS = 3,
        /// <summary>
        /// Step 4
        /// </summary>
        STEP_4_METAS = 4,
        /// <summary>
        /// Step 5
        /// </summary>
        STEP_5_EXTRA_CONFIG = 5
    }
}
