/*
 * Reads and edits XML files shaped as an items root holding item elements with id and value
 * attributes, plus a getter and setter for an attribute under any two-step path. Every method
 * loads the file fresh from disk and runs one XPath query, so no document is kept between calls
 * and setAttribute writes straight back to the file. Load and Save exceptions are not caught. A
 * missing match gives an empty list or an empty string.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Utils
{
    public class Xml
    {
        //获取列表
        public static List<string> getList(string xmlFileName, int pageIndex, int pageSize,string filter)
        {
            List<string> retData = new List<string>();

            XmlDocument xmlDom = new XmlDocument();
            XmlNodeList itemNodes=null;

            try
            {
                // Clearing the resolver stops Load from fetching external DTDs or entities named
                // in the file.
                xmlDom.XmlResolver = null;
                xmlDom.Load(xmlFileName);
                // A null, empty or whitespace-only filter returns every item. Otherwise an item
                // matches when the filter occurs anywhere in its id or its value, as a
                // case-sensitive XPath substring test.
                if (filter == null || filter.Trim() == "")
                {
                    itemNodes = xmlDom.SelectNodes("/items/item");
                }
                else
                {
                    itemNodes = xmlDom.SelectNodes("/items/item[contains(@id,'" + filter + "') or contains(@value,'" + filter + "')]");
                }

                // pageIndex is 1-based. With pageSize 10 and pageIndex 3, startIndex is 20, so
                // matches 0 to 19 are skipped and 20 to 29 are returned, or fewer on the last
                // page.
                int indexItem = 0,startIndex=pageSize*(pageIndex-1);
                foreach (XmlNode itemNode in itemNodes)
                {
                    if (indexItem < startIndex) 
                    {
                        indexItem += 1; 
                    }
                    else 
                    {
                        // Stops the scan once pageSize entries have been added.
                        if (indexItem - startIndex >= pageSize) { break; }
                        // Each item needs both id and value attributes, or the indexer yields null
                        // and reading Value throws. Each entry is the id and the value joined by
                        // one space.
                        retData.Add(itemNode.Attributes["id"].Value + " " + itemNode.Attributes["value"].Value);
                        indexItem += 1;
                    }
                }
            }
            finally
            {
                itemNodes = null;
                xmlDom = null;
            }

            return retData;
        }
        //获取列表
        public static List<string> getList(string xmlFileName, string filter)
        {
            List<string> retData = new List<string>();

            XmlDocument xmlDom = new XmlDocument();
            XmlNodeList itemNodes = null;
            try
            {
                xmlDom.XmlResolver = null;
                xmlDom.Load(xmlFileName);
                if (filter == null || filter.Trim() == "")
                {
                    itemNodes = xmlDom.SelectNodes("/items/item");
                }
                else
                {
                    itemNodes = xmlDom.SelectNodes("/items/item[contains(@id,'" + filter + "') or contains(@value,'" + filter + "')]");
                }

                
                foreach (XmlNode itemNode in itemNodes)
                {
                    retData.Add(itemNode.Attributes["id"].Value + " " + itemNode.Attributes["value"].Value);
                }
            }
            finally
            {
                itemNodes = null;
                xmlDom = null;
            }

            return retData;
        }
        //通过Id获取Value
        public static string getValueById(string xmlFileName, string id)
        {
            string value = "";
            XmlNode node = null;
            XmlDocument xmlDom = null;
            try
            {
                xmlDom = new XmlDocument();
                xmlDom.XmlResolver = null;
                xmlDom.Load(xmlFileName);

                // This is an exact match. With duplicate ids, only the first in document order
                // counts.
                node = xmlDom.SelectSingleNode("/items/item[@id='" + id + "']");
                if (node != null)
                {
                    value = node.Attributes["value"].Value;
                }

            }
            finally
            {
                node = null;
                xmlDom = null;
            }
            return value;
        }
        //通过Value获取Id
        public static string getIdByValue(string xmlFileName, string value)
        {
            string id = "";
            XmlNode node = null;
            XmlDocument xmlDom = null;
            try
            {
                xmlDom = new XmlDocument();
                xmlDom.XmlResolver = null;
                xmlDom.Load(xmlFileName);

                // Works as the reverse of getValueById: the first item whose value equals the
                // argument exactly wins.
                node = xmlDom.SelectSingleNode("/items/item[@value='" + value + "']");
                if (node != null)
                {
                    id = node.Attributes["id"].Value;
                }

            }
            finally
            {
                node = null;
                xmlDom = null;
            }
            return id;
        }

        //获取属性
        public static string getAttribute(string xmlFileName, string rootNode, string inNode, string attribute)
        {
            string value = "";
            XmlNode node = null;
            XmlDocument xmlDom = null;
            try
            {
                xmlDom = new XmlDocument();
                xmlDom.XmlResolver = null;
                xmlDom.Load(xmlFileName);

                // rootNode must name the document element. inNode is appended as a raw XPath step,
                // and the first node it matches is used.
                node = xmlDom.SelectSingleNode("/" + rootNode + "/" + inNode);
                if (node != null)
                {
                    value = node.Attributes[attribute].Value;
                }

            }
            finally
            {
                node = null;
                xmlDom = null;
            }
            return value;
        }
        //设置属性值并保存XML
        public static void setAttribute(string xmlFileName, string rootNode, string inNode, string attribute, string newValue)
        {

            XmlNode node = null;
            XmlDocument xmlDom = null;
            try
            {
                xmlDom = new XmlDocument();
                xmlDom.XmlResolver = null;
                xmlDom.Load(xmlFileName);

                node = xmlDom.SelectSingleNode("/" + rootNode + "/" + inNode);
                if (node != null)
                {
                    // A missing attribute throws here, before Save, so the file is left unchanged.
                    node.Attributes[attribute].Value = newValue;
                }
                // Saves even when the path matched nothing, rewriting the file with its loaded
                // content.
                xmlDom.Save(xmlFileName);

            }
            finally
            {
                node = null;
                xmlDom = null;
            }
        }
    }

}
