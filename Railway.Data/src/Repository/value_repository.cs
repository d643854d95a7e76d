/*
 * Fetches the single most recently received reading for a station, together with the station's
 * name, optionally limited to readings received within the last given number of minutes. Both
 * overloads build the same SELECT TOP 1 over values and stations, ordered by created descending,
 * run it on a short-lived SQLDBConnection, and pass the row to getReportValue for mapping. A null
 * result covers three cases: the connection failed, an exception was thrown, or no reading
 * matched.
 */
using System;
using System.Data.SqlClient;
using Railway.Data.IRepository;
using Railway.Models;

namespace Railway.Data.Repository
{
    public class value_repository : Ivalue_repository
    {

        /// <summary>
        /// Returns the newest reading for station_id regardless of its age, or null when the
        /// station has no readings.
        /// </summary>
        public report_value  GetLatestValueByStationId(int station_id)
        {

            using (SQLDBConnection db = new SQLDBConnection())
            {
                report_value obj;
                String getQuery;

                SqlCommand getCommand;
                SqlDataReader dataReader;

                try
                {
                    obj = null;

                    if (db.ConnectToDB())
                    {
                        String from = "", where = "";

                        // The stations table is joined through the WHERE clause rather than a JOIN
                        // keyword, so a reading whose station_id has no matching station row is
                        // left out.
                        from = " , [dbo].[stations] ";

                        where = " [dbo].[values].station_id = stations.id ";
                        where += " AND stations.id in (@station_id)";
                        
                        // The column aliases value_id, station_name, received_time and
                        // happened_time must stay in step with the names getReportValue reads.
                        getQuery = "SELECT top 1 " +
                                    "   [dbo].[values].id as value_id, " +
                                    "   [dbo].[stations].name as station_name, " +
                                    "   [dbo].[values].raw_data, " +
                                    "   [dbo].[values].created as received_time, " +
                                    "   [dbo].[values].happened as happened_time " +
                                    " FROM " +
                                    "   [dbo].[values] " +
                                    from +
                                    "WHERE " + where;

                        // Sorting by created descending makes TOP 1 the latest received reading,
                        // not the latest one by happened time.
                        getQuery += " ORDER BY [dbo].[values].created DESC";

                        getCommand = db._connection.CreateCommand();
                        getCommand.CommandText = getQuery;
                        getCommand.Parameters.AddWithValue("@station_id", station_id);

                        dataReader = getCommand.ExecuteReader();
                        // With TOP 1 the loop runs at most once; if no row comes back, obj keeps
                        // its null.
                        while (dataReader.Read())
                        {
                            obj = getReportValue(dataReader);
                        }
                        dataReader.Close();

                        db.DisconnectFromDB();

                        return obj;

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
        /// Works like the single-argument overload, but only readings whose created time is at or
        /// after now minus minutes are considered, so a station whose latest reading is older
        /// yields null.
        /// </summary>
        public report_value GetLatestValueByStationId(int station_id, int minutes)
        {
            using (SQLDBConnection db = new SQLDBConnection())
            {
                report_value obj;
                String getQuery;

                SqlCommand getCommand;
                SqlDataReader dataReader;

                try
                {
                    obj = null;

                    if (db.ConnectToDB())
                    {
                        String from = "", where = "";

                        from = " , [dbo].[stations] ";

                        where = " [dbo].[values].station_id = stations.id ";
                        where += " AND stations.id in (@station_id)";

                        getQuery = "SELECT top 1 " +
                                    "   [dbo].[values].id as value_id, " +
                                    "   [dbo].[stations].name as station_name, " +
                                    "   [dbo].[values].raw_data, " +
                                    "   [dbo].[values].created as received_time, " +
                                    "   [dbo].[values].happened as happened_time " +
                                    " FROM " +
                                    "   [dbo].[values] " +
                                    from +
                                    "WHERE " + where;

                        // Appended after the WHERE conditions and before ORDER BY, so this
                        // condition is joined to them with AND.
                        getQuery += " AND [dbo].[values].created >= @since";

                        getQuery += " ORDER BY [dbo].[values].created DESC";

                        getCommand = db._connection.CreateCommand();
                        getCommand.CommandText = getQuery;
                        getCommand.Parameters.AddWithValue("@station_id", station_id);
                        // @since is the application's local clock minus minutes: for minutes = 15
                        // at 10:00 it is 09:45, and a negative minutes value moves it into the
                        // future.
                        getCommand.Parameters.AddWithValue("@since", DateTime.Now.Add(new TimeSpan(0, -minutes, 0)));

                        dataReader = getCommand.ExecuteReader();
                        while (dataReader.Read())
                        {
                            obj = getReportValue(dataReader);
                        }
                        dataReader.Close();

                        db.DisconnectFromDB();

                        return obj;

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
        /// Maps the current row to a report_value: a null value_id becomes 0, null text columns
        /// become empty strings, and a null happened or received time falls back to DateTime.Now,
        /// so a missing time cannot be told apart from the moment of mapping.
        /// </summary>
        private report_value getReportValue(System.Data.SqlClient.SqlDataReader dataReader)
        {

            report_value obj = new report_value();
            try
            {
                //value_id 
                if (!System.DBNull.Value.Equals(dataReader["value_id"]))
                    obj.value_id = System.Convert.ToInt32(dataReader["value_id"].ToString().Trim());
                else
                    obj.value_id = 0;

                //station_name
                if (!System.DBNull.Value.Equals(dataReader["station_name"]))
                    obj.station_name = dataReader["station_name"].ToString().Trim();
                else
                    obj.station_name = "";

                //raw_data
                if (!System.DBNull.Value.Equals(dataReader["raw_data"]))
                    obj.raw_data = dataReader["raw_data"].ToString().Trim();
                else
                    obj.raw_data = "";

                //happened_time
                if (!System.DBNull.Value.Equals(dataReader["happened_time"]))
                    obj.happened_time = System.Convert.ToDateTime(dataReader["happened_time"]);
                else
                    obj.happened_time = DateTime.Now;

                //received_time
                if (!System.DBNull.Value.Equals(dataReader["received_time"]))
                    obj.received_time = System.Convert.ToDateTime(dataReader["received_time"]);
                else
                    obj.received_time = DateTime.Now;

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return obj;
        }

    }
}
