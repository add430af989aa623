/*
 * Plain holder for one entry deadline: its date-time, its date, its display text and a type code.
 */
using TALVENOR.Framework;
using System;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryDeadlineData
    {
        public DateTime DeadlineDateTime { get; set; }
        public DateTime DeadlineDate { get; set; }
        public string EntryDeadlineDisplay { get; set; }
        public string DeadlineDateType { get; set; }
    }
}
