using System;
using System.Collections.Generic;
using Microsoft.CommerceServer.Runtime.Configuration;

namespace MSCS_ConStrMngr
{
    public class ConnectionStringManager
    {
        /// <summary>
        /// Lists all connection strings in the CommerceResources for a given site name.
        /// </summary>
        /// <returns>A Dictionary of connection strings.</returns>
        public static Dictionary<string, string> ListConnectionStrings(string SiteName)
        {
            Dictionary<string, string> ConnStrList = new Dictionary<string, string>();

            CommerceResourceCollection SiteConfig = new CommerceResourceCollection(SiteName);

            // Each resource adds at most one entry keyed by its name, from the first SQLOLEDB
            // "connstr_db" property found; resources with none are left out.
            foreach (CommerceResource Resource in SiteConfig)
            {
                var PropertyNames = Resource.GetEnumerator();
                while (PropertyNames.MoveNext())
                {
                    // Any exception while reading a property is swallowed and that property is
                    // skipped, including a duplicate resource name on Add.
                    try
                    {
                        var key = PropertyNames.Current.ToString();
                        if (key.IndexOf("connstr_db") == -1)
                        {
                            continue;
                        }
                        var value = Resource[key].ToString();

                        if (value.IndexOf("Provider=SQLOLEDB") != -1)
                        {
                            ConnStrList.Add(Resource.Name, value);
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return ConnStrList;
        }


        public static Dictionary<string, string> ListDatabaseNames(string SiteName)
        {
            Dictionary<string, string> DatabaseList = new Dictionary<string, string>();

            Dictionary<string, string> ConnStr = ListConnectionStrings(SiteName);

            foreach (KeyValuePair<string, string> item in ConnStr)
            {
                string connstr = item.Value;

                // Get the dbname by chomping between the "Initial Catalog=" and ";" in the SQLOLEDB
                string Delimiter = "Initial Catalog=";
                // A connection string with no "Initial Catalog=" names no database here and is left out.
                int Start = connstr.IndexOf(Delimiter);
                if (Start == -1)
                {
                    continue;
                }
                connstr = connstr.Substring(Start + Delimiter.Length);
                // With no ";" after the catalog, the rest of the string is taken as the name.
                int end = connstr.IndexOf(";");
                if (end != -1)
                {
                    connstr = connstr.Substring(0, end);
                }
                connstr = connstr.Replace("\"", ""); // connection strings in commerceresource may have quotes
                // Throws on a duplicate key, which ListConnectionStrings never produces.
                DatabaseList.Add(item.Key, connstr);
            }

            return DatabaseList;
        }
    }
}
