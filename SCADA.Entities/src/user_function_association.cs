/*
 * Links one user to one function through user_id and function_id and carries an integer
 * permission_code; the constructor zeroes the ids and the code and empties note.
 */
namespace SCADA.Entities
{
    public class user_function_association : common_entity
    {
        public int id { get; set; }
        public int user_id { get; set; }
        public int function_id { get; set; }
        public int permission_code { get; set; }

        public virtual user user { get; set; }
        public virtual function function { get; set; }

        public user_function_association()
        {
            id = 0;
            user_id = 0;
            function_id = 0;
            permission_code = 0;
            note = "";
        }
    }
}
