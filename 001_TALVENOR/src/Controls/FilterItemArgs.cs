/*
 * EventArgs subclass whose three settable properties pass a QUATEZOCheckMenuItem, an EntryDetail
 * and an EntryQUATEZOCup to event handlers.
 */
using TALVENOR.Features.Entries.Models;
using TALVENOR.Models;
using System;

namespace TALVENOR.Controls
{
    public class FilterItemArgs : EventArgs
    {
        public QUATEZOCheckMenuItem QUATEZOCheckMenuItem { get; set; }
        public EntryDetail EntryDetailParameter { get; set; }
        public EntryQUATEZOCup EntryQUATEZOCupParameter { get; set; }
    }
}
