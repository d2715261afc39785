/*
 * Checks a model object in two passes and collects each failure as a ValidatorResult. IsValid
 * first runs the Enterprise Library validator built for the object's runtime type, which replaces
 * the result list. It then runs the DataAnnotations attributes on the class and on its public
 * instance properties, which append to that list. The object counts as valid when the list ends
 * empty.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Linq;

namespace Dual.Framework.Common.Validation
{
    [global::System.Serializable]
    public class DefaultValidator : IValidator
    {
        List<ValidatorResult> validatorResults = null;
        /// <summary>
        /// Null until the first IsValid call; after that it holds only the failures from the latest
        /// call.
        /// </summary>
        public List<ValidatorResult> ValidatorResults
        {
            get { return this.validatorResults; }
        }
        private List<ValidatorResult> ValidarEnterpriseLibrary(Model.ModelBase modelInstance)
        {
            Validator _validator = ValidationFactory.CreateValidator(modelInstance.GetType());
            ValidationResults _validationResults = _validator.Validate(modelInstance);

            // Assigns a new list instead of clearing the old one. Results from earlier calls
            // therefore do not carry over, and a list already handed out through ValidatorResults
            // is left unchanged.
            this.validatorResults = (from _r in _validationResults
                                     select new ValidatorResult
                                     {
                                         ColumnName = _r.Key,
                                         Message = _r.Message
                                     }
                   ).ToList();

            return this.validatorResults;
        }

        /// <summary>
        /// Must run after ValidarEnterpriseLibrary, because it adds to validatorResults, which is
        /// null until that method has assigned it.
        /// </summary>
        private void ValidarDataAnnotations(Model.ModelBase modelInstance)
        {
            foreach (System.ComponentModel.DataAnnotations.ValidationAttribute _attribute
                in modelInstance.GetType().GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.ValidationAttribute), true))
            {
                // Class-level attributes receive the whole object and are reported under the type
                // name.
                if (!_attribute.IsValid(modelInstance))
                {
                    this.validatorResults.Add(new ValidatorResult
                    {
                        ColumnName = modelInstance.GetType().Name,
                        Message = _attribute.FormatErrorMessage(modelInstance.GetType().Name)
                    });
                }
            }

            foreach (System.Reflection.PropertyInfo _propertyInfo in modelInstance.GetType().GetProperties(
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                object[] _attributes = _propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.ValidationAttribute), true);

                foreach (System.ComponentModel.DataAnnotations.ValidationAttribute _attribute in _attributes)
                {
                    // Property-level attributes receive the property value and are reported under
                    // the property name. The value is read again for each attribute.
                    object _value = _propertyInfo.GetValue(modelInstance, null);
                    if (!_attribute.IsValid(_value))
                    {
                        this.validatorResults.Add(new ValidatorResult
                        {
                            ColumnName = _propertyInfo.Name,
                            Message = _attribute.FormatErrorMessage(_propertyInfo.Name)
                        });
                    }
                }
            }

        }



        /// <summary>
        /// A null modelInstance throws NullReferenceException at the first GetType call.
        /// </summary>
        public bool IsValid(Model.ModelBase modelInstance)
        {
            this.ValidarEnterpriseLibrary(modelInstance);
            this.ValidarDataAnnotations(modelInstance);

            return this.validatorResults.Count <= 0;
        }
    }
}
