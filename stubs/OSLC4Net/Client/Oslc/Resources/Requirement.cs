// Stand-in for OSLC4Net's requirement resource: identifier, title and text.
using System;
using OSLC4Net.Core.Model;

namespace OSLC4Net.Client.Oslc.Resources
{
    public class Requirement : AbstractResource
    {
        public Requirement()
        {
        }

        public Requirement(Uri about) : base(about)
        {
        }

        public string Identifier { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
    }
}
