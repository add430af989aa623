/*
 * Extends QUATEZOMenuItem with an action id, a tripwire type and a flag for whether the action is
 * needed.
 */
using TALVENOR.Features.TripWire.Model;
using TALVENOR.Models;

namespace TALVENOR.Features.TripWire
{
    public class TripWireActionItem : QUATEZOMenuItem
    {
        public bool IsActionNeeded { get; set; }
        public int ActionId { get; set; }
        public TripWireType TripWireType { get; set; }
    }
}
