#region Using Directives

#endregion

namespace Cake.Indexer.Normalizer
{
    /// <summary>
    /// FR: Definit type de recherche
    /// </summary>
    public enum Normalization_TypeOfSearch
    {
        /// <summary>
        /// Numbering starts at 1, so default(Normalization_TypeOfSearch), which is 0, matches none
        /// of these members.
        /// </summary>
        Search_In_Engine = 1, // recherche directement sur l'engin 
        Search_In_Auxiliar_Vocabulary = 2, // recherche directement sur le vocabulaire auxiliaire 
        Search_In_Both = 3, // recherche sur l'engin et sur le vocabulaire auxiliaire 
        Search_In_Engine_And_Then_Auxiliar_Vocabulary = 4 // recherche d'abord sur l'engin et apres sur le vocabulaire auxiliaire
    }
}
