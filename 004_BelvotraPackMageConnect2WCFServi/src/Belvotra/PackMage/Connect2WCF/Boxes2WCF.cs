using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Belvotra.PackMage.Common
{
    public enum PayType { Free, Charge }

    /// <summary>
    /// What the box library knows of one box of the stock: usable or not, its sort key and how it is paid.
    /// </summary>
    public class BoxDataItem
    {
        public bool Flag;
        public string SortSrt;
        public PayType PayType;
        public int? Invalidation_Sort;
    }

    /// <summary>
    /// The box library's cache of what the service holds: the level tree, the boxes of each level,
    /// the box templates, rights and purchase orders.
    /// </summary>
    public static class Boxes2WCF
    {
        public static ConcurrentDictionary<string, BoxDataItem> _boxDataItem = new ConcurrentDictionary<string, BoxDataItem>();
        public static ConcurrentDictionary<string, ChatBox> ChatBoxTemplates = new ConcurrentDictionary<string, ChatBox>();
        public static LevelData[] LvData = null;
        public static Box_Level[] BoxLv = null;
        public static BoxRight[] BoxRg = new BoxRight[0];
        public static List<P_Get_Purchase_OrderResult> PurchaseOrders = new List<P_Get_Purchase_OrderResult>();

        /// <summary>
        /// Loads the level tree and the boxes of each level; failAct runs when the service cannot be reached.
        /// </summary>
        public static void GetLevel(bool isLogin, Action failAct = null)
        {
            Connect2WCF.Connect2WCF.RunAsync((sc, ifError) =>
            {
                sc.GetLevelListCompleted += (a, b) =>
                {
                    if (b.Error != null) { ifError(true); return; }
                    var boxLv = new Box_Level[0];
                    Connect2WcfEx.RunSync(x => boxLv = x.GetBoxLevel(Connect2WCF.Connect2WCF.User), 5);
                    BoxLv = boxLv;
                    // What the service says of each box for this user: usable, sort key, pay type.
                    Box_Info[] info = null;
                    DateTime serverTime;
                    Connect2WcfEx.RunSync(x => info = x.GetBoxInfo(out serverTime, Connect2WCF.Connect2WCF.User), 5);
                    foreach (var t in info ?? new Box_Info[0])
                        _boxDataItem[t.Box_ID] = new BoxDataItem { Flag = t.Flag, SortSrt = t.Sort_Str, PayType = t.Pay_Type, Invalidation_Sort = t.Invalidation_Sort };
                    LvData = b.Result;
                    ifError(false);
                };
            }, sc => sc.GetLevelListAsync(Connect2WCF.Connect2WCF.User), 5, failAct);
        }

        /// <summary>
        /// The boxes the user used lately, newest first.
        /// </summary>
        public static BoxRight[] GetBoxesHistory()
        {
            BoxRight[] boxes = null;
            Connect2WcfEx.RunSync(sc => boxes = sc.GetBoxesHistory(Connect2WCF.Connect2WCF.User), 5);
            return boxes ?? new BoxRight[0];
        }
    }
}
