/*
 * Enterprise Library validator that fails a string when it is null, empty or only whitespace. It
 * builds the message from the DisplayText name of the property being validated. DoValidate stores
 * that name in displayText just before GetMessage formats it into MessageTemplate as placeholder
 * {0}.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Reflection;
using System.Linq;
using System.Globalization;
using System.Resources;
using Dual.Framework.Common.Attributes;

namespace Dual.Framework.Common.Validation
{
    /// <summary>
    /// It uses for Validtion of String, which cannot be empty.
    /// </summary>
    public class StringRequiredValidator : Validator<string>
    {
        string displayText;

        public StringRequiredValidator(string tag)
            : base(string.Empty, tag)
        {
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // Trim makes whitespace-only values fail too; for example, "   " trims to "".
            if (string.IsNullOrEmpty(objectToValidate) || objectToValidate.Trim().Equals(string.Empty))
            {

                // The key must name a public property of currentTarget that carries
                // DisplayTextAttribute; First throws InvalidOperationException when the property
                // has none.
                DisplayTextAttribute displayTextAttribute = (DisplayTextAttribute)currentTarget.GetType().GetProperty(key).
                  GetCustomAttributes(typeof(DisplayTextAttribute), true).First();

                displayText = displayTextAttribute.DisplayName;
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            // Ignores objectToValidate and key; only the stored display text fills the template.
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, displayText);
        }
    }
}
