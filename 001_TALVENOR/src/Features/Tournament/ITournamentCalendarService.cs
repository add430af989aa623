/*
 * Service counterpart of the calendar API: the year-based calls take a TournamentType enum where
 * the API takes a string event level, and the travel lookups take no arguments.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TALVENOR.Features.Tournament.Models;
using TALVENOR.Models.Enums;
using Xamarin.Forms;

namespace TALVENOR.Features.Tournament
{
    public interface ITournamentCalendarService
    {
        /// <summary>
        /// Returns the grouped tournaments as Item1 and a TournamentContent as Item2 in one result.
        /// </summary>
        Task<Tuple<List<TournamentGroup>, TournamentContent>> GetTournamentCalendar(int eventYear, TournamentType eventType);
        Task<List<TournamentCutoffGroup>> GetTournamentCutoffs(int eventYear, TournamentType eventType);
        Task<TourInfo> GetHotels();
        Task<TourInfo> GetVisas();
        Task<TourInfo> GetTransportation();
        Task<DetailSheetModel> GetDetailSheets(int eventYear, TournamentType eventType);
    }
}
