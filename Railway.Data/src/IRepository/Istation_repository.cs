/*
 * Contract for listing stations, either all or by company, and for counting a company's stations.
 */
using System.Collections.Generic;
using Railway.Models;
using System.Data.SqlClient;

namespace Railway.Data.IRepository
{
    public interface Istation_repository
    {
        IEnumerable<Station> GetAll();
        IEnumerable<Station> GetAll(int company_id);
        int CountAll(int company_id);
    }
}
