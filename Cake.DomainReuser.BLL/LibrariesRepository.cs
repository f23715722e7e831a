using System;
using System.Collections;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The knowledge libraries of a data store's engine as the library screens read them: the library types and
    /// the library definition of an engine.
    /// </summary>
    public class LibrariesRepository
    {
        public LibrariesRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// The engine's library definition (made when asked and missing), as the engine keeps it.
        /// </summary>
        public static LibDef GetLibraryDefinitionAIOrCreateItIfDoesNotExist(CAKEEngine engine, bool createIfDoesNotExist)
        {
            return engine != null ? engine.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(createIfDoesNotExist) : null;
        }

        /// <summary>
        /// The library types for the type list (Id: the type, Name: its name).
        /// </summary>
        public IList GetLibraryTypesForComboBox()
        {
            return Enum.GetValues(typeof(LibType)).Cast<LibType>().Select(type => new { Id = type, Name = type.GetLibTypeName() }).ToList();
        }
    }
}
