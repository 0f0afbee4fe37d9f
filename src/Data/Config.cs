/*
 * Static slots shared across the app for the data service and customer records, each null until
 * assigned.
 */
namespace FakturaMobile.Data
{
    class Global
    {
        public static DataService? MasterData { get; set; }
        public static CustomerListCompact? CustomerListCompact { get; set; }
        public static CustomerListCompact? CurrentCustomer { get; set; }
    }
}
