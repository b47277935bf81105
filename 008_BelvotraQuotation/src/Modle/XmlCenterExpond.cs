using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Drawing;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// Extension methods that read optional typed values from the child elements of an XElement,
    /// returning null when the child is missing or its text does not parse; they also build an
    /// element from an object's properties and edit child elements.
    /// </summary>
    public static class XmlCenterExpond
    {
        /// <summary>
        /// 键值转化成T类型,成功则返回一个T类型值,失败就null
        /// </summary>
        /// <param name="node">根节点或父节点</param>
        /// <param name="key">要解析的键值节点</param>
        /// <returns></returns>
        public static T? ConvertXElement<T>(this XElement node, string key, Func<string, T> func) where T : struct
        {
            // Any exception thrown by func is swallowed and turned into null, so a caller cannot
            // tell a malformed value from a missing element.
            try
            {
                // Element returns only the first direct child with this name; deeper descendants
                // are not searched.
                var obj = node.Element(key);
                if (obj == null)
                    return null;
                return func(obj.Value);
            }
            catch { return null; }
        }
        public static int? ConvertXElementToInt(this XElement node, string key)
        {
            // For example "12" gives 12, while "1.5" makes int.Parse throw and so gives null.
            return node.ConvertXElement(key, int.Parse);
        }
        public static float? ConvertXElementToFloat(this XElement node, string key)
        {
            // float.Parse uses the current culture, so the decimal separator that is accepted
            // depends on the thread's culture.
            return node.ConvertXElement(key, float.Parse);
        }
        public static DateTime? ConvertXElementToDate(this XElement node, string key)
        {
            return node.ConvertXElement(key, DateTime.Parse);
        }

        /// <summary>
        /// No try block is needed here, because no parsing happens; an empty element returns an
        /// empty string, not null.
        /// </summary>
        public static string ConvertXElementToStr(this XElement node, string key)
        {
            var obj = node.Element(key);
            if (obj == null)
                return null;
            return obj.Value;
        }
        public static Size? ConvertXElementToSize(this XElement node, string key)
        {
            try
            {
                var obj = node.Element(key);
                if (obj == null)
                    return null;
                string value = obj.Value;
                // The text must contain "*", as in "800*600", which gives Size(800, 600).
                if (string.IsNullOrWhiteSpace(value) || value.IndexOf("*") == -1)
                    return null;
                var sp = value.Split('*');
                // "800*600*2" splits into three parts and gives null; "a*3" passes this check, but
                // int.Parse then throws and the catch returns null.
                if (sp.Length != 2)
                    return null;
                return new Size(int.Parse(sp[0]), int.Parse(sp[1]));
            }
            catch { return null; }
        }
        public static SizeF? ConvertXElementToSizeF(this XElement node, string key)
        {
            try 
            {
                var obj = node.Element(key);
                if (obj == null)
                    return null;
                string value = obj.Value;
                if (string.IsNullOrWhiteSpace(value) || value.IndexOf("*") == -1)
                    return null;
                var sp = value.Split('*');
                if (sp.Length != 2)
                    return null;
                // With a culture that uses "." as the decimal separator, "1.5*2" gives SizeF(1.5,
                // 2).
                return new SizeF(float.Parse(sp[0]), float.Parse(sp[1]));
            }
            catch { return null; }
        }

        /// <summary>
        /// 4.0版本可以用dynamic代替反射
        /// </summary>
        public static XElement GetXElementFromInstance<T>(this T instance, string nodeName = null)
        {
            // When no name is given, ExpondFunc.GetClassName receives the full name of the runtime
            // type, or of T when instance is null.
            if (string.IsNullOrWhiteSpace(nodeName))
                nodeName = ExpondFunc.GetClassName((instance == null ? typeof(T) : instance.GetType()).FullName);//得到类名
            XElement root = new XElement(nodeName);
            if (instance == null)
                return root;
            // Each public property becomes a child element named after it, holding its value; a
            // null value gives an empty element.
            var objArray = instance.GetType().GetProperties();
            foreach (var item in objArray)
            {
                if (item.Name == "ExtensionData")
                    continue;
                root.Add(new XElement(item.Name, item.GetValue(instance, null)));
            }
            return root;
        }
        /// <summary>
        /// 移除指定节点
        /// </summary>
        /// <param name="dadNode">所在父节点</param>
        /// <param name="nodeName">要删除的节点名称</param>
        public static void RemoveXelements(this XElement dadNode, string nodeName)
        {
            // Every direct child with this name is removed; if there is none, nothing changes.
            var elems = dadNode.Elements(nodeName);
            if(elems!=null)
                elems.Remove();
        }
        /// <summary>
        /// 假如存在结点则重新赋值,否则判断是否就新建个节点插入
        /// </summary>
        public static void TrySetValue(this XElement instance, string nodeName, object value, bool noExistThenAdd = false)
        {
            // Only the first matching child is updated.
            var node = instance.Element(nodeName);
            if (node == null)
            {
                if (noExistThenAdd)
                {
                    node = new XElement(nodeName, value);
                    instance.Add(node);
                }
                else
                    return;
            }
            // XElement.SetValue throws on null, so a null value is stored as empty content
            // instead.
            node.SetValue(value ?? string.Empty);
        }
    }
}
