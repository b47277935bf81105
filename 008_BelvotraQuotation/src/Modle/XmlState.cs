/*
 * Describes one saved state entry, identified by user, count set, module and two keys. Equals and
 * both GetHashCode methods ignore Create_Date and Flag, so entries that differ only in date or
 * flag count as duplicates in dictionaries, sets and Distinct.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.Quotation.Modle
{
    public class XmlState : IEqualityComparer<XmlState>
    {
        public string User_ID { get; set; }
        public int Count_Set_ID { get; set; }
        public string Module { get; set; }
        public string KeyA { get; set; }
        public string KeyB { get; set; }
        public DateTime Create_Date { get; set; }
        public bool? Flag { get; set; }

        public override string ToString()
        {
            // A null Flag is printed as False.
            return string.Format("{0},{1},{2},{3}->{4},{5},{6}", User_ID, Count_Set_ID, Module, KeyA, KeyB, Create_Date, Flag ?? false);
        }
        public override bool Equals(object obj)
        {
            var a = obj as XmlState;
            if (a == null || this == null) return false;
            return User_ID == a.User_ID && Count_Set_ID == a.Count_Set_ID && Module == a.Module && KeyA == a.KeyA && KeyB == a.KeyB;
        }
        public override int GetHashCode()
        {
            // Null strings hash as empty strings, so the hash never throws on unset keys.
            return ((User_ID ?? "").GetHashCode() ^ Count_Set_ID.GetHashCode() ^ (Module ?? "").GetHashCode() ^ (KeyA ?? "").GetHashCode() ^ (KeyB ?? "").GetHashCode());
        }

        public bool Equals(XmlState x, XmlState y)
        {
            return x.User_ID == y.User_ID && x.Count_Set_ID == y.Count_Set_ID && x.Module == y.Module && x.KeyA == y.KeyA && x.KeyB == y.KeyB;
        }

        public int GetHashCode(XmlState obj) { return obj.GetHashCode(); }
    }
}
