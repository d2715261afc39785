using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Dual.Framework.Common.Validation
{
    /// <summary>
    /// Rejects strings that are not an e-mail address; null and empty strings always pass.
    /// </summary>
    public class EmailValidator : StringRequiredValidator
    {
        private const string emailRegEx = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";

        public EmailValidator(string tag)
            : base(tag)
        {
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // An invalid address is reported as the base reports an empty string: the template
            // takes {0} as the field's display text.
            if (!string.IsNullOrEmpty(objectToValidate) && !Regex.IsMatch(objectToValidate, emailRegEx))
                base.DoValidate(null, currentTarget, key, validationResults);
        }
    }
}
