/*
 * Lets four master record types describe themselves to the local cache by building an XmlState
 * from their own fields, with the module name taken from XmlCenter and up to two key fields.
 * Quot_Product_Model_D2 only declares ID2Base here. A missing Create_Date becomes the current time
 * at the moment GetXmlState is called.
 */
namespace Belvotra.Quotation.ServiceReference {
    using System;
    using Belvotra.Quotation.Modle;

    // The master records kept in the local cache, each with its entry of the cache's state list.
    public partial class Quot_Process_M : IXmlStateCache {
        public XmlState GetXmlState() {
            // Process records are the only ones here that also copy Flag into the state.
            return new XmlState { User_ID = User_ID, Count_Set_ID = Count_Set_ID, Module = XmlCenter.PcsModuleName, KeyA = Process_Modular, KeyB = Process_Name, Create_Date = Create_Date ?? DateTime.Now, Flag = Flag };
        }
    }

    public partial class Quot_Product_Model_M : IXmlStateCache {
        public XmlState GetXmlState() {
            return new XmlState { User_ID = User_ID, Count_Set_ID = Count_Set_ID, Module = XmlCenter.PdtModuleName, KeyA = Product_Modular, KeyB = Product_Name, Create_Date = Create_Date ?? DateTime.Now };
        }
    }

    public partial class Quot_Product_Model_D2 : ID2Base {
    }

    public partial class Quot_Part_Model : IXmlStateCache {
        public XmlState GetXmlState() {
            return new XmlState { User_ID = User_ID, Count_Set_ID = Count_Set_ID, Module = XmlCenter.PartModuleName, KeyA = Part_Name, Create_Date = Create_Date ?? DateTime.Now };
        }
    }

    public partial class Quot_Print_LossEx : IXmlStateCache {
        public XmlState GetXmlState() {
            // Print loss entries set neither KeyA nor KeyB, so only User_ID, Count_Set_ID, module
            // and date describe the state.
            return new XmlState { User_ID = User_ID, Count_Set_ID = Count_Set_ID, Module = XmlCenter.PrintLossModuleName, Create_Date = Create_Date ?? DateTime.Now };
        }
    }
}
