/*
 * Async source of the country list as CountryInfo entries.
 */
using TALVENOR.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TALVENOR.Abstractions
{
    public interface ICountryService
    {
        Task<List<CountryInfo>> GetCountries();
    }
}
