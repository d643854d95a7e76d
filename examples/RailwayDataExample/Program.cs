using System;
using System.Linq;
using Railway.Data;
using Railway.Data.Repository;
using Railway.Models;

namespace RailwayDataExample
{
    /// <summary>
    /// Example of the data layer (Railway.Data), which no program here uses. With the SQL Server
    /// stand-in running (dotnet run --project stubs/SqlServer), it adds a report for a station
    /// through ValueRepository.add and lists the stations and their latest reports.
    /// Usage: mono RailwayDataExample.exe [STATION_CODE [RAW_DATA]]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string code = args.Length > 0 ? args[0] : "GA01";
            string rawData = args.Length > 1 ? args[1] : "1,1,1_______,___4_67_,0,0,0,1_____,120,118,0,0,0,0,0,125";

            var stations = new StationRepository();
            if (stations.getAll() == null)
            {
                Console.Error.WriteLine("No SQL Server answers on localhost: start it with dotnet run --project stubs/SqlServer");
                return 1;
            }

            // The repositories only read stations, so a missing one is added with plain SQL.
            Station station = stations.getStationInfoByCode(code) ?? AddStation(code);

            var value = new Value { station_id = station.id, raw_data = rawData, happened = DateTime.Now };
            value.BeforeInsert();
            int id = new ValueRepository().add(ref value);
            Console.WriteLine(id > 0 ? $"Added report {id} for {station.code}." : "The report was not added.");

            var latest = new value_repository();
            foreach (Station s in stations.getAll())
            {
                report_value last = latest.GetLatestValueByStationId(s.id);
                Console.WriteLine($"{s.code,-8} {s.name,-24} " + (last == null ? "no report" : $"{last.received_time:yyyy-MM-dd HH:mm:ss}  {last.raw_data}"));
            }
            return 0;
        }

        static Station AddStation(string code)
        {
            var station = new Station { code = code, name = "Station " + code };
            station.BeforeInsert();
            using (var sql = new SQLDBConnection())
            {
                sql.ConnectToDB();
                var command = sql._connection.CreateCommand();
                command.CommandText = "INSERT INTO stations (company_id, code, name, status, created, modified) VALUES (@company_id, @code, @name, @status, @created, @modified); SELECT Scope_Identity()";
                command.Parameters.AddWithValue("@company_id", station.company_id);
                command.Parameters.AddWithValue("@code", station.code);
                command.Parameters.AddWithValue("@name", station.name);
                command.Parameters.AddWithValue("@status", station.status);
                command.Parameters.AddWithValue("@created", station.created);
                command.Parameters.AddWithValue("@modified", station.modified);
                station.id = Convert.ToInt32(command.ExecuteScalar());
            }
            return station;
        }
    }
}
