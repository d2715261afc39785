/*
 * Abstract base for the models DatabaseExtension fills. It carries a change-tracking state, a
 * row-version byte array and validation through an IValidator resolved from DependencyResolution.
 * New instances start Unchanged. IsValid hands the whole object to the validator, and Error and
 * ValidatorResults read the results that validator holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Xml.Serialization;
using Dual.Framework.Common.Enumerators;
using Dual.Framework.Common.Validation;

namespace Dual.Framework.Common.Model {
    [Serializable] 
    public abstract class ModelBase : ITrackable {
        private TrackingInfoEnum _trackingState;
        private IValidator _validator = null;
        private byte[] _versao = new byte[0];

        public ModelBase() {
            this.TrackingState = TrackingInfoEnum.Unchanged;
        }

        [ScaffoldColumn(false)]
        protected IValidator Validator {
            // Resolved on first use and then kept, so each instance asks the container once;
            // merely reading Error or ValidatorResults triggers this.
            get {
                if (this._validator == null)
                    this._validator = DependencyResolution.Instance.Resolve<IValidator>();
                return this._validator;
            }
        }

        [ScaffoldColumn(false)]
        public string Error {
            get {
                // Each result becomes one line such as "Nome - message" plus a newline; null
                // results give an empty string.
                if (this.ValidatorResults != null) {
                    StringBuilder sb = new StringBuilder();
                    foreach (ValidatorResult result in this.ValidatorResults)
                        sb.Append(result.ColumnName + " - " + result.Message + System.Environment.NewLine);
                    return sb.ToString();
                } else {
                    return string.Empty;
                }
            }
        }

        [ScaffoldColumn(false)]
        [XmlIgnore()]
        public List<ValidatorResult> ValidatorResults {
            get {
                return this.Validator.ValidatorResults;
            }
        }

        [XmlIgnore()]
        [ScaffoldColumn(false)]
        public TrackingInfoEnum TrackingState {
            get { return this._trackingState; }
            set { this._trackingState = value; }
        }

        [ScaffoldColumn(false)]
        [XmlIgnore()]
        public byte[] Versao {
            get { return _versao; }
            // Never null: assigning null stores an empty array.
            set { if (value != null) _versao = value; else _versao = new byte[0]; }
        }

        public bool IsValid() {
            return this.Validator.IsValid(this);
        }
    }
}
