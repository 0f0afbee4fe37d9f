/*
 * Flat record of one customer's salutation, name, address and contact fields, filled when the
 * server's JSON customer list is deserialized into an array of these.
 */
namespace FakturaMobile.Data
{
    public class CustomerListCompact
    {
        public int KUID { get; set; }
        /// <summary>
        /// Each string starts as empty text, so a JSON object missing that property leaves it empty
        /// rather than null.
        /// </summary>
        public string KUANREDE { get; set; } = "";
        public string KUNAME1 { get; set; } = "";
        public string KUNAME2 { get; set; } = "";
        public string KUSTRASSE { get; set; } = "";
        public string KUPLZ { get; set; } = "";
        public string KUORT { get; set; } = "";
        public string KUPERSON { get; set; } = "";
        public string KUZUHAENDEN { get; set; } = "";
        public string KUTELEFON2 { get; set; } = "";
        public string KUTELEFON1 { get; set; } = "";
        public string KUTELEFAX { get; set; } = "";
        public string KUEMAIL { get; set; } = "";
        public string KUINTERNET { get; set; } = "";
    }
}
