/*
 * Checks the connection-string and database-name listings that ConnectionStringManager builds from
 * a site's resources, which the stubbed configuration reads from XML files. The constructor points
 * COMMERCE_SITES at the test output folder, and xUnit builds a new instance for each test, so
 * every test sets it before any site file is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MSCS_ConStrMngr;
using Xunit;

namespace Tests
{
    public class ConnectionStringManagerTests
    {
        public ConnectionStringManagerTests()
        {
            // Process-wide setting that the stub reads each time a collection is built, so
            // StarterSite.xml and any files the tests write must sit in the output folder.
            Environment.SetEnvironmentVariable("COMMERCE_SITES", AppContext.BaseDirectory);
        }

        [Fact]
        public void ListConnectionStringsTakesEachResourcesFirstSqlOleDbConnectionString()
        {
            Dictionary<string, string> ConnStrList = ConnectionStringManager.ListConnectionStrings("StarterSite");

            // Global Data Warehouse has no connection string; Biz Data Service's SQLNCLI11 one comes first.
            Assert.Equal(new[] { "Transactions", "Product Catalog", "Biz Data Service", "Marketing" }, ConnStrList.Keys);
            // This resource's first string uses SQLNCLI11, so the listing picks the first SQLOLEDB
            // string rather than simply the first string.
            Assert.Equal("Provider=SQLOLEDB;Data Source=localhost;Initial Catalog=StarterSite_profiles;Integrated Security=SSPI",
                ConnStrList["Biz Data Service"]);
        }

        [Fact]
        public void ListDatabaseNamesGivesEachInitialCatalog()
        {
            // Each database name is the Initial Catalog value of that resource's listed string,
            // under the same resource names.
            Assert.Equal(new Dictionary<string, string>
            {
                ["Transactions"] = "StarterSite_transactions",
                ["Product Catalog"] = "StarterSite_productcatalog",
                ["Biz Data Service"] = "StarterSite_profiles",
                ["Marketing"] = "StarterSite_marketing",
            }, ConnectionStringManager.ListDatabaseNames("StarterSite"));

            // A SQLOLEDB connection string with no "Initial Catalog=" is left out.
            File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "NoCatalogSite.xml"),
                "<Site><Resource Name=\"Inventory\"><Property Name=\"connstr_db_inventory\""
                + " Value=\"Provider=SQLOLEDB;Data Source=db1;Database=Shop\"/></Resource></Site>");
            // The only string here names its database with Database= instead, so the result is
            // empty rather than an error.
            Assert.Empty(ConnectionStringManager.ListDatabaseNames("NoCatalogSite"));
        }
    }
}
