/*
 * Describes the session payload read from JSON. It holds user and player ids, names, a role, a
 * list of tripwire types and two optional dates. Each property sets its JSON name explicitly, so
 * renaming a property does not change the wire format.
 */
using TALVENOR.Framework.Authorization;
using TALVENOR.Features.TripWire.Model;
using TALVENOR.Converters;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.TripWire
{
    public class SessionInfo
    {
        /// <summary>
        /// The two dates are nullable and are read through NullableDateTimeConverter rather than
        /// the default date handling.
        /// </summary>
        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("tiuDate")]
        public DateTime? TIUDate { get; set; }

        /// <summary>
        /// Unlike its neighbours, this JSON name starts upper-case, and it is kept as written.
        /// </summary>
        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("PlayerPhysicalExpirationDate")]
        public DateTime? PlayerPhysicalExpirationDate { get; set; }
        [JsonPropertyName("userId")]
        public string UserId { get; set; }
        [JsonPropertyName("playerId")]
        public string PlayerId { get; set; }
        [JsonPropertyName("firstName")]
        public string FirstName { get; set; }
        [JsonPropertyName("lastName")]
        public string LastName { get; set; }
        [JsonPropertyName("role")]
        public Roles Role { get; set; }
        [JsonPropertyName("tripwires")]
        public List<TripWireType> TripWires { get; set; }
    }
}
