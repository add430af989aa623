/*
 * Bundles a selected check menu item, an entry detail and a cup entry into one parameter object.
 */
using TALVENOR.Features.Entries.Models;

namespace TALVENOR.Models
{
    public class CustomObjectParameter
    {
        

        public QUATEZOCheckMenuItem CheckValueSelected { get; set; }

        public EntryDetail ObjectParameter { get; set; }

        public EntryQUATEZOCup QuateZoCupObjectParameter { get; set; }

    }
}
