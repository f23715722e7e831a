using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Oslc.Km.Rshp2CakeParser.Visitor;

namespace OSLC.Km.Parsers.UnstructuredInfo
{
    public partial class TrcTextProcessor
    {
        /// <summary>
        /// The file's text units (ParseUnstructuredFile) as new artifacts of the engine, in file and paragraph order.
        /// </summary>
        public List<Artifact> ParseUnstructuredFileAsList(string filePath, string metamodelFilePath, CAKEEngine engine)
        {
            OSLCRSHP2Cake visitor = new OSLCRSHP2Cake(engine);
            return ParseUnstructuredFile(filePath, metamodelFilePath, engine, false)
                .SelectMany(file => file.Value.OrderBy(unit => unit.Key))
                .Select(unit => visitor.Visit(unit.Value.Item2, null))
                .ToList();
        }
    }
}
