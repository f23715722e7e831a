using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Quarinor.Face.Dng
{
    /// <summary>
    /// A module, or a folder in folder mode, with its artifacts and the requirements authored in it
    /// that the server doesn't hold yet.
    /// </summary>
    public class Module : IBlock
    {
        private readonly Project _project;
        private readonly List<IWorkproductInformation> _workproducts = new List<IWorkproductInformation>();
        private readonly List<IWorkproductInformation> _newRequirements = new List<IWorkproductInformation>();
        private int _lastNewRequirement;

        public Module(Project project, string url, string name)
        {
            _project = project;
            Url = url;
            Name = name;
        }

        public IProject Project
        {
            get { return _project; }
        }

        public string Code
        {
            get { return Url; }
        }

        public string Name { get; }

        public string Location
        {
            get { return _project.Name; }
        }

        public string Description
        {
            get { return string.Empty; }
        }

        public string Url { get; }

        /// <summary>
        /// Whether the quality calculated for the module's artifacts is written back to the server; it isn't by default.
        /// </summary>
        public bool SaveQualityInRms { get; set; }

        public IEnumerable<IWorkproductInformation> Workproducts
        {
            get { return _workproducts; }
        }

        internal void Load(JArray artifacts)
        {
            _workproducts.RemoveAll(w => !_newRequirements.Contains(w));
            foreach (JToken artifact in artifacts ?? new JArray())
            {
                _workproducts.Add(new DNGRequirement(this, (string)artifact["identifier"], (string)artifact["uri"], (string)artifact["title"], (string)artifact["description"], null));
            }
        }

        /// <summary>
        /// Reads the artifacts of this block again; the new requirements stay.
        /// </summary>
        public void Refresh()
        {
            JToken block = _project.ReadBlocks().FirstOrDefault(b => (string)b["uri"] == Url);
            Load(block == null ? null : (JArray)block["artifacts"]);
        }

        public IWorkproductInformation GetWorkproductByUri(string uri)
        {
            return string.IsNullOrWhiteSpace(uri) ? null : _workproducts.FirstOrDefault(w => w.WorkProductUri == uri);
        }

        public IWorkproductInformation GetWorkproductByCode(string code)
        {
            return string.IsNullOrWhiteSpace(code) ? null : _workproducts.FirstOrDefault(w => w.WorkProductInternalCode == code);
        }

        /// <summary>
        /// Adds a requirement authored here: empty, or with the texts of the reference.
        /// </summary>
        public IWorkproductInformation CreateNewWorkproduct(string user, IWorkproductInformation referenceWorkproduct)
        {
            _lastNewRequirement++;
            DNGRequirement requirement = new DNGRequirement(this, "new_" + _lastNewRequirement, null,
                referenceWorkproduct?.Header ?? string.Empty, referenceWorkproduct?.Description ?? string.Empty, user);
            _newRequirements.Add(requirement);
            _workproducts.Add(requirement);
            return requirement;
        }

        public bool WorkproductBelongsToNewReqs(IWorkproductInformation workproduct)
        {
            return _newRequirements.Contains(workproduct);
        }

        public void ExcludeWorkproductFromBlock(IWorkproductInformation workproduct)
        {
            _newRequirements.Remove(workproduct);
            _workproducts.Remove(workproduct);
        }

        public void ClearWorkproducts()
        {
            _newRequirements.Clear();
            _workproducts.Clear();
        }
    }
}
