/*
 * Describes one station of a company, adding contact, fee, yearly value and display-order fields
 * to the shared audit columns of CommonEntity. Its audit fields (version, status, created and the
 * rest) are not set by these constructors; they are filled by calling the inherited BeforeInsert
 * or BeforeUpdate.
 */
namespace Railway.Models
{
    public class Station : CommonEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 会社Id
        /// </summary>
        public int company_id { get; set; }
        /// <summary>
        /// 駅名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 駅コード
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 住所
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 電話番号
        /// </summary>
        public string phone { get; set; }
        /// <summary>
        /// Fax番号
        /// </summary>
        public string fax { get; set; }
        /// <summary>
        /// Email
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// Sim料金
        /// </summary>
        public int sim_money { get; set; }
        /// <summary>
        /// 年間固定値
        /// </summary>
        public int value { get; set; }
        /// <summary>
        /// 表示順
        /// </summary>
        public int disp_order { get; set; }

        /// <summary>
        /// Sets every string, including the inherited note, to empty and every number to 0, so a
        /// new station starts with no null text fields.
        /// </summary>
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
            note = "";
        }

        /// <summary>
        /// Fills only id, company, name, code and fax, so address, phone, email and note stay null
        /// and the numeric fields stay 0.
        /// </summary>
        public Station(
            int company_id, 
            string name, 
            string code,
            string fax,
            int id = 0)
        {
            this.id = id;
            this.company_id = company_id;
            this.name = name;
            this.code = code;
            this.fax = fax;           
        }
    }
}
