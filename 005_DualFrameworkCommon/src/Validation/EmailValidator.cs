using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Dual.Framework.Common.Attributes;

namespace Dual.Framework.Common.Validation
{
    /// <summary>
    /// Rejects strings that are not an e-mail address; null and empty strings always pass.
    /// </summary>
    public class EmailValidator : Validator<string>
    {
        private const string emailRegEx = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";

        /// <summary>
        /// Set just before LogValidationResult so GetMessage can format it into the template.
        /// </summary>
        string displayText;

        public EmailValidator(string tag)
            : base(string.Empty, tag)
        {
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (!string.IsNullOrEmpty(objectToValidate) && !Regex.IsMatch(objectToValidate, emailRegEx))
            {
                DisplayTextAttribute i = (DisplayTextAttribute)currentTarget.GetType().GetProperty(key).
                  GetCustomAttributes(typeof(DisplayTextAttribute), true).First();

                displayText = i.DisplayName;
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            // The template takes {0} as the field's display text.
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, displayText);
        }
    }
}
