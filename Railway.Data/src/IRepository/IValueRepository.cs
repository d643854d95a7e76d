/*
 * Declares adding a reading, whose new id comes back through ref, and listing readings under
 * optional filters.
 */
namespace Railway.Data.IRepository
{
    using Railway.Models;
    using System.Collections.Generic;
    using System;
    
    public interface IValueRepository
    {
        int add(ref Value obj);
        IEnumerable<report_value> GetAll(int recordsNum = 0, IEnumerable<int> stationIds = null, int lastValueId = 0, string orderBy = "", DateTime? startTime = null, DateTime? endTime = null);
    }
}
