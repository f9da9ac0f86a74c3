/*
 * A row saying that one product, ComponentId, is part of another, ProductId, in QuantityInProduct
 * units, with a price rule id and value. int.MinValue in either id means unset. The Product and
 * Component properties then return a new empty Product; otherwise they look the product up in the
 * active catalogue. Validation requires a quantity that is present and not negative.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement {
    public class ProductComponent : DbRowEntity, IComparable {

        #region Variables

        protected int productId;
        protected int componentId;
        protected int quantityInProduct;
        protected int priceRuleId;
        protected double priceRuleValue;
        #endregion

        public int ProductId {
            get {
                return productId;
            }
            set {
                productId = value;
            }
        }

        public int ComponentId {
            get {
                return componentId;
            }
            set {
                componentId = value;
            }
        }

        public int QuantityInProduct {
            get {
                return quantityInProduct;
            }
            set {
                quantityInProduct = value;
            }
        }

        public int PriceRuleId {
            get {
                return priceRuleId;
            }
            set {
                priceRuleId = value;
            }
        }

        public double PriceRuleValue {
            get {
                return priceRuleValue;
            }
            set {
                priceRuleValue = value;
            }
        }

        /// <summary>
        /// Assigning null leaves ProductId at int.MinValue; any other product stores its Id. The
        /// getter performs a catalogue lookup on every read.
        /// </summary>
        [StorageAttributeState(StorageState.NotStorable)]
        public Product Product {
            get {
                if (ProductId != int.MinValue) {
                    return Catalogue.ActiveInstance.GetProductById(ProductId);
                }
                else {
                    return new Product();
                }
            }
            set {
                ProductId = int.MinValue;
                if (value != null) {
                    ProductId = value.Id;
                }
            }
        }

        /// <summary>
        /// Follows the same rules as Product, applied to ComponentId.
        /// </summary>
        [StorageAttributeState(StorageState.NotStorable)]
        public Product Component {
            get {
                if (ComponentId != int.MinValue) {
                    return Catalogue.ActiveInstance.GetProductById(ComponentId);
                }
                else {
                    return new Product();
                }
            }
            set {
                ComponentId = int.MinValue;
                if (value != null) {
                    ComponentId = value.Id;
                }
            }
        }

        /// <summary>
        /// Because the pair is the key, a component appears at most once per product.
        /// </summary>
        public override IList GetPkNames() {
            ArrayList pkNames = new ArrayList();
            pkNames.Add("ProductId");
            pkNames.Add("ComponentId");
            return pkNames;
        }

        protected override bool IsMandatory(string name) {
            return ("QuantityInProduct".ToLower() == name.ToLower()) || base.IsMandatory(name);
        }

        /// <summary>
        /// After base validation, only a negative quantity throws; zero is accepted.
        /// </summary>
        public override void Validate() {
            base.Validate();
            if (QuantityInProduct < 0) {
                throw new PropertyMustBeGraterOrEqualZerro("QuantityInProduct", this);
            }
        }

        /// <summary>
        /// Compares this row's ProductId with a Product's Id so a row can be matched against a
        /// product. Any other object, including another ProductComponent, gives -1.
        /// </summary>
        public int CompareTo(object obj) {
            if (obj is Product) {
                return productId.CompareTo(((Product) obj).Id);
            }
            return -1;
        }
    }
}
