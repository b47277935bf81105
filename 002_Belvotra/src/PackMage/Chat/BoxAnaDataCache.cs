/*
 * Holds one box's analysis figures and converts implicitly both ways with the service type
 * P_Get_LoadBox_AnaData, so either can be assigned where the other is expected.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Belvotra.PackMage.Connect2WCF.ServiceReference;


namespace Belvotra.PackMage.Chat
{
    class BoxAnaDataCache  
    {  
        public string BoxID;  
        public string BoxStatus;  
        public int ChargeTimes;  
        public int PersonNum;  
        public int ChargePersons;  
        public int UseTimes;  
        /// <summary>
        /// Only the conversion from the service type sets this field, and it sets it to a new empty
        /// dictionary.
        /// </summary>
        public Dictionary<string, int> ChargePersonDetail;  
        
        /// <summary>
        /// ChargePersonDetail has no counterpart here, so its entries are dropped on the way to the
        /// service type.
        /// </summary>
        public static implicit operator P_Get_LoadBox_AnaData(BoxAnaDataCache one)
        {  
            return new P_Get_LoadBox_AnaData
            {  
                BoxID = one.BoxID,  
                BoxStatus = one.BoxStatus,  
                PersonNum=  one.PersonNum,  
                ChargePersons = one.ChargePersons,  
                UseTimes = one.UseTimes,  
                ChargeTimes  = one.ChargeTimes  
            };  
        }  

        /// <summary>
        /// Null counts from the service become 0, for example UseTimes null gives 0, so a round
        /// trip cannot tell a missing count from zero.
        /// </summary>
        public static implicit operator BoxAnaDataCache(P_Get_LoadBox_AnaData one)
        {  
            return new BoxAnaDataCache
            {  
                BoxID = one.BoxID,  
                BoxStatus = one.BoxStatus,  
                ChargePersons = one.ChargePersons.GetValueOrDefault(),  
                PersonNum = one.PersonNum.GetValueOrDefault(),  
                UseTimes = one.UseTimes.GetValueOrDefault(),  
                ChargeTimes = one.ChargeTimes.GetValueOrDefault(),  
                ChargePersonDetail = new Dictionary<string, int>()  
            };
        }  
    }  
} 
