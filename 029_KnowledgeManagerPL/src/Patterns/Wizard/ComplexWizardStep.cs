namespace KnowledgeManager.PL.Patterns.Wizard
{
    /// <summary>
    /// Contains Value Object of number of steps in the wizard
    /// </summary>
    public enum ComplexWizardStep
    {
        /// <summary>
        /// Step 1
        /// </summary>
        STEP_1_STANDARD = 1,
        /// <summary>
        /// Step 2
        /// </summary>
        STEP_2_RSHPS = 2,
        /// <summary>
        /// Step 3
        /// </summary>
        STEP_3_METAS = 3,
        /// <summary>
        /// Step 4
        /// </summary>
        STEP_4_EXTRA_CONFIG = 4
    }
}
