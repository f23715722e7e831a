// Stand-in for OSLC4Net's resource base: an about URI and the properties outside the typed members.
using System;
using System.Collections.Generic;

namespace OSLC4Net.Core.Model
{
    public abstract class AbstractResource
    {
        private IDictionary<QName, object> extendedProperties = new Dictionary<QName, object>();

        protected AbstractResource()
        {
        }

        protected AbstractResource(Uri about)
        {
            About = about;
        }

        public Uri About { get; set; }

        public IDictionary<QName, object> GetExtendedProperties()
        {
            return extendedProperties;
        }

        public void SetExtendedProperties(IDictionary<QName, object> properties)
        {
            extendedProperties = properties ?? new Dictionary<QName, object>();
        }
    }
}
