/*
 * Pairs a user group's id with its name, and both constructors just assign them.
 */
namespace Railway.Models
{
    public class UserGroup
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// NAME
        /// </summary>
        public string name { get; set; }
        public UserGroup()
        {
            this.id = 0;
            this.name = "";
        }
        /// <summary>
        /// The id comes first here, unlike User, whose id comes last and is optional.
        /// </summary>
        public UserGroup(int id, string name)
        {
            this.id = id;
            this.name = name;
        }
    }
}
