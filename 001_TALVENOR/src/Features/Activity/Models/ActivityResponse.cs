/*
 * One dated group of activity: an optional event date, read through a custom converter, and the
 * events under it.
 */
using System;
using System.Text.Json.Serialization;
using TALVENOR.Converters;
using System.Collections.Generic;

namespace TALVENOR.Features.Activity.Models
{
    public class ActivityResponse
    {
        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EventDate")]
        public DateTime? EventDate { get; set; }

        [JsonPropertyName("Event")]
        public IEnumerable<Event> Event { get; set; }
    }
}
