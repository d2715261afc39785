/*
 * Enterprise Library string validator that fails values longer than the bound and names the
 * offending property by its DisplayTextAttribute in the message.
 */
namespace Dual.Framework.Common.Validation {
    using Dual.Framework.Common.Attributes;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System.ComponentModel;
    using System.Linq;
    

    public class LengthValidator: Validator<string> {
        private int _upperBound;
        private string _displayText;

        public LengthValidator(int upperBound, string tag):
            base(string.Empty, tag) {
                _upperBound = upperBound;
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults) {
            // Null and empty strings pass, and so does a length equal to the bound; with bound 50,
            // only 51 characters or more fail.
            if (!string.IsNullOrEmpty(objectToValidate)) {
                if (objectToValidate.Length > _upperBound) {
                    // The property named key on the target must carry a DisplayTextAttribute, or
                    // First() throws. The text is kept in a field because GetMessage, called next,
                    // reads it.
                    DisplayTextAttribute displayTextAttribute = (DisplayTextAttribute)currentTarget.GetType().GetProperty(key).GetCustomAttributes(typeof(DisplayTextAttribute), true).First();
                    this._displayText = displayTextAttribute.DisplayName;
                    base.LogValidationResult(validationResults, this.GetMessage(objectToValidate, key), currentTarget, key);
                }
            }
        }

        protected override string DefaultMessageTemplate {
            get {
                return string.Empty;
            }
        }

        protected override string GetMessage(object objectToValidate, string key) {
            // The template's {0} receives the display text and {1} the bound.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, this.MessageTemplate, _displayText, _upperBound);
        }
    }
}
