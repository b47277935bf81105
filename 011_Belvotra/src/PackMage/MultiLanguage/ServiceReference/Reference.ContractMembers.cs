/*
 * Adds members to partial data-contract classes. Each member is marked DataMember so the data
 * contract serializer includes it, and the nullable types let absent values come through as null.
 */
namespace Belvotra.PackMage.MultiLanguage.ServiceReference {
    using System;
    using System.Runtime.Serialization;

    // Members of the language data contracts that the library reads and writes (DataCenter,
    // XmlMultiLanguage, ExMulLanguage, LanguageConfig) and that Reference.cs does not hold.

    public partial class Multi_Language_M {
        [DataMember] public string English_Name { get; set; }
        [DataMember] public string Short_Name { get; set; }
        [DataMember] public string Description { get; set; }
        /// <summary>
        /// A delimited list of user ids, tested with ExContains against the user's id.
        /// </summary>
        [DataMember] public string Who_Admin { get; set; }
        [DataMember] public int Serial_No { get; set; }
        [DataMember] public double Sort { get; set; }
        [DataMember] public bool? Flag { get; set; }
        [DataMember] public bool? Allow_Translate { get; set; }
        [DataMember] public DateTime? Create_Date { get; set; }
    }

    public partial class Multi_Language_D {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public int Serial_No { get; set; }
        /// <summary>
        /// Nullable, so rows without a Score stay null.
        /// </summary>
        [DataMember] public double? Score { get; set; }
        [DataMember] public DateTime? Modify_Date { get; set; }
    }

    public partial class F_Language_KeyValue {
        [DataMember] public string Detail { get; set; }
        [DataMember] public double? Score { get; set; }
    }
}
