namespace Belvotra.Quotation.ServiceReference {
    using System;

    public partial class Quot_Paper_D {
        public Quot_Paper_D Copy() {
            return (Quot_Paper_D)this.MemberwiseClone();
        }

        /// <summary>
        /// The price of one stock sheet of width x height mm: its area in m² times the weight
        /// (g/m², the first of Weight) gives its mass, priced at TonPrice per tonne.
        /// </summary>
        public double GetPaperPrice(int width, int height) {
            double weight;
            double.TryParse((this.Weight ?? "0").Split(',')[0], out weight);
            return width / 1000.0 * height / 1000.0 * weight / 1000000.0 * (this.TonPrice ?? 0);
        }

        /// <summary>Brand, material and weight, e.g. "Brand Material 250g".</summary>
        public string ToStringEx() {
            return string.Format("{0} {1} {2}g", this.Brand, this.Paper_Material, this.Weight);
        }
    }
}
