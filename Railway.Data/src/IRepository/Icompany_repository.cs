/*
 * Contract for reading every company as a sequence of Company objects.
 */
using System.Collections.Generic;
using Railway.Models;
using System.Data.SqlClient;

namespace Railway.Data.IRepository
{
    public interface Icompany_repository
    {
        IEnumerable<Company> GetAll();
    }
}
