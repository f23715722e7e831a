using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18
{
    /// <summary>
    /// The terms by languages: the terms grid of the working language with a column for each of the other languages
    /// (the data store's other languages, which the grid follows).
    /// </summary>
    public class TermsByLanguagesUserControlDevexpress : UserControl, IDisposable
    {
        private TermsDatagridDevexpress termsDatagrid = new TermsDatagridDevexpress();
        private Window owner;
        private DataStore dataStore;

        public TermsByLanguagesUserControlDevexpress()
        {
            Content = termsDatagrid;
        }

        public bool Init(Window owner, DataStore dataStore, Language workingLanguage, List<Language> otherLanguages)
        {
            this.owner = owner;
            this.dataStore = dataStore;
            dataStore.UpdateOtherLanguagesCollection(otherLanguages);
            return termsDatagrid.Init(owner, dataStore, workingLanguage);
        }

        /// <summary>
        /// Shows the terms of the working language given, with columns for the other languages given.
        /// </summary>
        public void UpdateLanguages(Language workingLanguage, List<Language> otherLanguages)
        {
            dataStore.UpdateOtherLanguagesCollection(otherLanguages);
            termsDatagrid.Dispose();
            termsDatagrid = new TermsDatagridDevexpress();
            Content = termsDatagrid;
            termsDatagrid.Init(owner, dataStore, workingLanguage);
        }

        public void Dispose()
        {
            termsDatagrid.Dispose();
        }
    }
}
