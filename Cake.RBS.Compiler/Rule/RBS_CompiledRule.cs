using System;

namespace Cake.RBS.Compiler.Rule
{
    /// <summary>
    /// Base of the classes that the rule compilers generate from a rule's code.
    /// </summary>
    [Serializable]
    public abstract class RBS_CompiledRule
    {
        public abstract Type[] GetTargetTypes();
    }
}
