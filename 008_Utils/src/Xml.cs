/*
 * Reads lookup lists from XML files shaped as an items root holding item elements with id and
 * value attributes, and gets or sets one attribute on a node path. Every call loads the whole file
 * afresh, so nothing is cached between calls, and setAttribute rewrites the file it read. User
 * text placed into XPath predicates goes through toXPathLiteral, so any quotes in it stay part of
 * the literal. Failures are rethrown as a plain Exception carrying the original message.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace Utils
{
    /// <summary>
    /// Xml的操作类
    /// 1.获取分页的列表,Item(value＝id＋" "＋value);
    /// 2.获取全部的列表,Item(value＝id＋" "＋value);
    /// 3.根据ID自动值
    /// 4.根据值得到ID
    /// 5.根据根结点/所在节点名获取该节点的属性值
    /// 6.根据根结点/所在节点名设置该节点的属性值
    /// </summary>
    public class Xml
    {
        /// <summary>
        /// 获取指定的页显示列表,并且带有过滤条件，只要有依稀个条件匹配则符合
        /// </summary>
        /// <param name="xmlFileName">Xml字典类文件名</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="filter">过滤条件</param>
        /// <returns>Item(value＝id＋" "＋value);</returns>
        public static System.Collections.Generic.List<string> getList(string xmlFileName, int pageIndex, int pageSize, string filter)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            XmlDocument doc = new XmlDocument();
            XmlNodeList nodes = null;
            try
            {
                doc.Load(xmlFileName);
                // A null or blank filter selects every item. Otherwise an item matches when the
                // filter appears anywhere in its id or its value, so filter "01" matches id "1001"
                // as well as value "A01".
                if (filter == null || filter.Trim() == "")
                    nodes = doc.SelectNodes("/items/item");
                else
                    nodes = doc.SelectNodes("/items/item[contains(@id," + toXPathLiteral(filter) + ") or contains(@value," + toXPathLiteral(filter) + ")]");
                int iCount = 0;
                // pageIndex is 1-based. pageIndex 3 with pageSize 10 gives start 20, so matches 20
                // to 29 are returned. An index past the end yields an empty list.
                int start = pageSize * (pageIndex - 1);
                foreach (XmlNode node in nodes)
                {
                    // Matches before the page are only counted, never read.
                    if (iCount < start)
                    {
                        iCount++;
                        continue;
                    }
                    // Stops once pageSize entries have been added, without walking the remaining
                    // matches.
                    if ((iCount - start) >= pageSize)
                        break;
                    // Each entry is id, one space, then value, which is the shape
                    // Text.getBeforeSpace and getBehindSpace split apart. An item lacking either
                    // attribute throws a NullReferenceException, which is then rethrown.
                    list.Add(node.Attributes["id"].Value + " " + node.Attributes["value"].Value);
                    iCount++;
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                nodes = null;
                doc = null;
            }
        }

        /// <summary>
        /// 从文件获取全部的列表，并且带有过滤条件，只要有依稀个条件匹配则符合
        /// </summary>
        /// <param name="xmlFileName">配置文件XML</param>
        /// <param name="filter">过滤条件</param>
        /// <returns>Item(value＝id＋" "＋value);</returns>
        public static System.Collections.Generic.List<string> getList(string xmlFileName, string filter)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            XmlDocument doc = new XmlDocument();
            XmlNodeList nodes = null;
            try
            {
                doc.Load(xmlFileName);
                if (filter == null || filter.Trim() == "")
                    nodes = doc.SelectNodes("/items/item");
                else
                    nodes = doc.SelectNodes("/items/item[contains(@id," + toXPathLiteral(filter) + ") or contains(@value," + toXPathLiteral(filter) + ")]");
                // Uses the same filter as the paged overload but returns every match in document
                // order.
                foreach (XmlNode node in nodes)
                {
                    list.Add(node.Attributes["id"].Value + " " + node.Attributes["value"].Value);
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                nodes = null;
                doc = null;
            }
        }
        /// <summary>
        /// 获取指定的文件获取ID得到对应的Value
        /// </summary>
        /// <param name="xmlFileName">配置文件XML</param>
        /// <param name="id">指定的ID</param>
        /// <returns>转换成功的值</returns>
        public static string getValueById(string xmlFileName, string id)
        {
            string value = "";
            XmlNode node = null;
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                doc.Load(xmlFileName);
                // Exact match on id. The first matching item wins, and an unknown id returns an
                // empty string.
                node = doc.SelectSingleNode("/items/item[@id=" + toXPathLiteral(id) + "]");
                if (node != null)
                    value = node.Attributes["value"].Value;
                return value;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                node = null;
                doc = null;
            }
        }
        /// <summary>
        /// 获取指定的文件获取Value得到对应的id
        /// </summary>
        /// <param name="xmlFileName">配置文件XML</param>
        /// <param name="value">指定的Value</param>
        /// <returns>转换成功的值</returns>
        public static string getIdByValue(string xmlFileName, string value)
        {
            string id = "";
            XmlNode node = null;
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                doc.Load(xmlFileName);
                // Reverse lookup by exact value. With duplicate values, the first item in document
                // order supplies the id, and an unknown value returns an empty string.
                node = doc.SelectSingleNode("/items/item[@value=" + toXPathLiteral(value) + "]");
                if (node != null)
                    id = node.Attributes["id"].Value;
                return id;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                node = null;
                doc = null;
            }
        }

        /// <summary>
        /// 根据XML的根结点/所在节点名获取该节点的属性值
        /// </summary>
        /// <param name="xmlFileName">Xml文件路径</param>
        /// <param name="rootNode">根接点名</param>
        /// <param name="inNode">所在节点名</param>
        /// <param name="attribute">属性名</param>
        /// <returns>根据所给参数返回相应的值.</returns>
        public static string getAttribute(string xmlFileName, string rootNode, string inNode, string attribute)
        {
            string value = "";
            XmlNode node = null;
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                doc.Load(xmlFileName);
                // rootNode and inNode go into the XPath unquoted, so inNode may itself be a deeper
                // path such as "a/b", and only the first match is read. A missing node gives an
                // empty string, but a missing attribute on a found node throws.
                node = doc.SelectSingleNode("/" + rootNode + "/" + inNode);
                if (node != null)
                    value = node.Attributes[attribute].Value;
                return value;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                node = null;
                doc = null;
            }
        }
        /// <summary>
        /// 根据XML的根结点/所在节点名设置该节点的属性值
        /// </summary>
        /// <param name="xmlFileName">Xml文件路径</param>
        /// <param name="rootNode">根接点名</param>
        /// <param name="inNode">所在节点名</param>
        /// <param name="attribute">属性名</param>
        /// <param name="newValue">新的属性值</param>
        public static void setAttribute(string xmlFileName, string rootNode, string inNode, string attribute, string newValue)
        {
            XmlNode node = null;
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                doc.Load(xmlFileName);
                node = doc.SelectSingleNode("/" + rootNode + "/" + inNode);
                // Only an attribute that already exists is changed; a missing attribute throws
                // rather than being created.
                if (node != null)
                    node.Attributes[attribute].Value = newValue;
                // The file is saved even when no node matched, rewriting it from the loaded
                // document.
                doc.Save(xmlFileName);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                node = null;
                doc = null;
            }
        }

        /// <summary>
        /// 把字符串转成XPath字符串常量
        /// </summary>
        /// <param name="value">原字符串</param>
        /// <returns>XPath字符串常量</returns>
        private static string toXPathLiteral(string value)
        {
            if (value == null)
                value = "";
            // Picks the simplest legal XPath literal. With no apostrophe it uses single quotes.
            // With an apostrophe but no double quote it uses double quotes, so it's becomes
            // "it's".
            if (value.IndexOf('\'') == -1)
                return "'" + value + "'";
            if (value.IndexOf('"') == -1)
                return "\"" + value + "\"";
            // With both quote kinds present, the text is split at each apostrophe and rebuilt with
            // concat, so a'b"c becomes concat('a',"'",'b"c').
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
    }
}
