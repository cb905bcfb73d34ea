/*
 * Outcome codes for verifying or applying a rules update.
 */
namespace VerificationWrapper.Models
{
    public enum VerificationOrUpdateState
    {
        Succsess,
        Valid,
        ValidationError,
        OlderVersionError,
        FileNotFoundError,
        WrongFileError,
        WriteDbError
    }
}
