/*
 * Wraps a value with a list of rules and exposes the outcome for binding: IsValid, every failed
 * rule's message in Errors, and the first of those messages in ErrorMessage. Setting Value resets
 * IsValid to true without running any rule; only Validate checks the value.
 */
using System.Collections.Generic;
using System.Linq;
using TALVENOR.Utils;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using TALVENOR.Features.Localization;
using System.Collections.Specialized;

namespace TALVENOR.Framework.Validations
{
    public class ValidatableObject<T> : ObservableObject, IValidity
    {
        private T mainValue;

        public List<IValidationRule<T>> Validations { get; }

        public ObservableRangeCollection<string> Errors { get; }

        public T Value
        {
            get => this.mainValue;
            set
            {
                SetProperty(ref mainValue, value);
                // Errors and ErrorMessage keep the previous result until Validate runs again.
                IsValid = true;
            }
        }

        private string errorMessage;

        public string ErrorMessage
        {
            get => this.errorMessage;
            set => SetProperty(ref errorMessage, value);
        }

        private bool isValid;

        public bool IsValid
        {
            get => this.isValid;
            set => SetProperty(ref isValid, value);
        }

        public ValidatableObject()
        {
            IsValid = true;
            Errors = new ObservableRangeCollection<string>();
            Validations = new List<IValidationRule<T>>();
        }

        public bool Validate()
        {
            try
            {
                IsValid = true;
                Errors.Clear();

                // With no rules, Errors is emptied but ErrorMessage keeps its earlier text.
                if (Validations.Any())
                {
                    // Every rule runs rather than stopping at the first failure, so Errors lists
                    // the messages in rule order.
                    var validationErrors = Validations.Where(v => !v.Check(Value)).Select(v => v.ValidationMessage);
                    if (validationErrors != null)
                    {
                        Errors.AddRange(validationErrors.ToList(), NotifyCollectionChangedAction.Add);
                        IsValid = !Errors.Any();
                        // Becomes null when all rules pass.
                        ErrorMessage = Errors.FirstOrDefault();
                    }
                }
            }
            catch (System.Exception)
            {
                IsValid = false;
                
            }
            // Any exception from a rule is swallowed, and the value is then reported as not valid.
            return IsValid;
        }

    }
}
