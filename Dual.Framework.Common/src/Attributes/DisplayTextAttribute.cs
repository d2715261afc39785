/*
 * Supplies a display name for a class or property. The name is the text given to the constructor
 * or, when that text is empty, the string named by MessageTemplateResourceName in the resources of
 * MessageTemplateResourceType. The DisplayName override sends every read through
 * GetMessageTemplate, so the resource is looked up again on each read.
 */
namespace Dual.Framework.Common.Attributes {
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Common;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public sealed class DisplayTextAttribute : DisplayNameAttribute {
        private string _messageTemplateResourceName;
        private Type _messageTemplateResourceType;
        
        public DisplayTextAttribute(): base() {}      
      
        public DisplayTextAttribute(string displayName): base(displayName){}

        public override string DisplayName {
            get {
                return this.GetMessageTemplate();
            }
        }                        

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
        /// Explicit constructor text wins. The parameterless constructor leaves DisplayNameValue
        /// empty, which passes the lookup on to the resource. With neither text nor resource type,
        /// null is returned.
        /// </summary>
        internal string GetMessageTemplate() {
            if (!string.IsNullOrEmpty(this.DisplayNameValue))
                return this.DisplayNameValue;

            Type resourceType = this.MessageTemplateResourceType;
            if (resourceType != null) {
                return ResourceStringLoader.LoadString(resourceType.FullName,
                                                       this.MessageTemplateResourceName,
                                                       resourceType.Assembly);
            }

            return null;
        }
    }
}
