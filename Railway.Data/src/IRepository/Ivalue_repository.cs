/*
 * Contract for fetching a station's latest reading, optionally only within a recent window of
 * minutes.
 */
using Railway.Models;
using System.Data.SqlClient;

namespace Railway.Data.IRepository
{
    public interface Ivalue_repository
    {
        report_value GetLatestValueByStationId(int station_id);
        report_value GetLatestValueByStationId(int station_id, int minutes);
    }
}
