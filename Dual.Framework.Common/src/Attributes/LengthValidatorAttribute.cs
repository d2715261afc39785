/*
 * Attribute form of LengthValidator: the upper bound given to the constructor is kept and passed,
 * together with the Tag, to each validator it creates.
 */
namespace Dual.Framework.Common.Attributes {
    using System;
    using Dual.Framework.Common.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class LengthValidatorAttribute : ValueValidatorAttribute {
        private int _upperBound;

        public LengthValidatorAttribute(int upperBound) {
            this._upperBound = upperBound;
        }

        /// <summary>
        /// A value whose length equals the bound still passes, because LengthValidator fails only
        /// when Length exceeds the bound.
        /// </summary>
        protected override Validator DoCreateValidator(Type targetType) {
            return new LengthValidator(this._upperBound, this.Tag);
        }
    }
}
