using System;

namespace TALVENOR.Framework.Validations
{
    /// <summary>
    /// A rule whose check is the given function: the value passes when it returns true.
    /// </summary>
    public class ActionValidationRule<T> : IValidationRule<T>
    {
        private readonly Func<T, bool> _check;

        public string ValidationMessage { get; set; }

        public ActionValidationRule(Func<T, bool> check, string validationMessage)
        {
            _check = check;
            ValidationMessage = validationMessage;
        }

        public bool Check(T value)
        {
            return _check(value);
        }
    }
}
