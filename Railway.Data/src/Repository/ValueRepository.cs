/*
 * Stores station readings in the values table and reads them back joined with their station's name
 * and code. add inserts one Value and returns its identity; GetAll builds a single query text from
 * its filters, runs it, and maps each row through getReportValue. Free-text ordering is checked by
 * isOrderByList before it is pasted into the query, while the other filters are typed values.
 * Connection failures and errors during querying or mapping come back as -1 from add and null from
 * GetAll.
 */
namespace Railway.Data.Repository
{
    using Railway.Models;
    using Railway.Data;
    using System.Data.SqlClient;
    using System;
    using System.Data;
    using Railway.Data.IRepository;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Security;
    using System.Security.Cryptography;

    public class ValueRepository : IValueRepository
    {
        //add new value
        public int add(ref Value obj)
        {
            using (SQLDBConnection sql = new SQLDBConnection())
            {
                try
                {
                    int new_id = -1;
                    if (sql.ConnectToDB())
                    {
                        string commandString = "INSERT INTO [dbo].[values] (station_id, raw_data, happened, version, status, note, created, create_user, modified, modify_user) VALUES (@station_id, @raw_data, @happened, @version, @status, @note, @created, @create_user, @modified, @modify_user)";
                        // Appending SCOPE_IDENTITY() in the same batch returns the id generated by
                        // this insert, unaffected by identities created in other scopes such as
                        // triggers.
                        commandString += "; Select Scope_Identity()";
                        SqlCommand command = sql._connection.CreateCommand();
                        command.CommandText = commandString;
                        command.Parameters.Add("@station_id", System.Data.SqlDbType.Int);
                        command.Parameters["@station_id"].Value = obj.station_id;

                        command.Parameters.Add("@raw_data", System.Data.SqlDbType.NVarChar);
                        // A null raw_data or note is sent as NULL.
                        command.Parameters["@raw_data"].Value = (object)obj.raw_data ?? DBNull.Value;

                        // SqlDbType.DateTime only accepts dates from 1753 on, so an unset
                        // happened, created or modified value of DateTime.MinValue makes the
                        // insert fail and add return -1.
                        command.Parameters.Add("@happened", System.Data.SqlDbType.DateTime);
                        command.Parameters["@happened"].Value = obj.happened;

                        command.Parameters.Add("@version", System.Data.SqlDbType.Int);
                        command.Parameters["@version"].Value = obj.version;

                        command.Parameters.Add("@status", System.Data.SqlDbType.Int);
                        command.Parameters["@status"].Value = obj.status;

                        command.Parameters.Add("@note", System.Data.SqlDbType.NVarChar);
                        command.Parameters["@note"].Value = (object)obj.note ?? DBNull.Value;

                        command.Parameters.Add("@created", System.Data.SqlDbType.DateTime);
                        command.Parameters["@created"].Value = obj.created;

                        command.Parameters.Add("@create_user", System.Data.SqlDbType.Int);
                        command.Parameters["@create_user"].Value = obj.create_user;

                        command.Parameters.Add("@modified", System.Data.SqlDbType.DateTime);
                        command.Parameters["@modified"].Value = obj.modified;

                        command.Parameters.Add("@modify_user", System.Data.SqlDbType.Int);
                        command.Parameters["@modify_user"].Value = obj.modify_user;

                        // ExecuteScalar returns the first column of the first row, here the
                        // decimal identity, which Convert.ToInt32 turns into an int.
                        new_id = Convert.ToInt32(command.ExecuteScalar());
                        // Writing through ref lets the caller's variable carry the new id; on any
                        // failure obj.id is left as it was.
                        obj.id = new_id;
                        sql.DisconnectFromDB();
                        return new_id;
                    }
                    else
                    {
                        sql.DisconnectFromDB();
                        return -1;
                    }
                }
                catch
                {
                    if (sql != null)
                    {
                        sql.DisconnectFromDB();
                    }
                    // Any exception during the insert ends here as -1, so callers cannot see why
                    // it failed.
                    return -1;
                }
                finally
                {
                    sql.DisconnectFromDB();
                }
            }
        }

