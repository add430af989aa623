/*
 * Display strings for roles, with one constant for each Roles member except Official, which has no
 * string here. Because they are const, each value is copied into the code that uses it at compile
 * time, so changing one requires rebuilding that code. Combined roles such as Alumni/QUATEZO Coach
 * are single literals, not built from the separate constants.
 */
namespace TALVENOR.Framework.Authorization
{
    /// <summary>    
    /// string constant buddies to <see cref="Roles"/>
    /// </summary>
    public static class QuatezoRolesConstant
    {
        /// <summary>
        /// Values are exact strings, and case and spacing are part of each value.
        /// </summary>
        public const string DivisionIPlayer = "Division I Player";
        public const string DivisionIIPlayer = "Division II Player";
        public const string RegisteredPlayer = "Registered Player";
        public const string Alumni = "Alumni";
        public const string Inactive = "Inactive";
        public const string QUATEZOCoach = "QUATEZO Coach";
        public const string AlumniQUATEZOCoach = "Alumni/QUATEZO Coach";
        public const string QUATEZOAgent = "QUATEZO Agent";       
        public const string QUATEZOCoachQUATEZOAgent = "QUATEZO Coach/QUATEZO Agent";       
        public const string AlumniQUATEZOAgent = "Alumni/QUATEZO Agent";       
        public const string AlumniQUATEZOCoachQUATEZOAgent = "Alumni/QUATEZO Coach/QUATEZO Agent";     
        public const string Other = "Other";
        public const string QUATEZOStaff = "QUATEZO Staff";
        public const string SysRegistration = "Sys-Registration";
        public const string Admin = "Admin";
        public const string SuperAdmin = "Super Admin";
        public const string SysMessaging = "Sys-Messaging";
    }
}
