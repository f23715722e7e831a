/*
 * Builds a SearchConfiguration from an AdvancedSearchState, and runs a semantic search whose raw
 * hits are converted into ElasticArtifactWithGroupsDto documents. The builder copies only the
 * options whose enable flag is set or whose text is present, leaving the configuration's defaults
 * otherwise. Search passes that configuration to the client's semantic searcher, reads each hit's
 * document back as JSON into an ArtifactDto and wraps it. Failures are swallowed: a search that
 * throws yields null, and hits that can't be read are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quasator.Next.Domain.Dtos.Search;
using Cake.SemanticSearch.Core; // For SemanticSearchClient
using Cake.SemanticSearch.Core.Models.Documents; // For ArtifactDto
using Newtonsoft.Json;
using Cake.SemanticSearch.Core.SemanticSearchProgram;
using Cake.SemanticSearch.Core.Models.SearchConfiguration;


namespace Quasator.Next.Infrastructure.Managers
{
    public class SearcherManager
    {
        /// <summary>
        /// The result is null when the search call throws, and an object with default Elapsed,
        /// Total and Hits when the searcher returns null.
        /// </summary>
        public SearchResult<ElasticArtifactWithGroupsDto> Search(SemanticSearchClient client, SearchConfiguration searchConfiguration)
        {
            SearchResult<ElasticArtifactWithGroupsDto> results = null;
            try
            {
                // Documents are requested as plain objects so that each one can be read back as
                // ArtifactDto JSON.
                var rawResults = client.SemanticSearcher.SearchAsync<object>(searchConfiguration).GetAwaiter().GetResult();

                results = new SearchResult<ElasticArtifactWithGroupsDto>();
                if (rawResults != null)
                {
                    results.Elapsed = rawResults.Elapsed;
                    results.Total = rawResults.Total;
                    results.Hits = new List<SearchHit<ElasticArtifactWithGroupsDto>>();
                    foreach (var hit in rawResults.Hits)
                    {
                        ArtifactDto artifact = null;
                        try
                        {
                            string json = JsonConvert.SerializeObject(hit.Document);
                            // The document's ToString text is parsed as JSON; a hit whose text is
                            // not ArtifactDto JSON throws and is skipped, so Hits can hold fewer
                            // items than Total reports.
                            artifact = JsonConvert.DeserializeObject<ArtifactDto>(hit.Document.ToString());
                        }
                        catch
                        {
                            continue;
                        }

                        // A JSON "null" document gives a null artifact, which is also skipped.
                        if (artifact != null)
                        {
                            // Score, id, highlights and explainability are copied over unchanged.
                            results.Hits.Add(new SearchHit<ElasticArtifactWithGroupsDto>()
                            {
                                Document = new ElasticArtifactWithGroupsDto(artifact),
                                Score = hit.Score,
                                Id = hit.Id,
                                Highlights = hit.Highlights,
                                Explainability = hit.Explainability
                            });
                        }
                    }
                }
            }            
            catch
            {
                //ignore exception 
            }

            return results;
        }

        /// <summary>
        /// A null state yields a configuration with all defaults.
        /// </summary>
        public static SearchConfiguration CreateSearchConfigurationFromAdvancedSearchState(AdvancedSearchState advancedSearchState)
        {
            SearchConfiguration searchConfiguration = new SearchConfiguration();
            if (advancedSearchState == null)
                return searchConfiguration;
            if(!String.IsNullOrWhiteSpace(advancedSearchState.Text))
            {
                searchConfiguration.Text = advancedSearchState.Text;
            }
            if(!String.IsNullOrWhiteSpace(advancedSearchState.Description))
            {
                searchConfiguration.Description = advancedSearchState.Description;
            }
            // Only a numeric id is used: "42" sets SimilarId to 42, while "A-42" leaves it unset.
            if(int.TryParse(advancedSearchState.Id, out int id))
            {
                searchConfiguration.SimilarId = id;
            }
            if(advancedSearchState.SemanticEnrichment == true)
            {
                searchConfiguration.UseSemanticEnrichment = true;
            }

            if(!String.IsNullOrWhiteSpace(advancedSearchState.DateMode))
            {
                // The comparison is case-sensitive, so only the lowercase words "between", "from"
                // and "to" select a mode; any other value sets no dates.
                if (String.Compare(advancedSearchState.DateMode, "between") == 0)
                {
                    // Both dates needs to exist.
                    if (!String.IsNullOrWhiteSpace(advancedSearchState.DateFrom) && !String.IsNullOrWhiteSpace(advancedSearchState.DateTo))
                    {
                        // If only one of the two dates parses, only that bound is set.
                        if (DateTime.TryParse(advancedSearchState.DateFrom, out DateTime fromDate))
                        {
                            // Adding zero leaves the parsed value as it is, which is midnight for
                            // a date-only string.
                            searchConfiguration.FromDate = fromDate.AddHours(0).AddMinutes(0).AddSeconds(0);
                        }
                        if (DateTime.TryParse(advancedSearchState.DateTo, out DateTime toDate))
                        {
                            // A date-only input becomes 23:59:59 of that day, so the whole day is
                            // included; an input that carries a time gets the offset added to it,
                            // e.g. 12:00 becomes 11:59:59 of the next day.
                            searchConfiguration.ToDate = toDate.AddHours(23).AddMinutes(59).AddSeconds(59); // because the search is between the dates.
                        }
                    }
                }
                else if (String.Compare(advancedSearchState.DateMode, "from") == 0)
                {
                    // Didn't need to exist.
                    if (!String.IsNullOrWhiteSpace(advancedSearchState.DateFrom))
                    {
                        if (DateTime.TryParse(advancedSearchState.DateFrom, out DateTime fromDate))
                        {
                            searchConfiguration.FromDate = fromDate.AddHours(0).AddMinutes(0).AddSeconds(0);
                        }
                    }
                }
                else if (String.Compare(advancedSearchState.DateMode, "to") == 0)
                {
                    // Didn't need to exist.
                    if (!String.IsNullOrWhiteSpace(advancedSearchState.DateTo))
                    {
                        if (DateTime.TryParse(advancedSearchState.DateTo, out DateTime toDate))
                        {
                            searchConfiguration.ToDate = toDate.AddHours(23).AddMinutes(59).AddSeconds(59); // because the search is between the dates.
                        }
                    }
                }
            }
            if (advancedSearchState.EnableFields == true && advancedSearchState.Fields != null)
            {
                // Every field name is listed, even one whose weight doesn't parse; only parsable
                // weights, read with the current culture, become boosts, e.g. "2.5" gives a boost
                // of 2.5, and with a repeated field name the last weight wins.
                searchConfiguration.Fields = advancedSearchState.Fields.Select(f => f.Field).ToArray();

                foreach (var field in advancedSearchState.Fields)
                {
                    if(double.TryParse(field.Weight, out double weight))
                    {
                        searchConfiguration.FieldBoosts[field.Field] = weight;
                    }
                }
            }
            if (advancedSearchState.EnableTypes == true && advancedSearchState.TypeFilter != null)
            {
                searchConfiguration.Types = advancedSearchState.TypeFilter.ToArray();
            }

            if (advancedSearchState.EnablePropertyFilters == true && advancedSearchState.PropertyFilters != null)
            {
                // Transform the PropertyFilters into PropertiesFilters
                // This is a dictionary, so the key is the property name and the value is the filter.
                foreach (var filter in advancedSearchState.PropertyFilters)
                {
                    // Entries with a blank key or a blank value are skipped.
                    if (!String.IsNullOrWhiteSpace(filter.Key) && !String.IsNullOrWhiteSpace(filter.Value))
                    {
                        searchConfiguration.PropertiesFilters[filter.Key] = filter.Value;
                    }
                }
            }

            // Fuzziness
            if(advancedSearchState.EnableFuzziness == true && advancedSearchState.Fuzziness != null)
            {
                searchConfiguration.UseFuzziness = true;
                // The fuzziness setting is passed on as its string form.
                searchConfiguration.FuzzinessValues = advancedSearchState.Fuzziness.ToString();
            }

            // A null or empty module array leaves the default modules in place.
            if(advancedSearchState.SelectedModules != null && advancedSearchState.SelectedModules.Length > 0)
            {
                searchConfiguration.ModulesToSearch = advancedSearchState.SelectedModules;
            }

            return searchConfiguration;


        }


    }
}
