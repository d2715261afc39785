/*
 * Validation attribute whose only work is to build an EmailValidator from this project's
 * Validation namespace, passing it the attribute's Tag.
 */
namespace Dual.Framework.Common.Attributes {
    using System;
    using Dual.Framework.Common.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    public class EmailValidatorAttribute : ValidatorAttribute {

        protected override Validator DoCreateValidator(Type targetType) {
            return new EmailValidator(this.Tag);
        }
    }
}