        //get all values
        public IEnumerable<report_value> GetAll(int recordsNum = 0, IEnumerable<int> stationIds = null, int lastValueId = 0, string orderBy = "", DateTime? startTime = null, DateTime? endTime = null)
        {
            //Values
            List<report_value> result = new List<report_value>();
            using (SQLDBConnection sql = new SQLDBConnection())
            {
                report_value obj = null;
                try
                {
                    if (sql.ConnectToDB())
                    {
                        string top = "";
                        // Zero or a negative count means no TOP clause, so all matching rows come
                        // back; 50 gives SELECT TOP 50.
                        if (recordsNum > 0)
                        {
                            top = " TOP " + recordsNum.ToString();
                        }

                        string stationCondition = "";
                        // null means no station filter at all, whereas an empty list means no
                        // station is allowed, so an empty result is returned without running any
                        // query.
                        if (stationIds != null)
                        {
                            if (stationIds.Count() > 0)
                            {
                                stationCondition = " AND stations.id in (" + string.Join(",", stationIds) + ")";
                            }
                            else
                            {
                                //Không có quyền xem cho trạm nào
                                sql.DisconnectFromDB();
                                return result;
                            }
                        }

                        if (string.IsNullOrWhiteSpace(orderBy))
                        {
                            // The default order puts the newest created rows first, with ascending
                            // id breaking ties.
                            orderBy = " [dbo].[values].created DESC, [dbo].[values].id ";
                        }
                        else if (!isOrderByList(orderBy))
                        {
                            // Thrown inside the try, so the catch below turns it into a null
                            // result rather than an exception for the caller.
                            throw new ArgumentException("Invalid order by list.", "orderBy");
                        }

                        string startTimeStr = "";
                        if (startTime.HasValue)
                        {
                            // Only the date part of startTime is used, so a start of 14:30 on some
                            // day keeps everything from 00:00:00 of that day.
                            startTimeStr = " AND [dbo].[values].created >= '" + startTime.Value.Date.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";
                        }

                        // The format has no fractional seconds, so an end of 14:30:00.750 is
                        // written as 14:30:00 and excludes a row created at 14:30:00.500.
                        string endTimeStr = "";
                        if (endTime.HasValue)
                        {
                            // The end keeps its time, so an end of 14:30 on a day keeps readings
                            // created up to 14:30:00 of that day.
                            endTimeStr = " AND [dbo].[values].created <= '" + endTime.Value.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";
                        }

                        // Joins each reading to its station; readings whose station_id has no
                        // station row are left out.
                        string joinConditions = " AND [dbo].[values].station_id = stations.id ";

                        string idCondition;

                        // Only ids above lastValueId are returned; the default 0 keeps every
                        // positive id, and passing the last id already seen fetches only newer
                        // rows.
                        idCondition = " AND [dbo].[values].id > " + lastValueId;

                        // orderBy is inserted as text, which is why isOrderByList checks it first.
                        // Station ids are ints, so joining them adds only digits and commas.
                        // orderBy drives RowNum inside the subquery, and the outer SELECT orders by
                        // RowNum, so TOP keeps the first rows in that order.
                        string commandString = " SELECT " + top
                                    + " SOD.*  FROM "
                            + " (  SELECT [dbo].[values].*, [dbo].[values].id as value_id, stations.name as station_name, stations.code as station_code, [dbo].[values].created as received_time, [dbo].[values].happened as happened_time, "
                            + " ROW_NUMBER() OVER (ORDER BY " + orderBy + ") AS RowNum "
                            + " FROM [dbo].[values], stations "
                            + " WHERE 1 = 1 " + stationCondition + startTimeStr + endTimeStr + joinConditions + idCondition + " ) AS SOD ORDER BY SOD.RowNum ";

                        SqlCommand command = sql._connection.CreateCommand();
                        command.CommandText = commandString;

                        // The subquery aliases value_id, station_name, station_code, received_time
                        // and happened_time are the columns getReportValue reads, so they must
                        // stay in step with it; received_time is the row's created value.
                        SqlDataReader dataReader = command.ExecuteReader();
                        while (dataReader.Read())
                        {
                            obj = getReportValue(dataReader);
                            result.Add(obj);
                        }
                        dataReader.Close();
                        sql.DisconnectFromDB();
                        // An empty result here is an empty list; null is kept for a failed
                        // connection or an error.
                        return result;
                    }
                    else
                    {
                        sql.DisconnectFromDB();
                        return null;
                    }
                }
                catch
                {
                    if (sql != null)
                    {
                        sql.DisconnectFromDB();
                    }
                    return null;
                }
                finally
                {
                    sql.DisconnectFromDB();
                }
            }
        }

        //check that an order by list only contains column names with an optional direction
        private static bool isOrderByList(string orderBy)
        {
            // A part is either a bracketed name, where ]] stands for a literal closing bracket, or
            // a plain name starting with a letter or underscore.
            const string part = @"(?:\[(?:[^\]]|\]\])+\]|[A-Za-z_][A-Za-z0-9_]*)";
            // A term is one or more parts joined by dots, optionally followed by ASC or DESC, with
            // spaces allowed around it.
            const string term = @"\s*" + part + @"(?:\s*\.\s*" + part + @")*(?:\s+(?:ASC|DESC))?\s*";
            // Anchored to the whole string and case-insensitive, so "[dbo].[values].created desc,
            // stations.name" passes while anything with a semicolon, quote or parenthesis, or a
            // repeated direction such as "created DESC DESC", fails.
            return Regex.IsMatch(orderBy, @"^" + term + @"(?:," + term + @")*$", RegexOptions.IgnoreCase);
        }

        //retrieve report value data
        private report_value getReportValue(SqlDataReader dataReader)
        {
            // Maps one GetAll row by its subquery aliases; NULL text becomes an empty string, a
            // NULL value_id becomes 0, and NULL times become the current local time.
            report_value obj = new report_value();
            try
            {
                //get value id
                if (!DBNull.Value.Equals(dataReader["value_id"]))
                    obj.value_id = Convert.ToInt32(dataReader["value_id"].ToString().Trim());
                else
                    obj.value_id = 0;

                //get station name
                if (!DBNull.Value.Equals(dataReader["station_name"]))
                    obj.station_name = dataReader["station_name"].ToString().Trim();
                else
                    obj.station_name = "";

                //get station code
                if (!DBNull.Value.Equals(dataReader["station_code"]))
                    obj.station_code = dataReader["station_code"].ToString().Trim();
                else
                    obj.station_code = "";

                //get raw data
                if (!DBNull.Value.Equals(dataReader["raw_data"]))
                    obj.raw_data = dataReader["raw_data"].ToString().Trim();
                else
                    obj.raw_data = "";

                //get happened time
                if (!DBNull.Value.Equals(dataReader["happened_time"]))
                    obj.happened_time = Convert.ToDateTime(dataReader["happened_time"]);
                else
                    obj.happened_time = DateTime.Now;

                //get received time
                if (!DBNull.Value.Equals(dataReader["received_time"]))
                    obj.received_time = Convert.ToDateTime(dataReader["received_time"]);
                else
                    obj.received_time = DateTime.Now;
            }
            catch (Exception ex)
            {
                // The error reaches the catch in GetAll, so one unmappable row makes the whole
                // call return null.
                throw ex;
            }
            return obj;
        }
    }
}
