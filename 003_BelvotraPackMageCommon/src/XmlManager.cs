/*
 * Finds XML elements by walking a path of element names down from a starting set and testing each
 * element at the end of the path with a predicate. Both public finders share one recursive walker:
 * one collects every match, and the other keeps only the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Belvotra.PackMage.Common
{
    public class XmlManager
    {
        public static XElement SingleoutXElement(IEnumerable<XElement> elements, Func<XElement, bool> func, params string[] elementStruct)
        {
            List<XElement> list_element = new List<XElement>();
            // The walk starts at depth 0, so the given elements stand for elementStruct[0], and
            // their names are never checked against it. Stopping early only ends the current
            // branch, so the list may hold several matches.
            FillXElementsList(list_element, elements, func, elementStruct,0,true);
            if (list_element.Count >= 1) return list_element[0];
            return null;
        }

        public static List<XElement> GetXElements(IEnumerable<XElement> elements, Func<XElement, bool> func, params string[] elementStruct)
        {
            List<XElement> list_element = new List<XElement>();
            FillXElementsList(list_element, elements, func, elementStruct,0,false);
            return list_element;
        }

        private static void FillXElementsList(List<XElement> list,IEnumerable<XElement> elements,Func<XElement,bool> func,string[] elementStruct,int nowIdx,bool isSingleout)
        {
            IEnumerable<XElement> now_collection = elements.Select(el => el);
            foreach (XElement e in now_collection)
            {
                // With the path {"Register","Client"}, depth 0 descends into the Client children
                // of each element, and depth 1 is the last index, so each Client is tested. An
                // empty path adds nothing.
                if (nowIdx == elementStruct.Length - 1)
                {
                    if(func(e))
                    {
                        list.Add(e);
                        if (isSingleout) return;
                    }
                }
                else if(nowIdx < elementStruct.Length - 1)
                {
                    FillXElementsList(list, e.Elements(elementStruct[nowIdx + 1]),func,elementStruct,nowIdx + 1,isSingleout);
                }
            }
        }


        //test
        public void test()
        {
            string path = @"E:\sample.mxl";
            Func<XElement, bool> func = (XElement element) => element.Element("SerialNo").Value == "20090306002";
            XDocument doc = XDocument.Load(path);
            string[] elementStruct = new string[] { "Register", "Client" };
            // The document's Register roots are passed in as depth 0, matching elementStruct[0].
            XElement el = XmlManager.SingleoutXElement(doc.Elements(elementStruct[0]),func,elementStruct);
            
            el.SetElementValue("Tel", "1111111");
            doc.Save(@"e:\sample_out.xml");
        }
    }
}
