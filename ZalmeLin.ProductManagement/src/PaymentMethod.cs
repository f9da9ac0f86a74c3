/*
 * A payment-method row keyed by Id that can be tied to a secure service provider. SspId holds
 * int.MinValue when no provider is chosen, and the SSP property converts between that value and
 * null. Validation refuses to delete Strict methods. Name is mandatory, must be unique and is what
 * ToString returns.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement {
    public class PaymentMethod : DbRowEntity {

        #region Constructors

        public PaymentMethod() {
        }

        #endregion

        private int id;
        private string name;
        private string description;
        private bool strict;
        private int sspId;
        private bool online;
        private bool allowed;

        /// <summary>
        /// IsPayByFax is true only for the method whose Id equals this constant.
        /// </summary>
        private static readonly int PayByFaxPaymentMethodId = 3;

        public int Id {
            get {
                return id;
            }
            set {
                id = value;
            }
        }

        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }

        public string Description {
            get {
                return description;
            }
            set {
                description = value;
            }
        }

        public bool Strict {
            get {
                return strict;
            }
            set {
                strict = value;
            }
        }

        public int SspId {
            get {
                return sspId;
            }
            set {
                sspId = value;
            }
        }

        public bool Online {
            get {
                return online;
            }
            set {
                online = value;
            }
        }

        public bool IsPayByFax {
            get {
                if (Id != PayByFaxPaymentMethodId) {
                    return false;
                }
                return true;
            }
        }

        public bool Allowed {
            get {
                return allowed;
            }
            set {
                allowed = value;
            }
        }
        #region Non - Public properties

        /// <summary>
        /// Not stored itself; it reads and writes SspId. The default SspId, int.MinValue from
        /// CreateDefaultValue, reads back as null, and assigning null restores that default. The
        /// int cast relies on the default being an int.
        /// </summary>
        [StorageAttributeState(StorageState.NotStorable)]
        public SecureServiceProvider SSP {
            get {
                if (SspId == (int) GetDefaultValue("SspId")) {
                    return null;
                }
                return Catalogue.ActiveInstance.GetSSPById(SspId);
            }
            set {
                SspId = (value != null) ? value.Id : (int) GetDefaultValue("SspId");
            }
        }

        /// <summary>
        /// Returns the active catalogue's provider array sorted in place by Array.Sort, which needs
        /// the providers to be comparable.
        /// </summary>
        public SecureServiceProvider[] AvailableSecureServiceProvider {
            get {

                SecureServiceProvider[] SSPs = Catalogue.ActiveInstance.AllSecureServiceProviders;
                Array.Sort(SSPs);
                return SSPs;
            }
        }

        #endregion

        public override IList GetPkNames() {
            ArrayList pkNames = new ArrayList();
            pkNames.Add("Id");
            return pkNames;
        }

        protected override bool IsMandatory(string name) {
            return (name.ToLower() == "Name".ToLower()) || base.IsMandatory(name);
        }
        /// <summary>
        /// Gives SspId the default int.MinValue, the value SSP treats as no provider; every other
        /// property keeps the base default.
        /// </summary>
        protected override object CreateDefaultValue(string name) {
            if (name.ToLower() == "SspId".ToLower()) {
                return int.MinValue;
            }
            return base.CreateDefaultValue(name);
        }

        /// <summary>
        /// Runs base validation first, then rejects deleting a Strict method. It throws a
        /// PlannedException whose resource message is formatted with the method's Name.
        /// </summary>
        public override void Validate() {
            base.Validate();
            if (Strict && Status == EntityStatus.Deleted) {
                throw new PlannedException(string.Format(ResourceMgr.GetRS(GetType(), "payment_method_cannot_be_deleted"), Name));
            }
        }

        public override bool IsUnique(string name) {
            return ("Name".ToLower() == name.ToLower()) || base.IsUnique(name);
        }

        /// <summary>
        /// Returns Name, so anything that shows this object through ToString displays its name.
        /// </summary>
        public override string ToString() {
            return Name;
        }
    }
}
