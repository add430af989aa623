/*
 * A single settable flag that tells whether a value is valid.
 */
namespace TALVENOR.Framework.Validations
{
    public interface IValidity
    {
        bool IsValid { get; set; }
    }
}
