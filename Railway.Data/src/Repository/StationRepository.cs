/*
 * Reads rows from the stations table and maps each one into a Station object. Each public method
 * opens its own SQLDBConnection in a using block, runs one query, and hands every row to
 * getStation, which turns database NULLs into default values. A failed connect, or any error while
 * querying or mapping, makes the method return null. A query with no rows gives an empty list from
 * getAll but null from getStationInfoByCode.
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
    using System.Security;
    using System.Security.Cryptography;

    public class StationRepository : IStationRepository
    {
        //get all stations
        public IEnumerable<Station> getAll()
        {
            // Built before connecting so that an empty table yields an empty list, which callers
            // can tell apart from the null returned on failure.
            List<Station> result = new List<Station>();
            using (SQLDBConnection sql = new SQLDBConnection())
            {
                Station obj = null;
                try
                {
                    // ConnectToDB swallows errors and reports false, so an unreachable database
                    // ends in the else branch rather than the catch.
                    if (sql.ConnectToDB())
                    {
                        string commandString = "SELECT * FROM stations order by name ASC";
                        SqlCommand command = sql._connection.CreateCommand();
                        command.CommandText = commandString;
                        // Rows arrive sorted by name ascending, and the list keeps that order.
                        SqlDataReader dataReader = command.ExecuteReader();
                        while (dataReader.Read())
                        {
                            // getStation rethrows any mapping error, so one row with, say, a
                            // non-numeric id sends control to the catch and the whole call returns
                            // null instead of a partial list.
                            obj = getStation(dataReader);
                            result.Add(obj);
                        }
                        dataReader.Close();
                        // Closing here and again in finally does no harm because DisconnectFromDB
                        // skips a connection that is already closed; the using block then disposes
                        // it.
                        sql.DisconnectFromDB();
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
        //get Station info by code
        public Station getStationInfoByCode(string code)
        {
            using (SQLDBConnection sql = new SQLDBConnection())
            {
                Station obj = null;
                try
                {
                    if (sql.ConnectToDB())
                    {
                        // The code travels as an NVarChar parameter rather than being spliced into
                        // the query text.
                        string commandString = "SELECT * FROM stations WHERE code = @code";
                        SqlCommand command = sql._connection.CreateCommand();
                        command.CommandText = commandString;
                        command.Parameters.Add("@code", System.Data.SqlDbType.NVarChar);
                        // A null code is sent as an empty string, so it matches only stations
                        // whose stored code is empty.
                        command.Parameters["@code"].Value = code ?? "";
                        SqlDataReader dataReader = command.ExecuteReader();
                        // Each row overwrites obj, so when several stations share a code the last
                        // one read is returned; with no match obj stays null.
                        while (dataReader.Read())
                        {
                            obj = getStation(dataReader);
                        }
                        dataReader.Close();
                        sql.DisconnectFromDB();
                        return obj;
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

        //retrieve Station Data
        private Station getStation(SqlDataReader dataReader)
        {
            // Columns are read by name, so a result set missing any of these columns fails with an
            // exception from the reader.
            Station obj = new Station();
            // Integer columns go through ToString, Trim and Convert.ToInt32, so a value whose text
            // is not a whole number, such as 3.5, raises FormatException.
            try
            {
                //get ID
                if (!DBNull.Value.Equals(dataReader["id"]))
                    obj.id = Convert.ToInt32(dataReader["id"].ToString().Trim());
                else
                    obj.id = 0;

                //get Company ID
                if (!DBNull.Value.Equals(dataReader["company_id"]))
                    obj.company_id = Convert.ToInt32(dataReader["company_id"].ToString().Trim());
                else
                    obj.company_id = 0;

                //get station code
                if (!DBNull.Value.Equals(dataReader["code"]))
                    obj.code = dataReader["code"].ToString().Trim();
                else
                    obj.code = "";

                //get station name
                if (!DBNull.Value.Equals(dataReader["name"]))
                    obj.name = dataReader["name"].ToString().Trim();
                else
                    obj.name = "";

                //get station address
                if (!DBNull.Value.Equals(dataReader["address"]))
                    obj.address = dataReader["address"].ToString().Trim();
                else
                    obj.address = "";

                //get phone
                if (!DBNull.Value.Equals(dataReader["phone"]))
                    obj.phone = dataReader["phone"].ToString().Trim();
                else
                    obj.phone = "";

                //get fax
                if (!DBNull.Value.Equals(dataReader["fax"]))
                    obj.fax = dataReader["fax"].ToString().Trim();
                else
                    obj.fax = "";

                //get email
                if (!DBNull.Value.Equals(dataReader["email"]))
                    obj.email = dataReader["email"].ToString().Trim();
                else
                    obj.email = "";

                //get value
                if (!DBNull.Value.Equals(dataReader["value"]))
                    obj.value = Convert.ToInt32(dataReader["value"].ToString().Trim());
                else
                    obj.value = 0;

                //get display order
                if (!DBNull.Value.Equals(dataReader["disp_order"]))
                    obj.disp_order = Convert.ToInt32(dataReader["disp_order"].ToString().Trim());
                else
                    obj.disp_order = 0;

                //get version
                if (!DBNull.Value.Equals(dataReader["version"]))
                    obj.version = Convert.ToInt32(dataReader["version"].ToString().Trim());
                else
                    obj.version = 0;

                //get status
                if (!DBNull.Value.Equals(dataReader["status"]))
                    obj.status = Convert.ToInt32(dataReader["status"].ToString().Trim());
                else
                    obj.status = 4;

                //get note
                if (!DBNull.Value.Equals(dataReader["note"]))
                    obj.note = dataReader["note"].ToString().Trim();
                else
                    obj.note = "";

                //get create time stamp
                if (!DBNull.Value.Equals(dataReader["created"]))
                    obj.created = Convert.ToDateTime(dataReader["created"]);
                else
                    obj.created = DateTime.Now;

                //get create user
                if (!DBNull.Value.Equals(dataReader["create_user"]))
                    obj.create_user = Convert.ToInt32(dataReader["create_user"].ToString().Trim());
                else
                    obj.create_user = 0;

                //get modify time stamp
                if (!DBNull.Value.Equals(dataReader["modified"]))
                    obj.modified = Convert.ToDateTime(dataReader["modified"]);
                else
                    obj.modified = DateTime.Now;

                //get modify user
                if (!DBNull.Value.Equals(dataReader["modify_user"]))
                    obj.modify_user = Convert.ToInt32(dataReader["modify_user"].ToString().Trim());
                else
                    obj.modify_user = 0;
            }
            catch (Exception ex)
            {
                // The error goes back to getAll or getStationInfoByCode, whose catch turns it into
                // a null result.
                throw ex;
            }
            // Defaults for NULL columns are 0 for numbers, an empty string for text, 4 for status,
            // and the current local time for created and modified, so a NULL timestamp reads as
            // the moment of mapping.
            return obj;
        }
    }
}
