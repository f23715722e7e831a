namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// Set when the thesaurus' structures (its trees' elements and counts) are to be built again in full after the
        /// next save of the knowledge model; the thesaurus editor clears it once it has rebuilt them.
        /// </summary>
        public bool ReCreateAllStrucutresFromThesaurusAfterSaveKM { get; set; }
    }
}
