/*
 * Builds a new XML document holding only a declaration, and selects node lists from documents
 * whose top element is root, choosing the path by level: 0 gives root's children, 1 a tag path, 2
 * one Modbus RTU slave's command nodes by zero-based index; other levels throw.
 */
using System;
using System.Xml;

namespace MG_S2DAL
{
    public class XmlManager
    {
        public XmlDocument CreateXmlFile()
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // The declaration is appended first so that any root element added later follows
                // it, as XML requires.
                XmlNode root = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
                xmlDoc.AppendChild(root);
            }
            catch (System.ArgumentException e)
            {
                throw e;
            }
            catch (System.InvalidOperationException e)
            {
                throw e;
            }
            return xmlDoc;
        }

        /// <summary>
        /// 获取指定子节点XML文档节点列表。
        /// </summary>
        public XmlNodeList GetXMLChildNodes(XmlDocument xdoc, string xmlTag, string xmlTagChild, int level, int index)
        {
            string xPathExpression = "";
            if (level == 0)
            {
                //寻找节点 root
                xPathExpression = "/root";
                // Assumes a root element exists, since SelectSingleNode returns null otherwise and
                // reading ChildNodes would then fail.
                return xdoc.SelectSingleNode(xPathExpression).ChildNodes;
            }
            else if (level == 1)
            {
                //寻找节点 root -> xmlTag -> xmlTagChild
                xPathExpression = "/root/" + xmlTag + "/" + xmlTagChild;
            }
            else if (level == 2)
            {
                // Callers must handle null here; xmlTag is not used at this level.
                if (xmlTagChild == "DT_T645_Table")
                    return null;
                //寻找节点 root -> Modbus_RTU -> Modbus_RTU_Slave[index+1] -> “Modbus_RTU_CMD”
                //子节点数从 0 开始 ，Xml路径从 Item[1]开始
                xPathExpression = "/root/Modbus_RTU/Modbus_RTU_Slave[" + (index + 1) + "]/" + "Modbus_RTU_CMD";
            }
            else
            {
                throw new System.IndexOutOfRangeException();
            }
            // Level 1 returns every match, as the tag names go into the XPath unescaped.
            return xdoc.SelectNodes(xPathExpression);
        }

    }
}
