/*
 * Defines a pattern record whose id, enabled flag and indexable flag are set once by the
 * constructor and then exposed read-only, alongside a public key and level-count pair.
 */
#region Using Directives

using System;

using Cake.Engine;


#endregion

namespace Cake.Indexer.PatternsTree.HPIA
{
    /// <summary>
    /// The constructor copies both arguments, but the fields stay public and can be changed
    /// afterwards.
    /// </summary>
    public class KeyInfo
    {
#region Variables

        public string Key;
        public Int16 Numlevels;

#endregion

        public KeyInfo(string TheKey, Int16 TheNumLevels)
        {
            Key = TheKey;
            Numlevels = TheNumLevels;
        }
    } ;

    /// <summary>
    /// Pattern in the library HPIA (Heuristic Pattern Indexing Architecture)
    /// </summary>
    public class PatternHPIA
    {
#region Variables

        private int _patternId;
        private bool _enabled;
        private bool _indexable;

#endregion

#region Properties

        public int PatternId
        {
            get { return _patternId; }
        }

        public bool Enabled
        {
            get { return _enabled; }
        }

        public bool Indexable
        {
            get { return _indexable; }
        }

#endregion

#region Constructors

        /// <summary>
        /// Leaves the id at 0 and both flags false, which are the C# defaults.
        /// </summary>
        public PatternHPIA() { }

        public PatternHPIA(int patternCode, bool isEnabled, bool isIndexable)
        {
            _patternId = patternCode;
            _enabled = isEnabled;
            _indexable = isIndexable;
        }

#endregion

        public void Test()
        {
            CakeDictionary<string, PatternHPIA> D = new CakeDictionary<string, PatternHPIA>(false);
            Random Rdm = new Random();
            int Num = 0;
            string NumStr = null;

            while (true)
            {
                // Each outer pass takes a new GUID string as the key for that pass's 100
                // additions.
                NumStr = Guid.NewGuid().ToString();
                for (int i = 1; i <= 100; i++)
                {
                    // The ids range from 1 to 1499, because Random.Next excludes its upper bound.
                    D.Add(NumStr, new PatternHPIA(Rdm.Next(1, 1500), true, true));


                }
                Num++;
            }
        }
    }
}
