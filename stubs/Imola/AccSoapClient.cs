// Stand-in (stubs/Imola) for the client of the ACC central search store's service (the service the main window sends a
// division's thesaurus to; the outside service cannot be had here). The store is a folder: ACC under the local
// application data, or the folder given to the client; each document sent is kept as <division>/<id>.json.
using System;
using System.IO;

namespace Cake.DomainReuser.BLL.AccServiceReference
{
    public class AccSoapClient
    {
        public AccSoapClient()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ACC"))
        {
        }

        public AccSoapClient(string storeFolder)
        {
            StoreFolder = storeFolder;
        }

        public string StoreFolder { get; private set; }

        /// <summary>
        /// Stores the document (a division's thesaurus as JSON) under its id; false, with the service's message, when
        /// it is refused (no id, no division or no content).
        /// </summary>
        public bool StoreJsonIntoServer(string id, string division, byte[] content, out string message)
        {
            message = null;
            if (string.IsNullOrWhiteSpace(id) || string.IsNullOrWhiteSpace(division) || content == null || content.Length == 0)
            {
                message = "The document has no id, division or content.";
                return false;
            }
            string folder = Path.Combine(StoreFolder, string.Join("_", division.Split(Path.GetInvalidFileNameChars())));
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, string.Join("_", id.Split(Path.GetInvalidFileNameChars())) + ".json"), content);
            return true;
        }
    }
}
