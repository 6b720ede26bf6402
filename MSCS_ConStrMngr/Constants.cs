/*
 * Fixed text labels gathered in one class so that the same spelling is used wherever they are
 * referred to.
 */
namespace MSCS_ConStrMngr
{
    class Constants
    {
        public const string Transactions = "Transactions";
        public const string TransactionConfig = "Transaction Config";
        public const string ProductCatalog = "Product Catalog";
        public const string Inventory = "Inventory";
        public const string Marketing = "Marketing";
        /// <summary>
        /// The text here differs from the constant's name.
        /// </summary>
        public const string Profiles = "Biz Data Service";
        public const string DataWarehouse = "Global Data Warehouse";
    }
}
