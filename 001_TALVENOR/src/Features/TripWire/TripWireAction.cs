/*
 * Pairs a message id and a condition with two action items, each a menu item carrying its own
 * action id.
 */
using TALVENOR.Models;

namespace TALVENOR.Features.TripWire
{
    public class TripWireAction
    {
        public string MessageId { get; set; }
        public TripWireActionItem Action1 { get; set; }
        public TripWireActionItem Action2 { get; set; }
        public TripWireCondition Condition { get; set; }
    }
}
