/*
 * Loads the country list for the current localization culture from an embedded JSON resource. It
 * takes the array under the resource's Data node via MockService.ReadFile.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TALVENOR.Abstractions;
using TALVENOR.Features.Localization;
using TALVENOR.Models;

namespace TALVENOR.Services
{
    public class CountryService : MockService, ICountryService
    {
        const string CounrtyFileName = "TALVENOR.Services.Countries_{0}.json";
        const string DataNode = "Data";

        public async Task<List<CountryInfo>> GetCountries()
        {
            // A culture named fr gives TALVENOR.Services.Countries_fr.json.
            string fileName = string.Format(CounrtyFileName, Features.Localization.Resources.Culture);
            // ReadFile returns null instead of a task when the resource text or its Data node is
            // empty.
            return await ReadFile<List<CountryInfo>>(fileName, DataNode);
        }

    }
}
