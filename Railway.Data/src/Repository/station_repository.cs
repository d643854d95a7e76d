/*
 * Loads stations through short-lived SQLDBConnection instances, either all of them or only those
 * with a matching company_id, and counts a company's stations. Both GetAll overloads select id,
 * name and code and pass each reader row to getStation, which fills in defaults for null columns.
 * The list methods return null when the connection fails or anything throws, and an empty list
 * when no rows match; CountAll signals the same failures with -1 instead. Each method opens and
 * disconnects its own connection, so no state is shared between calls.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Railway.Data.IRepository;
using Railway.Models;

namespace Railway.Data.Repository
{
    public class station_repository : Istation_repository
    {

        public IEnumerable<Station> GetAll()
        {
            List<Station> stations= new List<Station>();
            using (SQLDBConnection db = new SQLDBConnection())
            {
                Station obj;
                String getQuery;

                SqlCommand getCommand;
                SqlDataReader dataReader;

                try
                {
                    obj = null;

                    if (db.ConnectToDB())
                    {
                        // Only id, name and code are selected, which are exactly the columns
                        // getStation reads by name.
                        getQuery = "select stations.id, stations.name, stations.code from stations ";
                        getCommand = db._connection.CreateCommand();
                        getCommand.CommandText = getQuery;

                        dataReader = getCommand.ExecuteReader();
                        while (dataReader.Read())
                        {
                            obj = getStation(dataReader);
                            stations.Add(obj);
                        }
                        dataReader.Close();

                        db.DisconnectFromDB();

                        return stations;

                    }
                    // A failed connection yields null, which is distinct from the empty list
                    // returned when the query matches nothing.
                    db.DisconnectFromDB();
                    return null;
                }
                catch
                {
                    if (db != null)
                    {
                        db.DisconnectFromDB();
                    }
                    return null;
                }
                finally
                {
                    db.DisconnectFromDB();
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the parameterless GetAll, filtered to one company; company_id
        /// is sent as a SQL parameter, so an id with no stations returns an empty list, not null.
        /// </summary>
        public IEnumerable<Station> GetAll(int company_id)
        {
            List<Station> stations = new List<Station>();
            using (SQLDBConnection db = new SQLDBConnection())
            {
                Station obj;
                String getQuery;

                SqlCommand getCommand;
                SqlDataReader dataReader;

                try
                {
                    obj = null;

                    if (db.ConnectToDB())
                    {
                        getQuery = "select stations.id, stations.name, stations.code from stations where stations.company_id = @company_id";
                        getCommand = db._connection.CreateCommand();
                        getCommand.CommandText = getQuery;
                        getCommand.Parameters.AddWithValue("@company_id", company_id);

                        dataReader = getCommand.ExecuteReader();
                        while (dataReader.Read())
                        {
                            obj = getStation(dataReader);
                            stations.Add(obj);
                        }
                        dataReader.Close();

                        db.DisconnectFromDB();

                        return stations;

                    }
                    db.DisconnectFromDB();
                    return null;
                }
                catch
                {
                    if (db != null)
                    {
                        db.DisconnectFromDB();
                    }
                    return null;
                }
                finally
                {
                    db.DisconnectFromDB();
                }
            }
        }

        /// <summary>
        /// Returns the number of distinct station ids for the company, for example 3 when three
        /// station rows carry that company_id and 0 when none do; -1 means the connection failed or
        /// the query threw.
        /// </summary>
        public int CountAll(int company_id)
        {
            using (SQLDBConnection db = new SQLDBConnection())
            {

                // -1 is the failure marker that stays in place when ConnectToDB returns false or
                // when an exception skips the assignment below.
                int result = -1;
                
                try
                {
                   
                    if (db.ConnectToDB())
                    {
                        String getQuery = " SELECT count(DISTINCT [dbo].[stations].id) " + " FROM [dbo].[stations] " +" WHERE [dbo].[stations].company_id = @company_id";

                        SqlCommand getCommand = db._connection.CreateCommand();
                        getCommand.CommandText = getQuery;
                        getCommand.Parameters.AddWithValue("@company_id", company_id);

                        // COUNT returns a SQL int, so ExecuteScalar yields a boxed Int32 and the
                        // direct cast succeeds.
                        result = (int)getCommand.ExecuteScalar();
                        
                        db.DisconnectFromDB();
                        return result;
                    }
                    db.DisconnectFromDB();
                    return result;
                }
                catch
                {
                    db.DisconnectFromDB();
                    return result;
                }
                finally
                {
                    db.DisconnectFromDB();
                }
            }
        }

        /// <summary>
        /// Maps the current row to a Station: a null id becomes 0, a null code or name becomes an
        /// empty string, and text values are trimmed. An exception here propagates to the calling
        /// method's catch, which returns null for the whole list.
        /// </summary>
        private Station getStation(System.Data.SqlClient.SqlDataReader dataReader)
        {

            Station obj = new Station();
            try
            {
                //id 
                if (!System.DBNull.Value.Equals(dataReader["id"]))
                    obj.id = System.Convert.ToInt32(dataReader["id"].ToString().Trim());
                else
                    obj.id = 0;

                
                //code
                if (!System.DBNull.Value.Equals(dataReader["code"]))
                    obj.code = dataReader["code"].ToString().Trim();
                else
                    obj.code = "";

                //name
                if (!System.DBNull.Value.Equals(dataReader["name"]))
                    obj.name = dataReader["name"].ToString().Trim();
                else
                    obj.name = "";

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return obj;
        }
    }
}
