/*
 * Required-value check whose error text can come from a resource. The required test itself is
 * inherited unchanged from RequiredAttribute; only message building is replaced. When
 * MessageTemplateResourceType is set, the template is the string named by
 * MessageTemplateResourceName in that type's resources, and FormatErrorMessage fills its
 * placeholder {0} with the member name passed in.
 */
namespace Dual.Framework.Common.Attributes {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Common;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class RequiredValidatorAttribute : RequiredAttribute {
        private string _messageTemplateResourceName;
        private Type _messageTemplateResourceType;

        [ConfigurationProperty("messageTemplateResourceName")]
        public string MessageTemplateResourceName {
            get { return this._messageTemplateResourceName; }
            set { this._messageTemplateResourceName = value; }
        }

        [ConfigurationProperty("messageTemplateResourceType")]
        public Type MessageTemplateResourceType {
            get { return this._messageTemplateResourceType; }
            set { this._messageTemplateResourceType = value; }
        }

        /// <summary>
        /// Only one argument is supplied, so a template such as "{0} is required" with name "Nome"
        /// gives "Nome is required". Any {1} or higher placeholder makes string.Format throw
        /// FormatException.
        /// </summary>
        public override string FormatErrorMessage(string name) {
            return string.Format(GetMessageTemplate(), name);
        }

        private string GetMessageTemplate() {
            Type resourceType = this.MessageTemplateResourceType;
            if (resourceType != null) {
                return ResourceStringLoader.LoadString(resourceType.FullName,
                                                       this.MessageTemplateResourceName,
                                                       resourceType.Assembly);
            }

            // With no resource type the attribute's own message is the template: ErrorMessage, its
            // resource, or the default one.
            return this.ErrorMessageString;
        }
    }
}
