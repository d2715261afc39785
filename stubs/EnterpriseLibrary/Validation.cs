// Stand-in for Enterprise Library's Validation block (not served by NuGet here): the validator
// base classes, their results, the attribute bases and a factory that validates a type's public
// properties through the validator attributes they carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public abstract class Validator
    {
        private string messageTemplate;

        protected Validator(string messageTemplate, string tag)
        {
            this.messageTemplate = messageTemplate;
            this.Tag = tag;
        }

        /// <summary>
        /// An empty template falls back to DefaultMessageTemplate.
        /// </summary>
        public string MessageTemplate
        {
            get { return string.IsNullOrEmpty(messageTemplate) ? DefaultMessageTemplate : messageTemplate; }
            set { messageTemplate = value; }
        }

        public string Tag { get; set; }

        public ValidationResults Validate(object target)
        {
            ValidationResults results = new ValidationResults();
            DoValidate(target, target, null, results);
            return results;
        }

        protected internal abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);

        protected abstract string DefaultMessageTemplate { get; }

        protected virtual string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag);
        }

        protected void LogValidationResult(ValidationResults validationResults, string message, object target, string key)
        {
            // The result keeps only the message and the key; Enterprise Library's ValidationResult
            // also records the target, the validator's Tag and the validator itself.
            validationResults.AddResult(new ValidationResult(message, key));
        }
    }

    public abstract class Validator<T> : Validator
    {
        protected Validator(string messageTemplate, string tag)
            : base(messageTemplate, tag)
        {
        }

        protected internal override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // The stub casts straight to T, so a value of another type throws
            // InvalidCastException; Enterprise Library instead logs a type-mismatch validation
            // result and skips the typed check.
            DoValidate((T)objectToValidate, currentTarget, key, validationResults);
        }

        protected abstract void DoValidate(T objectToValidate, object currentTarget, string key, ValidationResults validationResults);
    }

    public class ValidationResult
    {
        public ValidationResult(string message, string key)
        {
            Message = message;
            Key = key;
        }

        public string Message { get; private set; }

        public string Key { get; private set; }
    }

    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        public void AddResult(ValidationResult validationResult)
        {
            results.Add(validationResult);
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class ValidationFactory
    {
        public static Validator CreateValidator(Type targetType)
        {
            return new PropertiesValidator(targetType);
        }

        /// <summary>
        /// Runs, for each public property, the validators that its attributes create, with the
        /// property name as key and the validated instance as current target.
        /// </summary>
        private class PropertiesValidator : Validator
        {
            private readonly Type targetType;

            public PropertiesValidator(Type targetType)
                : base(null, null)
            {
                this.targetType = targetType;
            }

            protected internal override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
            {
                // Only attributes on public instance properties are read here; Enterprise
                // Library's factory also takes validators from configuration and from fields, and
                // selects them by ruleset.
                foreach (PropertyInfo property in targetType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    object[] attributes = property.GetCustomAttributes(typeof(ValidatorAttribute), true);
                    if (attributes.Length == 0)
                        continue;

                    object value = property.GetValue(objectToValidate, null);
                    foreach (ValidatorAttribute attribute in attributes)
                        attribute.CreateValidator(property.PropertyType).DoValidate(value, objectToValidate, property.Name, validationResults);
                }
            }

            protected override string DefaultMessageTemplate
            {
                get { return string.Empty; }
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public abstract class ValidatorAttribute : Attribute
    {
        public string Tag { get; set; }

        public string MessageTemplate { get; set; }

        /// <summary>
        /// The attribute's MessageTemplate, when set, becomes the validator's.
        /// </summary>
        internal Validator CreateValidator(Type targetType)
        {
            Validator validator = DoCreateValidator(targetType);
            if (!string.IsNullOrEmpty(MessageTemplate))
                validator.MessageTemplate = MessageTemplate;
            return validator;
        }

        protected abstract Validator DoCreateValidator(Type targetType);
    }

    public abstract class ValueValidatorAttribute : ValidatorAttribute
    {
    }
}
