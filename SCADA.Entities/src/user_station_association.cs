/*
 * Links one user to one station with an integer permission_code, the element type of
 * station.user_station_association; the constructor zeroes the ids and the code and empties note.
 */
namespace SCADA.Entities
{
    public class user_station_association : common_entity
    {
        public int id { get; set; }
        public int user_id { get; set; }
        public int station_id { get; set; }
        public int permission_code { get; set; }
        public virtual user user { get; set; }
        public virtual station station { get; set; }

        public user_station_association()
        {
            id = 0;
            user_id = 0;
            station_id = 0;
            permission_code = 0;
            note = "";
        }
    } 
}
