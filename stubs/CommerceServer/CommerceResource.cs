// Stand-in for Commerce Server's site configuration (Microsoft.CommerceServer.Runtime.Configuration),
// not Commerce Server: a site's resources are read from <SiteName>.xml in the folder named by the
// environment variable COMMERCE_SITES (the current folder when it is unset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.CommerceServer.Runtime.Configuration
{
    public class CommerceResourceCollection
    {
        private readonly XElement Site;

        public CommerceResourceCollection(string SiteName)
        {
            string Folder = Environment.GetEnvironmentVariable("COMMERCE_SITES") ?? ".";
            Site = XElement.Load(Path.Combine(Folder, SiteName + ".xml"));
        }

        public IEnumerator<CommerceResource> GetEnumerator()
        {
            return Site.Elements("Resource").Select(Element => new CommerceResource(Element)).GetEnumerator();
        }
    }

    public class CommerceResource
    {
        private readonly XElement Resource;

        internal CommerceResource(XElement Resource)
        {
            this.Resource = Resource;
        }

        public string Name => (string)Resource.Attribute("Name");

        public IEnumerator<string> GetEnumerator()
        {
            return Resource.Elements("Property").Select(Property => (string)Property.Attribute("Name")).GetEnumerator();
        }

        public string this[string PropertyName] =>
            (string)Resource.Elements("Property").First(Property => (string)Property.Attribute("Name") == PropertyName).Attribute("Value");
    }
}
