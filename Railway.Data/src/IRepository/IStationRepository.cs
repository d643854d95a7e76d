/*
 * Declares reading all stations and looking one up by its code.
 */
namespace Railway.Data.IRepository
{
    using Railway.Models;
    using System.Collections.Generic;
    
    public interface IStationRepository
    {
        IEnumerable<Station> getAll();
        Station getStationInfoByCode(string code);
    }
}
