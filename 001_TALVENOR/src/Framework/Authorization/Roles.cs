namespace TALVENOR.Framework.Authorization
{
    /// <summary>
    /// List of available roles.
    /// Note: Rather than using string values, these Roles values make it possible to use compiler validation. For example, a misspelled string can result in unintended behavior; no such error is possible with these roles enum.
    /// </summary>
    public enum Roles
    {
        Inactive,
        Other,
        SysMessaging,
        SysRegistration,
        SuperAdmin,
        Admin,
        QUATEZOStaff,
        RegisteredPlayer,
        DivisionIPlayer,
        DivisionIIPlayer,
        Alumni,
        QUATEZOCoach,
        QUATEZOAgent,
        Official,
        AlumniQUATEZOAgent = 14,
        AlumniQUATEZOCoach = 15,
        QUATEZOCoachQUATEZOAgent = 16,
        AlumniQUATEZOCoachQUATEZOAgent = 17,


    }
}
