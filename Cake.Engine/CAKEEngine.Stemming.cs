/*
 * Keeps the engine's stemming data: affixes, substitutes and substitute exceptions, each in a
 * dictionary created on first use, while Rules exposes StemmingRules. Each Add method draws the
 * next code from the engine's shared counter, builds the element with it and files it under its
 * InternalCode. Codes therefore stay unique across affixes, rules, terms and every other element
 * kind. A substitute ties a replacement text to an affix and a rule, and an exception ties a
 * substitute to a term it must not apply to.
 */
namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<Affix> affixes;
        private CakeIntegerDictionary<Substitute> substitutes;
        private CakeIntegerDictionary<S_Exception> substituteExceptions;

        /// <summary>
        /// The stemming affixes by code.
        /// </summary>
        public CakeIntegerDictionary<Affix> Affixes
        {
            // The dictionary is created on the first read, and later reads return that same
            // dictionary, so the constructor never has to allocate it.
            get { return affixes ?? (affixes = new CakeIntegerDictionary<Affix>()); }
        }

        /// <summary>
        /// The stemming substitutes by code.
        /// </summary>
        public CakeIntegerDictionary<Substitute> Substitutes
        {
            get { return substitutes ?? (substitutes = new CakeIntegerDictionary<Substitute>()); }
        }

        /// <summary>
        /// The stemming rules by code (the stemming rules the tagging rules name).
        /// </summary>
        public CakeIntegerDictionary<Rule> Rules
        {
            get { return StemmingRules; }
        }

        /// <summary>
        /// The substitutes' exceptions by code.
        /// </summary>
        public CakeIntegerDictionary<S_Exception> SubstituteExceptions
        {
            get { return substituteExceptions ?? (substituteExceptions = new CakeIntegerDictionary<S_Exception>()); }
        }

        public Affix AddAffix(string Item, string Type)
        {
            Affix affix = new Affix(this, NextCode(), Item, Type);
            Affixes.Add(affix.InternalCode, affix);
            return affix;
        }

        public Rule AddRule(string Name, Term_Tag Term_Tag)
        {
            // The rule is created and filed by AddStemmingRule. It is then linked to the word type
            // that the tagging rules name it by.
            Rule rule = AddStemmingRule(Name);
            rule.Term_Tag = Term_Tag;
            return rule;
        }

        public Substitute AddSubstitute(string Text, Affix Affix, Rule Rule)
        {
            // The object initializer sets the replacement text, the affix and the rule after the
            // constructor has assigned the code.
            Substitute substitute = new Substitute(this, NextCode()) { Substitute = Text, Affix = Affix, Rule = Rule };
            Substitutes.Add(substitute.InternalCode, substitute);
            return substitute;
        }

        public S_Exception AddSubstituteException(Substitute Substitute, Term Term)
        {
            // The exception is built around an existing substitute and term; neither is checked
            // for null here.
            S_Exception exception = new S_Exception(this, NextCode(), Substitute, Term);
            SubstituteExceptions.Add(exception.InternalCode, exception);
            return exception;
        }
    }
}
