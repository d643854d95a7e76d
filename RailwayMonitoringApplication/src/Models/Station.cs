/*
 * Simple data holders for a station and its company. The parameterless constructors set every
 * number to 0 and every string to an empty string. The shorter Station constructor sets only five
 * fields, so address, phone and email stay null and sim_money, value and disp_order stay 0.
 */
namespace RailwayMonitoringApplication.Models
{
    public class Station
    {
        public int id { get; set; }
        public int company_id { get; set; }
        public string name { get; set; }
        public string code { get; set; }
        public string address { get; set; }
        public string phone { get; set; }
        public string fax { get; set; }
        public string email { get; set; }
        public int sim_money { get; set; }
        public int value { get; set; }
        public int disp_order { get; set; }

        public Station()
        {
            id = 0;
            company_id = 0;
            name = "";
            code = "";
            address = "";
            phone = "";
            fax = "";
            email = "";
            sim_money = 0;
            value = 0;
            disp_order = 0;
        }

        /// <summary>
        /// id defaults to 0 when left out; unlike the parameterless constructor, this leaves
        /// address, phone and email null.
        /// </summary>
        public Station(int company_id, string name, string code, string fax, int id = 0)
        {
            this.id = id;
            this.company_id = company_id;
            this.name = name;
            this.code = code;
            this.fax = fax;
        }
    }

    public class Company
    {
        public int id { get; set; }
        public string name { get; set; }

        public Company()
        {
            id = 0;
            name = "";
        }
    }
}
