/*
 * Wraps a settable list of Tournament items; with no attributes, JSON names follow the property
 * names.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace TALVENOR.Features.Tournament.Models
{
    public class Content
    {
        public List<Tournament> DetailSheets { get; set; }
    }
}
