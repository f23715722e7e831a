/*
 * Writes the engine's elements to the repository's tables and reads them back, matching table
 * columns to element properties by name through reflection. ElementTables lists each main table
 * with how to list, find and make its elements. ElementRows turns the engine into rows grouped by
 * table and facet; SaveElements writes them through SaveRows, and FacetStates turns them into
 * text. LoadElements finds or makes every stored element first, then reads pattern slots, then
 * every element's columns, then the side tables, so a reference resolves in whichever direction it
 * points, and each loaded code lifts nextCode above it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// The engine's elements written to and read from the element tables of its repository (RepositorySchema.sql): each
    /// element table holds one collection of the engine by code, a column named after an element's property its value;
    /// the patterns' slots, relationships, metaproperties and examples, the groups' patterns, the terms' clusters,
    /// parents and head terms, the term relations, the domain's relationships between terms (the thesaurus) and the
    /// stored configurations have their own tables. An external connector's connection is read back from its URI.
    /// </summary>
    public partial class CAKEEngine
    {
        /// <summary>
        /// One element table: the engine's elements it holds, the element of a code (null when the engine has none)
        /// and how the load makes one.
        /// </summary>
        private sealed class ElementTable
        {
            public string Name;
            /// <summary>
            /// The engine collection this table's rows are grouped under in ElementRows and
            /// FacetStates; the two bit tables share ClarifierRules.
            /// </summary>
            public string Facet;
            /// <summary>
            /// The element class; RepositoryReference uses it to pick a table for a referenced
            /// property type.
            /// </summary>
            public Type Type;
            public Func<IEnumerable<CAKEElement>> Elements;
            public Func<int, CAKEElement> Find;
            /// <summary>
            /// Receives the stored row as well as the code, so a bit or a substitute rule can be
            /// attached to its owner while it is made.
            /// </summary>
            public Func<int, IDictionary<string, object>, CAKEElement> Make;
        }

        /// <summary>
        /// Built once, on first use, and kept for the engine's life.
        /// </summary>
        private ElementTable[] elementTables;

        private ElementTable[] ElementTables
        {
            get
            {
                // Order matters. LoadElements reads tables in this order, and a bit's Make finds
                // its rule through the clarifier rules table's Find, so rules must be made before
                // bits and bits before substitute rules. RepositoryReference also takes the first
                // table whose type fits.
                return elementTables ?? (elementTables = new[]
                {
                    Table("cake_libraries", nameof(Libraries), Libraries, code => new Library(this, code, null)),
                    Table("cake_term_tags", nameof(Term_Tags), Term_Tags, code => new Term_Tag(this, null, null, false, string.Empty, code, 0, 0, 0, 0, false, false, 0, false, 0)),
                    Table("cake_semantics", nameof(Semantics), Semantics, code => new SemanticItem(this, code, null, null)),
                    Table("cake_terms", nameof(Terms), Terms, code => new Term(this, code, null, null, null)),
                    Table("cake_subdomains", nameof(SubDomains), SubDomains, code => new SubDomain(this, null, code, 0)),
                    Table("cake_patterns", nameof(Patterns), Patterns, code => new Pattern(this, code, null)),
                    Table("cake_pattern_groups", nameof(Pattern_Groups), Pattern_Groups, code => new Pattern_Group(this, code, null)),
                    Table("cake_formalizations", nameof(Formalizations), Formalizations, code => new Formalization(this, code, null, null, null)),
                    Table("cake_stemming_rules", nameof(StemmingRules), StemmingRules, code => new Rule(this, code, null)),
                    Table("cake_clarifier_rules", nameof(ClarifierRules), ClarifierRules, code => new ClarifierRule(this, code, null)),
                    new ElementTable
                    {
                        Name = "cake_clarifier_rule_bits", Facet = nameof(ClarifierRules), Type = typeof(ClarifierRule_BIT),
                        Elements = () => ClarifierRules.Values.SelectMany(r => r.Bits),
                        Find = code => ClarifierRules.Values.SelectMany(r => r.Bits).FirstOrDefault(b => b.InternalCode == code),
                        Make = (code, row) =>
                        {
                            // A null or unknown Rule code yields no rule; the bit is then made but
                            // attached to none.
                            ClarifierRule rule = (ClarifierRule)RepositoryReference(typeof(ClarifierRule), row["Rule"], null);
                            ClarifierRule_BIT bit = new ClarifierRule_BIT(this, code, rule, null);
                            rule?.Bits.Add(bit);
                            return bit;
                        }
                    },
                    new ElementTable
                    {
                        Name = "cake_clarifier_bit_subs_rules", Facet = nameof(ClarifierRules), Type = typeof(Clarifier_Rules_BIT_Subs_Rule),
                        Elements = () => ClarifierRules.Values.SelectMany(r => r.Bits).SelectMany(b => b.SubsRules),
                        Find = code => ClarifierRules.Values.SelectMany(r => r.Bits).SelectMany(b => b.SubsRules).FirstOrDefault(s => s.InternalCode == code),
                        Make = (code, row) =>
                        {
                            ClarifierRule_BIT bit = (ClarifierRule_BIT)RepositoryReference(typeof(ClarifierRule_BIT), row["ClarifierRule_BIT"], null);
                            Clarifier_Rules_BIT_Subs_Rule subsRule = new Clarifier_Rules_BIT_Subs_Rule(this, code, bit, null);
                            bit?.SubsRules.Add(subsRule);
                            return subsRule;
                        }
                    },
                    Table("cake_abcs", nameof(Abcs), Abcs, code => new Abc(this, code, null, null, 0, null, null, false)),
                    Table("cake_bigrams", nameof(BigramsStatistics), BigramsStatistics, code => new BigramStatistics(this, code, null, null, null)),
                    Table("cake_artifact_types", nameof(ArtifactTypes), ArtifactTypes, code => new ArtifactType(this, code, null)),
                    Table("cake_rbs_rules", nameof(RBS_Rules), RBS_Rules, code => new RBS_Rule(this, code, null, default(RBSRuleType))),
                    Table("cake_contractions", nameof(Contractions), Contractions, code => new Contraction(this, code, null, null)),
                    Table("cake_qualifications", nameof(Qualifications), Qualifications, code => new Qualification(this, code, null, null)),
                    Table("cake_special_sentences", nameof(SpecialSentences), SpecialSentences, code => new Special_Sentence(this, code, null, 0)),
                    Table("cake_suggestions", nameof(Suggestions), Suggestions, code => new Suggestion { Engine = this, InternalCode = code }),
                    Table("cake_clusters", nameof(ClusterizationClusters), ClusterizationClusters, code => new Cluster(this, code, null, null))
                });
            }
        }

        /// <summary>
        /// Wraps one of the engine's code-keyed dictionaries. Make adds the new element under its
        /// code, and this cannot collide because the loads call Make only after Find returned null.
        /// </summary>
        private ElementTable Table<T>(string name, string facet, CakeIntegerDictionary<T> elements, Func<int, T> make) where T : CAKEElement
        {
            return new ElementTable
            {
                Name = name, Facet = facet, Type = typeof(T), Elements = () => elements.Values,
                Find = code => elements.TryGetValue(code, out T element) ? element : null,
                Make = (code, row) =>
                {
                    T element = make(code);
                    elements.Add(code, element);
                    return element;
                }
            };
        }

        /// <summary>
        /// Elements in any of these four states are left out of the saved rows and out of the facet
        /// states.
        /// </summary>
        private static bool IsSaved(CAKEElement element)
        {
            return element.State != CAKEElementState.Deleted && element.State != CAKEElementState.REMOVED && element.State != CAKEElementState.NewDeleted
                && element.State != CAKEElementState.Discarded;
        }

        /// <summary>
        /// Writes every element the engine holds into the repository's element tables (their rows replaced).
        /// </summary>
        private void SaveElements(IDbConnection connection, IDbTransaction transaction)
        {
            // Every listed table is rewritten, even one with no rows left, which leaves that table
            // empty. The facet name is not needed here.
            foreach (Tuple<string, string, IEnumerable<Tuple<object, Pattern, Dictionary<string, object>>>> table in ElementRows())
            {
                SaveRows(connection, transaction, table.Item2, table.Item3);
            }
        }

        /// <summary>
        /// The rows the repository's element tables hold of the engine: each table with the facet of the engine it is
        /// part of (the collection's name: the patterns' slots, relationships, metaproperties and examples are part of
        /// Patterns, the terms' links of Terms, the domain's relationships of TermRelations).
        /// </summary>
        private List<Tuple<string, string, IEnumerable<Tuple<object, Pattern, Dictionary<string, object>>>>> ElementRows()
        {
            // Each entry holds the facet, the table name and the rows. The rows are lazy queries,
            // so they reflect the engine at the moment SaveRows or FacetStates enumerates them.
            List<Tuple<string, string, IEnumerable<Tuple<object, Pattern, Dictionary<string, object>>>>> tables = new List<Tuple<string, string, IEnumerable<Tuple<object, Pattern, Dictionary<string, object>>>>>();
            void Add(string facet, string table, IEnumerable<Tuple<object, Pattern, Dictionary<string, object>>> rows)
            {
                tables.Add(Tuple.Create(facet, table, rows));
            }
            foreach (ElementTable table in ElementTables)
            {
                // Only internal_code is given as a column; every other column is filled from the
                // element's property of the same name.
                Add(table.Facet, table.Name, table.Elements().Where(IsSaved).Select(e => Row(e, null, "internal_code", e.InternalCode)));
            }
            List<Pattern> patterns = Patterns.Values.Where(IsSaved).ToList();
            // slot_index is the slot's 1-based place in its pattern, which LoadElements uses to
            // rebuild the list in order. The pattern is passed so that slot-valued properties are
            // written as places too.
            Add(nameof(Patterns), "cake_pattern_slots", patterns.SelectMany(p => p.Pattern_SLOTs.Select((s, i) => Row(s, p, "pattern_code", p.InternalCode, "slot_index", i + 1, "internal_code", s.InternalCode))));
            // Each relationship to generate is a list of slot sides: rshp numbers the relationship
            // and position numbers the side, both from 1. A pattern with code 12 and two
            // relationships of two sides each gives rows (12,1,1), (12,1,2), (12,2,1) and
            // (12,2,2).
            Add(nameof(Patterns), "cake_pattern_rshp_infos", patterns.SelectMany(p => p.RSHPsToGenerate().SelectMany((sides, r) =>
                sides.Select((side, i) => Row(side, p, "pattern_code", p.InternalCode, "rshp", r + 1, "position", i + 1)))));
            Add(nameof(Patterns), "cake_pattern_metaproperties", patterns.SelectMany(p => p.METAPROPERTIES(false).Select((m, i) => Row(m, p, "pattern_code", p.InternalCode, "position", i + 1))));
            Add(nameof(Patterns), "cake_pattern_examples", patterns.SelectMany(p => p.Pattern_Examples.Select((e, i) => Row(e, p, "pattern_code", p.InternalCode, "position", i + 1))));
            // Only saved groups are written and, within them, only saved patterns, each with its
            // weight.
            Add(nameof(Pattern_Groups), "cake_pattern_group_patterns", Pattern_Groups.Values.Where(IsSaved).SelectMany(g => g.AllPatterns().Where(p => IsSaved(p.Key))
                .Select(p => Row(null, null, "group_code", g.InternalCode, "pattern_code", p.Key.InternalCode, "weight", p.Value))));
            // Writes one row per linked target, with the link's name and the target's place in
            // that link's list, so the order of clusters, parents and head terms survives a
            // reload.
            Add(nameof(Terms), "cake_term_links", Terms.Values.Where(IsSaved).SelectMany(t =>
                TermLinks(t).SelectMany(link => link.Value.Select((target, i) => Row(null, null, "term_code", t.InternalCode, "link", link.Key, "position", i + 1, "target_code", target.InternalCode)))));
            // Term relations are written in list order with no state filter; a relation without a
            // type writes a null rshp_type_code.
            Add(nameof(TermRelations), "cake_term_relations", TermRelations.Select((r, i) => Row(null, null, "position", i + 1, "ascendant_code", r.Item1.InternalCode,
                "descendant_code", r.Item2.InternalCode, "rshp_type_code", r.Item3?.InternalCode)));
            // Only saved domain relationships that have a kind are written, and of their KEs only
            // those with a term; concept_order keeps each KE's place.
            List<RSHP> domainRSHPs = DomainArtifact.RSHPs.Where(r => IsSaved(r) && r.Kind != null).ToList();
            Add(nameof(TermRelations), "cake_domain_rshps", domainRSHPs.Select(r => Row(null, null, "internal_code", r.InternalCode, "kind_code", r.Kind.InternalCode)));
            Add(nameof(TermRelations), "cake_domain_kes", domainRSHPs.SelectMany(r => r.KEs.Where(ke => ke.Term != null).Select(ke =>
                Row(null, null, "rshp_code", r.InternalCode, "internal_code", ke.InternalCode, "term_code", ke.Term.InternalCode, "concept_order", (int)ke.Concept_order))));
            // Configurations are written whatever their state, and their parameters as name and
            // value rows.
            Add(nameof(AIs), "cake_ais", AIs.Values.Select(a => Row(null, null, "internal_code", (int)a.InternalCode, "name", a.Name, "type", (int)a.Type)));
            Add(nameof(AIs), "cake_ai_parameters", AIs.Values.SelectMany(a => a.Parameters.Select(p => Row(null, null, "ai_code", (int)a.InternalCode, "name", p.Key, "value", p.Value))));
            return tables;
        }

        /// <summary>
        /// Caches the StoredProperties result per element class; the cache is shared by all engines
        /// and guarded by a lock.
        /// </summary>
        private static readonly Dictionary<Type, PropertyInfo[]> storedProperties = new Dictionary<Type, PropertyInfo[]>();

        /// <summary>
        /// The state of each facet of the engine, as the text of the rows its repository's tables would hold of it (every
        /// value the element's properties give, not only the ones the tables have columns for): a change to any element
        /// changes its facet's state.
        /// </summary>
        private Dictionary<string, string> FacetStates()
        {
            // Builds one text per facet; tables that share a facet append to the same builder.
            Dictionary<string, StringBuilder> states = new Dictionary<string, StringBuilder>();
            foreach (Tuple<string, string, IEnumerable<Tuple<object, Pattern, Dictionary<string, object>>>> table in ElementRows())
            {
                StringBuilder state;
                if (!states.TryGetValue(table.Item1, out state))
                {
                    states[table.Item1] = state = new StringBuilder();
                }
                foreach (Tuple<object, Pattern, Dictionary<string, object>> row in table.Item3)
                {
                    // Each row becomes one line: the table name, then "|name=value" for each given
                    // column, then the same for each stored property of the element. For example,
                    // a pattern row starts "cake_patterns|internal_code=5" before its properties.
                    state.Append(table.Item2);
                    foreach (KeyValuePair<string, object> column in row.Item3)
                    {
                        state.Append('|').Append(column.Key).Append('=').Append(column.Value);
                    }
                    // Link and relation rows have no element, so they give only their columns.
                    if (row.Item1 != null)
                    {
                        foreach (PropertyInfo property in StoredProperties(row.Item1.GetType()))
                        {
                            // Values pass through RepositoryValue, so an element reference shows
                            // as its code and a slot as its place, just as they would be stored.
                            state.Append('|').Append(property.Name).Append('=').Append(RepositoryValue(property.GetValue(row.Item1, null), row.Item2));
                        }
                    }
                    state.AppendLine();
                }
            }
            return states.ToDictionary(s => s.Key, s => s.Value.ToString());
        }

        /// <summary>
        /// The writable properties of an element's class whose values are plain or elements.
        /// </summary>
        private static PropertyInfo[] StoredProperties(Type type)
        {
            // The cache is static, so the lock keeps concurrent fills from corrupting the
            // dictionary.
            lock (storedProperties)
            {
                PropertyInfo[] properties;
                if (!storedProperties.TryGetValue(type, out properties))
                {
                    // Keeps public instance properties that have a getter and any setter, public
                    // or not, excluding indexers and the five members named. This is computed once
                    // per class.
                    storedProperties[type] = properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(p => p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null && p.GetSetMethod(true) != null
                            && p.Name != nameof(CAKEElement.Engine) && p.Name != nameof(CAKEElement.State) && p.Name != nameof(CAKEElement.SelectedCakeElement)
                            && p.Name != nameof(CAKEElement.TooltipCheckBox) && p.Name != nameof(CAKEElement.BackgroundCheckBox))
                        .Where(p =>
                        {
                            // Nullable types are unwrapped, and only primitives, enums, strings,
                            // DateTime and element references are kept, so collection properties
                            // never enter the state text.
                            Type propertyType = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                            return propertyType.IsPrimitive || propertyType.IsEnum || propertyType == typeof(string) || propertyType == typeof(DateTime)
                                || typeof(CAKEElement).IsAssignableFrom(propertyType);
                        }).ToArray();
                }
                return properties;
            }
        }

        private static Dictionary<string, IEnumerable<CAKEElement>> TermLinks(Term term)
        {
            // A null Clusters stands as an empty list; Parents and HeadTerms are used as they are.
            return new Dictionary<string, IEnumerable<CAKEElement>>
            {
                { nameof(Cake.Engine.Term.Clusters), (IEnumerable<CAKEElement>)term.Clusters ?? new CAKEElement[0] },
                { nameof(Cake.Engine.Term.Parents), term.Parents },
                { nameof(Cake.Engine.Term.HeadTerms), term.HeadTerms }
            };
        }

        /// <summary>
        /// A row to write: the element whose properties fill the columns named after them (the slots resolved in the
        /// pattern given), and the values of the other columns by name.
        /// </summary>
        private static Tuple<object, Pattern, Dictionary<string, object>> Row(object element, Pattern pattern, params object[] columns)
        {
            // Columns come as name and value pairs: Row(s, p, "pattern_code", 7, "slot_index", 1)
            // gives {pattern_code: 7, slot_index: 1}. A trailing name without a value is ignored,
            // and a repeated name keeps its last value.
            Dictionary<string, object> values = new Dictionary<string, object>();
            for (int i = 0; i + 1 < columns.Length; i += 2)
            {
                values[(string)columns[i]] = columns[i + 1];
            }
            return Tuple.Create(element, pattern, values);
        }

        private void SaveRows(IDbConnection connection, IDbTransaction transaction, string table, IEnumerable<Tuple<object, Pattern, Dictionary<string, object>>> rows)
        {
            List<string> columns = new List<string>();
            // A query that matches no rows gives the table's column names in order without reading
            // any data.
            using (IDbCommand command = RepositorySchema.Command(connection, 0, "SELECT * FROM " + table + " WHERE 1 = 0"))
            {
                command.Transaction = transaction;
                using (IDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        columns.Add(reader.GetName(i));
                    }
                }
            }
            // All existing rows are deleted inside the transaction, so a rollback of that
            // transaction restores them.
            using (IDbCommand command = RepositorySchema.Command(connection, 0, "DELETE FROM " + table))
            {
                command.Transaction = transaction;
                command.ExecuteNonQuery();
            }
            // Uses one insert statement for all rows, with its columns quoted through
            // RepositorySchema and bound to parameters @p0, @p1 and so on, in column order.
            using (IDbCommand command = RepositorySchema.Command(connection, 0, string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                string.Join(", ", columns.Select(c => RepositorySchema.Quote(Connection, c))), string.Join(", ", columns.Select((c, i) => "@p" + i)))))
            {
                command.Transaction = transaction;
                // The parameters are created once; only their values change from row to row.
                for (int i = 0; i < columns.Count; i++)
                {
                    IDbDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    command.Parameters.Add(parameter);
                }
                foreach (Tuple<object, Pattern, Dictionary<string, object>> row in rows)
                {
                    for (int i = 0; i < columns.Count; i++)
                    {
                        object value;
                        // A given column value wins over a property of the same name. Otherwise
                        // the property named like the column supplies the value, and a column with
                        // neither is written as DBNull.
                        if (!row.Item3.TryGetValue(columns[i], out value))
                        {
                            PropertyInfo property = row.Item1 == null ? null : ElementProperty(row.Item1.GetType(), columns[i]);
                            value = property == null ? null : RepositoryValue(property.GetValue(row.Item1, null), row.Item2);
                        }
                        ((IDbDataParameter)command.Parameters[i]).Value = value ?? DBNull.Value;
                    }
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The public property a column is named after (the most derived one); null when there is none.
        /// </summary>
        private static PropertyInfo ElementProperty(Type type, string column)
        {
            // Walks from the class up through its base classes, looking only at each level's own
            // properties. A property redeclared in a derived class is therefore found once, at the
            // most derived level, rather than raising an ambiguity. The match is case-sensitive,
            // so columns such as internal_code find no property.
            for (Type current = type; current != null; current = current.BaseType)
            {
                PropertyInfo property = current.GetProperty(column, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property;
                }
            }
            return null;
        }

        private static object RepositoryValue(object value, Pattern pattern)
        {
            // Converts a property value to what a column holds. The Language and Pattern_SLOT
            // cases come before the general element case, so they are stored by JC and by slot
            // place rather than by code.
            switch (value)
            {
                case null:
                    return null;
                case Language language:
                    return language.JC;
                case Pattern_SLOT slot:
                    // Gives the slot's 1-based place in the pattern: the third slot gives 3. With
                    // no pattern, or for a slot not in the pattern (IndexOf returns -1), it gives
                    // 0.
                    return pattern == null ? 0 : pattern.Pattern_SLOTs.IndexOf(slot) + 1;
                case CAKEElement element:
                    return element.InternalCode;
                // Enums and booleans become integers, true as 1 and false as 0; ReadColumns turns
                // them back through Enum.ToObject and Convert.ChangeType.
                case Enum enumeration:
                    return Convert.ToInt32(enumeration, CultureInfo.InvariantCulture);
                case bool flag:
                    return flag ? 1 : 0;
                default:
                    return value;
            }
        }

        /// <summary>
        /// The element a stored code names: a language by its JC, a slot by its place in the pattern, another element by
        /// its code; null for none.
        /// </summary>
        private object RepositoryReference(Type type, object value, Pattern pattern)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            // Stored codes are read as Int32, whatever numeric type the provider returns.
            int code = Convert.ToInt32(value, CultureInfo.InvariantCulture);
            if (type == typeof(Language))
            {
                return LanguageFromJC(code);
            }
            if (type == typeof(Pattern_SLOT))
            {
                // Only places 1 to the slot count resolve; the 0 that RepositoryValue writes for a
                // slot outside its pattern reads back as null.
                return pattern != null && code > 0 && code <= pattern.Pattern_SLOTs.Count ? pattern.Pattern_SLOTs[code - 1] : null;
            }
            // Picks the first table, in ElementTables order, whose element class is the type or
            // derives from it, and looks the code up there. No such table, or no such code, gives
            // null.
            ElementTable table = ElementTables.FirstOrDefault(t => type.IsAssignableFrom(t.Type));
            return table == null ? null : table.Find(code);
        }

        /// <summary>
        /// Gives the element the values of the row's columns named after its writable properties.
        /// </summary>
        private void ReadColumns(object element, IDictionary<string, object> row, Pattern pattern)
        {
            foreach (KeyValuePair<string, object> column in row)
            {
                PropertyInfo property = ElementProperty(element.GetType(), column.Key);
                // Skips columns that name no property or name a property without any setter; key
                // columns such as internal_code and pattern_code pass by this way.
                if (property == null || property.GetSetMethod(true) == null)
                {
                    continue;
                }
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value;
                if (typeof(CAKEElement).IsAssignableFrom(type))
                {
                    // Element references resolve through RepositoryReference, so a null or unknown
                    // code sets the property to null.
                    value = RepositoryReference(type, column.Value, pattern);
                }
                else if (column.Value == null || column.Value is DBNull)
                {
                    // A stored null clears reference-typed and nullable properties; a plain
                    // value-type property keeps its current value.
                    if (type != property.PropertyType || !type.IsValueType)
                    {
                        property.SetValue(element, null, null);
                    }
                    continue;
                }
                else if (type.IsEnum)
                {
                    // Goes through Int64 so that any integral column type converts before the enum
                    // is built.
                    value = Enum.ToObject(type, Convert.ToInt64(column.Value, CultureInfo.InvariantCulture));
                }
                else
                {
                    // Converts with the invariant culture; a stored 1 for a bool property becomes
                    // true.
                    value = Convert.ChangeType(column.Value, type, CultureInfo.InvariantCulture);
                }
                property.SetValue(element, value, null);
            }
        }

        private static List<Dictionary<string, object>> ReadRows(IDbConnection connection, string table, string order)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            // Reads the whole table into memory, each row as a map from column name to value with
            // nulls as DBNull, sorted when an order is given.
            using (IDbCommand command = RepositorySchema.Command(connection, 0, "SELECT * FROM " + table + (order == null ? string.Empty : " ORDER BY " + order)))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[reader.GetName(i)] = reader.GetValue(i);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static int Code(IDictionary<string, object> row, string column)
        {
            // A DBNull code reads as 0.
            return row[column] is DBNull ? 0 : Convert.ToInt32(row[column], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the RBS rules of the engine's repository (when it has one with the schema) into the engine, as its load
        /// reads them.
        /// </summary>
        internal void LoadRBSRulesFromRepository()
        {
            // Does nothing when there is no connection or the repository gives no schema version.
            if (Connection == null || RepositorySchema.ReadVersion(Connection, 0) == null)
            {
                return;
            }
            // Uses a connection of its own, which is closed when done.
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                ElementTable table = ElementTables.Single(t => t.Type == typeof(RBS_Rule));
                foreach (Dictionary<string, object> row in ReadRows(connection, table.Name, "internal_code"))
                {
                    int code = Code(row, "internal_code");
                    // A rule the engine already holds under that code is updated in place;
                    // otherwise Make creates and registers it. Its columns are read straight away,
                    // unlike in LoadElements.
                    CAKEElement rule = table.Find(code) ?? table.Make(code, row);
                    ReadColumns(rule, row, null);
                    rule.State = CAKEElementState.Loaded;
                    // Lifts nextCode above every loaded code: a stored code 40 raises it to at
                    // least 41.
                    nextCode = Math.Max(nextCode, code + 1);
                }
            }
        }

        /// <summary>
        /// Reads the repository's elements into the engine: an element the engine holds under the same code takes the
        /// stored values (its slots, links and relationships the stored ones), the others are made.
        /// </summary>
        private void LoadElements(IDbConnection connection)
        {
            // First pass: every stored element in every table is found or made, and its row is
            // kept, before any columns are read. References between elements then resolve in the
            // later pass, whichever table comes first.
            List<Tuple<ElementTable, CAKEElement, Dictionary<string, object>>> loaded = new List<Tuple<ElementTable, CAKEElement, Dictionary<string, object>>>();
            foreach (ElementTable table in ElementTables)
            {
                foreach (Dictionary<string, object> row in ReadRows(connection, table.Name, "internal_code"))
                {
                    int code = Code(row, "internal_code");
                    CAKEElement element = table.Find(code) ?? table.Make(code, row);
                    element.State = CAKEElementState.Loaded;
                    nextCode = Math.Max(nextCode, code + 1);
                    loaded.Add(Tuple.Create(table, element, row));
                }
            }

            // Only patterns that were loaded lose their slots, relationships, metaproperties and
            // examples; the stored ones replace them below.
            foreach (Pattern pattern in loaded.Select(l => l.Item2).OfType<Pattern>())
            {
                pattern.ClearStoredParts();
            }
            // Slots are first made empty, in slot_index order, so every slot exists before any
            // slot's columns are read. A slot's column can then name another slot of the same
            // pattern by its place.
            foreach (Dictionary<string, object> row in ReadRows(connection, "cake_pattern_slots", "pattern_code, slot_index"))
            {
                Pattern pattern = PatternFromCode(Code(row, "pattern_code"));
                if (pattern != null)
                {
                    Pattern_SLOT slot = new Pattern_SLOT(this, Code(row, "internal_code")) { Pattern = pattern, State = CAKEElementState.Loaded };
                    pattern.Pattern_SLOTs.Add(slot);
                }
            }
            foreach (Dictionary<string, object> row in ReadRows(connection, "cake_pattern_slots", "pattern_code, slot_index"))
            {
                Pattern pattern = PatternFromCode(Code(row, "pattern_code"));
                if (pattern != null)
                {
                    // slot_index - 1 finds the slot made above. This holds when a pattern's stored
                    // indexes run 1, 2, 3 without gaps, as ElementRows writes them.
                    ReadColumns(pattern.Pattern_SLOTs[Code(row, "slot_index") - 1], row, pattern);
                }
            }

            foreach (Tuple<ElementTable, CAKEElement, Dictionary<string, object>> element in loaded)
            {
                // A formalization's slot-valued properties resolve in the pattern its Pattern
                // column names. Other elements get no pattern, so a slot-valued column reads as
                // null for them.
                Pattern pattern = element.Item2 is Formalization ? PatternFromCode(Code(element.Item3, "Pattern")) : null;
                ReadColumns(element.Item2, element.Item3, pattern);
            }
            foreach (Library connector in loaded.Select(l => l.Item2).OfType<Library>().Where(l => !string.IsNullOrEmpty(l.External_Uri)))
            {
                string error;
                // Connectors with a URI get their connection row rebuilt from it; the error text
                // is not used.
                connector.ExternalConnectorRow = Library.GetExternalConnectorRowFromUri(connector.External_Uri, out error);
            }

            // Sides are grouped per pattern and relationship, and the sort keeps each group's
            // sides in position order.
            foreach (IGrouping<Tuple<int, int>, Dictionary<string, object>> sides in ReadRows(connection, "cake_pattern_rshp_infos", "pattern_code, rshp, position")
                .GroupBy(row => Tuple.Create(Code(row, "pattern_code"), Code(row, "rshp"))))
            {
                Pattern pattern = PatternFromCode(sides.Key.Item1);
                // For an unknown pattern, the null-conditional call skips the whole argument, so
                // that group's sides are never read.
                pattern?.AddRSHPToGenerate(sides.Select(row =>
                {
                    Pattern_SLOT_RSHP_Info side = new Pattern_SLOT_RSHP_Info();
                    ReadColumns(side, row, pattern);
                    return side;
                }).ToList());
            }
            // A metaproperty is read even for an unknown pattern and then dropped.
            foreach (Dictionary<string, object> row in ReadRows(connection, "cake_pattern_metaproperties", "pattern_code, position"))
            {
                Pattern pattern = PatternFromCode(Code(row, "pattern_code"));
                Pattern_METAPROPERTY_Info meta = new Pattern_METAPROPERTY_Info();
                ReadColumns(meta, row, pattern);
                pattern?.AddMETAPROPERTY(meta);
            }
            foreach (Dictionary<string, object> row in ReadRows(connection, "cake_pattern_examples", "pattern_code, position"))
            {
                // A TextualExample value that is not text gives an example with null text.
                PatternFromCode(Code(row, "pattern_code"))?.Pattern_Examples.Add(new Pattern_Example(row["TextualExample"] as string));
            }

            // Loaded groups lose their patterns and then get the stored ones with their weights; a
            // row naming an unknown pattern or group is skipped.
            foreach (Pattern_Group group in loaded.Select(l => l.Item2).OfType<Pattern_Group>())
            {
                group.ClearPatterns();
            }
            foreach (Dictionary<string, object> row in ReadRows(connection, "cake_pattern_group_patterns", null))
            {
                Pattern pattern = PatternFromCode(Code(row, "pattern_code"));
                if (pattern != null)
                {
                    Pattern_GroupFromCode(Code(row, "group_code"))?.AddPattern(pattern, Code(row, "weight"));
                }
            }

            // Loaded terms lose their clusters, parents and head terms before the stored links are
            // added back in position order. A link whose term or target is unknown is skipped.
            foreach (Term term in loaded.Select(l => l.Item2).OfType<Term>())
            {
                term.Clusters = null;
                term.Parents.Clear();
                term.HeadTerms.Clear();
            }
            foreach (Dictionary<string, object> row in ReadRows(connection, "cake_term_links", "term_code, link, position"))
            {
                Term term = TermFromCode(Code(row, "term_code"));
                string link = (string)row["link"];
                if (term == null)
                {
                    continue;
                }
                // Clusters point to semantic items; parents and head terms point to terms.
                if (link == nameof(Cake.Engine.Term.Clusters))
                {
                    SemanticItem cluster = SemanticItemFromCode(Code(row, "target_code"));
                    if (cluster != null)
                    {
                        term.AddCluster(cluster);
                    }
                }
                else
                {
                    Term target = TermFromCode(Code(row, "target_code"));
                    if (target != null)
                    {
                        (link == nameof(Cake.Engine.Term.Parents) ? term.Parents : term.HeadTerms).Add(target);
                    }
                }
            }
            // All term relations are cleared, not only those of loaded terms, and a stored
            // relation with an unknown end is dropped.
            TermRelations.Clear();
            foreach (Dictionary<string, object> row in ReadRows(connection, "cake_term_relations", "position"))
            {
                Term ascendant = TermFromCode(Code(row, "ascendant_code"));
                Term descendant = TermFromCode(Code(row, "descendant_code"));
                if (ascendant != null && descendant != null)
                {
                    AddTermRelation(ascendant, descendant, SemanticItemFromCode(Code(row, "rshp_type_code")));
                }
            }

            // All KEs are read once and matched to their relationship by rshp_code below; the
            // domain's relationships are then rebuilt from the stored ones.
            List<Dictionary<string, object>> kes = ReadRows(connection, "cake_domain_kes", "rshp_code, concept_order");
            DomainArtifact.RSHPs.Clear();
            foreach (Dictionary<string, object> row in ReadRows(connection, "cake_domain_rshps", "internal_code"))
            {
                int code = Code(row, "internal_code");
                RSHP rshp = new RSHP(DomainArtifact, true, SemanticItemFromCode(Code(row, "kind_code")), null, 0, false, false, 0, false, false, false, false, 0, 0, code);
                foreach (Dictionary<string, object> ke in kes.Where(k => Code(k, "rshp_code") == code))
                {
                    new KE(rshp, TermFromCode(Code(ke, "term_code")), (byte)Code(ke, "concept_order"), 0, 0, 0, Code(ke, "internal_code"));
                    // KE and relationship codes lift nextCode too, as element codes do.
                    nextCode = Math.Max(nextCode, Code(ke, "internal_code") + 1);
                }
                nextCode = Math.Max(nextCode, code + 1);
            }

            List<Dictionary<string, object>> parameters = ReadRows(connection, "cake_ai_parameters", null);
            foreach (Dictionary<string, object> row in ReadRows(connection, "cake_ais", "internal_code"))
            {
                // The stored code is narrowed to a byte here and used as the configuration's key.
                byte code = (byte)Code(row, "internal_code");
                AI ai = new AI(code, row["name"] as string, (ConfigurationType)Code(row, "type"));
                foreach (Dictionary<string, object> parameter in parameters.Where(p => Code(p, "ai_code") == code))
                {
                    ai.Parameters[(string)parameter["name"]] = parameter["value"] as string;
                }
                ai.Engine = this;
                // A configuration already held under the same code is replaced.
                AIs[code] = ai;
                if (ai.Type == ConfigurationType.LibraryDefinition)
                {
                    // Each LibraryDefinition configuration resets LibraryDefinition. Rows are read
                    // in internal_code order, so with several the one with the highest code wins.
                    LibraryDefinition = LibDef.FromAI(ai);
                }
            }
        }
    }

    public partial class Pattern
    {
        /// <summary>
        /// Drops the slots, relationships, metaproperties and examples, for the stored ones to be read in.
        /// </summary>
        internal void ClearStoredParts()
        {
            Pattern_SLOTs.Clear();
            rshpsToGenerate.Clear();
            metaProperties.Clear();
            Pattern_Examples.Clear();
        }
    }

    public partial class Pattern_Group
    {
        /// <summary>
        /// Empties the group's pattern list so that LoadElements can add the stored ones.
        /// </summary>
        internal void ClearPatterns()
        {
            patterns.Clear();
        }
    }
}
