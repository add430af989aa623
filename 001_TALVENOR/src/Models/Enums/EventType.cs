/*
 * Event categories, each tagged with a short code. Two attribute kinds are used: StringValue, and
 * EnumMember for serializers that read it. The first eight members carry only StringValue,
 * ITF_Davis_Cup_Round carries only EnumMember, and the last four carry both, so a member that
 * lacks an attribute has no code of that kind.
 */
using System.Runtime.Serialization;
using TALVENOR.Utils;

namespace TALVENOR.Models.Enums
{
    public enum EventType
    {
        [StringValue("itf")]
        itf,
        [StringValue("GS")]
        Grand_Slam,
        [StringValue("WC")]
        World_Cup,
        [StringValue("XXI")]
        NextGen_XXI,
        [StringValue("1000")]
        QUATEZO_MASTERS_1000,
        [StringValue("500")]
        QUATEZO_500,
        [StringValue("250")]
        QUATEZO_250,
        [StringValue("DC")]
        ITF_Davis_Cup,
        [EnumMember(Value = "DCR")]
        ITF_Davis_Cup_Round,
        [EnumMember(Value = "CH")]
        [StringValue("CH")]
        Challenger,
        [EnumMember(Value = "Tour")]
        [StringValue("Tour")]
        Tour,
        [EnumMember(Value = "Q")]
        [StringValue("Q")]
        Qualifying,
        [EnumMember(Value = "Other")]
        [StringValue("Other")]
        Other

    }
}
