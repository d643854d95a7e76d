/*
 * Reads every row of the companies table into Company objects through a short-lived
 * SQLDBConnection. GetAll opens the connection, runs the query, and hands each reader row to
 * getCompany, which maps the id and name columns with defaults for nulls. A null result means the
 * connection failed or something threw, while an empty list means the table had no rows.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Railway.Data.IRepository;
using Railway.Models;

namespace Railway.Data.Repository
{
    public class company_repository : Icompany_repository
    {

        public IEnumerable<Company> GetAll()
        {
            List<Company> companies = new List<Company>();
            using (SQLDBConnection db = new SQLDBConnection())
            {
                Company obj;
                String getQuery;

                SqlCommand getCommand;
                SqlDataReader dataReader;

                // Any exception here, including one rethrown by getCompany, lands in the catch and
                // turns into a null return.
                try
                {
                    obj = null;

                    if (db.ConnectToDB())
                    {
                        getQuery = "SELECT * FROM companies";
                        getCommand = db._connection.CreateCommand();
                        getCommand.CommandText = getQuery;

                        dataReader = getCommand.ExecuteReader();
                        while (dataReader.Read())
                        {
                            obj = getCompany(dataReader);
                            companies.Add(obj);
                        }
                        dataReader.Close();

                        db.DisconnectFromDB();

                        return companies;

                    }
                    // Reached only when ConnectToDB returns false, so callers get null rather than
                    // an empty list.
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
                    // The finally block runs on every path, so DisconnectFromDB is reached again
                    // after each explicit call above.
                    db.DisconnectFromDB();
                }
            }
        }
        /// <summary>
        /// Maps the current reader row: a null id becomes 0 and a null name becomes an empty
        /// string, and the id is converted from its trimmed text.
        /// </summary>
        private Company getCompany(System.Data.SqlClient.SqlDataReader dataReader)
        {

            Company obj = new Company();
            try
            {
                //id 
                if (!System.DBNull.Value.Equals(dataReader["id"]))
                    obj.id = System.Convert.ToInt32(dataReader["id"].ToString().Trim());
                else
                    obj.id = 0;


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
