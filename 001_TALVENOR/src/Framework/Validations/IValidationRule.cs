namespace TALVENOR.Framework.Validations
{
    /// <summary>
    /// Allow user to implement his own rule, or used (If already implemented) base <see cref="BaseValidationRule{T}"/> rules
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IValidationRule<T>
    {
        /// <summary>
        /// Message shown when Check returns false.
        /// </summary>
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
}
