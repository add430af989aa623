namespace TALVENOR.Features.ProfileMyAccount.Models
{
    /// <summary>
    /// Outcome of a password change; the backend's UpdateResult code is cast to it, so the values
    /// are the backend's codes.
    /// </summary>
    public enum PasswordResponseStatus
    {
        Success = 0,
        NotSuccess = 1,
        PasswordNotMatch = 2,
        CurrentPasswordIncorrect = 3,
        Error = 4,
        OtherError = 5
    }
}
