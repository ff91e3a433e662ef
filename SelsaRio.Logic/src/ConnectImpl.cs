/*
 * Builds small XML transfer requests that link a source party to a target party, hands each one
 * with a phone IP string to an OMResquest instance, and returns that call's string result. Every
 * public method follows the same path. createRootXml makes a fresh document whose root is Transfer
 * with attribute="Connect". The method appends exactly two children, source first and target
 * second. XmlToStringUtil.ConvertXmlToString serializes the document, and om.responseOM sends it.
 * Apart from the om field the methods share no state, and they need no particular call order.
 */
using System;
using System.Web;
using System.Xml;

namespace SelsaRio.Logic
{
    class ConnectImpl
    {
        /// <summary>
        /// One OMResquest is created per ConnectImpl instance and reused by every transfer method,
        /// so all requests from one instance go through the same object.
        /// </summary>
        OMResquest om = new OMResquest();

        /// <summary>
        /// Static, and returns a new document on every call, so requests never share nodes. The
        /// declaration is appended before the root so that it is the document's first node. An
        /// XmlDocument allows only one root element, so the two parties become children of
        /// Transfer.
        /// </summary>
        public static XmlDocument createRootXml() {
            XmlDocument xmlDoc = new XmlDocument();

            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(xmldecl);

            XmlElement root = xmlDoc.CreateElement("Transfer");
            root.SetAttribute("attribute", "Connect");
            xmlDoc.AppendChild(root);
            return xmlDoc;
        }

        /// <summary>
        /// Example: extToExt("801", "802", ip) builds Transfer with children ext id=801 then ext
        /// id=802. Both children have the element name ext, so only their order tells source from
        /// target.
        /// </summary>
        public string extToExt(string extId, string toExtId,string strPhoneIP)
        {
            XmlDocument xmlDoc = createRootXml();
            XmlElement FromExt = xmlDoc.CreateElement("ext");
            FromExt.SetAttribute("id", extId);
            XmlElement ToExt = xmlDoc.CreateElement("ext");
            ToExt.SetAttribute("id", toExtId);

            // The lookup finds the root that createRootXml just added, so for these documents the
            // branch is always taken. The two AppendChild calls fix the source-before-target
            // order.
            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null) {
                root.AppendChild(FromExt);
                root.AppendChild(ToExt);
            }
            // Serialization happens only after both children are attached, so the string holds the
            // whole request.
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            // The request and strPhoneIP go to the shared om instance, and whatever responseOM
            // returns is passed back unchanged. Exceptions from it are not caught here.
            return om.responseOM(resquestXML, strPhoneIP);

        }

        /// <summary>
        /// The target is an outer element whose number goes in "to", not "id". For example,
        /// extToOuter("801", "9001", ip) gives ext id=801 then outer to=9001.
        /// </summary>
        public string extToOuter(string extId, string outerId, string strPhoneIP)
        {

            XmlDocument xmlDoc = createRootXml();
            XmlElement FromExt = xmlDoc.CreateElement("ext");
            FromExt.SetAttribute("id", extId);
            XmlElement ToOuter = xmlDoc.CreateElement("outer");
            ToOuter.SetAttribute("to", outerId);

            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null)
            {
                root.AppendChild(FromExt);
                root.AppendChild(ToOuter);
            }
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            return om.responseOM(resquestXML, strPhoneIP);
        }

        /// <summary>
        /// visitorId is an int turned into its decimal string, so 42 becomes id="42". The ext
        /// target id is used exactly as passed.
        /// </summary>
        public string visitorToExt(int visitorId, string extId, string strPhoneIP)
        {


            XmlDocument xmlDoc = createRootXml();
            XmlElement FromVisitor = xmlDoc.CreateElement("visitor");
            FromVisitor.SetAttribute("id", Convert.ToString(visitorId));
            XmlElement ToExt = xmlDoc.CreateElement("ext");
            ToExt.SetAttribute("id", extId);

            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null)
            {
                root.AppendChild(FromVisitor);
                root.AppendChild(ToExt);
            }
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            return om.responseOM(resquestXML, strPhoneIP);

        }

        public string visitorToOuter(int visitorId, string outerId, string strPhoneIP)
        {

            XmlDocument xmlDoc = createRootXml();
            XmlElement FromVisitor = xmlDoc.CreateElement("visitor");
            FromVisitor.SetAttribute("id", Convert.ToString(visitorId));

            XmlElement ToOuter = xmlDoc.CreateElement("outer");
            // Here the outer target carries its number in "to", as in extToOuter, outerToOuter and
            // menuToOuter.
            ToOuter.SetAttribute("to", outerId);

            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null)
            {
                root.AppendChild(FromVisitor);
                root.AppendChild(ToOuter);
            }
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            return om.responseOM(resquestXML, strPhoneIP);
        }

        /// <summary>
        /// Both ids are ints here, so visitorToMenu(42, 3, ip) gives visitor id=42 then menu id=3.
        /// The variable named ToOuter holds the menu element.
        /// </summary>
        public string visitorToMenu(int visitorId, int menuId, string strPhoneIP)
        {

            XmlDocument xmlDoc = createRootXml();
            XmlElement FromVisitor = xmlDoc.CreateElement("visitor");
            FromVisitor.SetAttribute("id", Convert.ToString(visitorId));
            XmlElement ToOuter = xmlDoc.CreateElement("menu");
            ToOuter.SetAttribute("id", Convert.ToString(menuId));

            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null)
            {
                root.AppendChild(FromVisitor);
                root.AppendChild(ToOuter);
            }
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            return om.responseOM(resquestXML, strPhoneIP);
        }

        /// <summary>
        /// The outer element is the source here, so its int value goes in "id", not in the "to"
        /// used for an outer target. FromVisitor holds that outer element.
        /// </summary>
        public string outerToExt(int outerId, string extId, string strPhoneIP)
        {
            XmlDocument xmlDoc = createRootXml();
            XmlElement FromVisitor = xmlDoc.CreateElement("outer");
            FromVisitor.SetAttribute("id", Convert.ToString(outerId));
            XmlElement ToExt = xmlDoc.CreateElement("ext");
            ToExt.SetAttribute("id", extId);

            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null)
            {
                root.AppendChild(FromVisitor);
                root.AppendChild(ToExt);
            }
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            return om.responseOM(resquestXML, strPhoneIP);
        }

        /// <summary>
        /// Two outer elements are sent. The source carries the int outerId as "id", and the target
        /// carries the string outer as "to". For example, outerToOuter(7, "9001", ip) yields outer
        /// id=7 then outer to=9001.
        /// </summary>
        public string outerToOuter(int outerId, string outer,string strPhoneIP)
        {
            XmlDocument xmlDoc = createRootXml();
            XmlElement FromOuter = xmlDoc.CreateElement("outer");
            FromOuter.SetAttribute("id", Convert.ToString(outerId));
            XmlElement ToOuter = xmlDoc.CreateElement("outer");
            ToOuter.SetAttribute("to", outer);

            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null)
            {
                root.AppendChild(FromOuter);
                root.AppendChild(ToOuter);
            }
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            return om.responseOM(resquestXML, strPhoneIP);
        }

        /// <summary>
        /// Same shape as visitorToMenu but with an outer source: outerToMenu(7, 3, ip) gives outer
        /// id=7 then menu id=3.
        /// </summary>
        public string outerToMenu(int outerId, int menuId, string strPhoneIP)
        {

            XmlDocument xmlDoc = createRootXml();
            XmlElement FromVisitor = xmlDoc.CreateElement("outer");
            FromVisitor.SetAttribute("id", Convert.ToString(outerId));
            XmlElement ToOuter = xmlDoc.CreateElement("menu");
            ToOuter.SetAttribute("id", Convert.ToString(menuId));

            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null)
            {
                root.AppendChild(FromVisitor);
                root.AppendChild(ToOuter);
            }
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            return om.responseOM(resquestXML, strPhoneIP);
        }

        /// <summary>
        /// extId is already a string, so Convert.ToString returns the same value, and the ext
        /// target matches the one built in extToExt.
        /// </summary>
        public string menuToExt(int menuId, string extId, string strPhoneIP)
        {
            XmlDocument xmlDoc = createRootXml();
            XmlElement FromMenu = xmlDoc.CreateElement("menu");
            FromMenu.SetAttribute("id", Convert.ToString(menuId));
            XmlElement ToExt = xmlDoc.CreateElement("ext");
            ToExt.SetAttribute("id", Convert.ToString(extId));

            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null)
            {
                root.AppendChild(FromMenu);
                root.AppendChild(ToExt);
            }
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            return om.responseOM(resquestXML, strPhoneIP);
        }

        /// <summary>
        /// Menu source with an outer target: menuToOuter(3, "9001", ip) gives menu id=3 then outer
        /// to=9001.
        /// </summary>
        public string menuToOuter(int menuId, string outerId, string strPhoneIP)
        {
            XmlDocument xmlDoc = createRootXml();
            XmlElement FromMenu = xmlDoc.CreateElement("menu");
            FromMenu.SetAttribute("id", Convert.ToString(menuId));
            XmlElement ToOuter = xmlDoc.CreateElement("outer");
            ToOuter.SetAttribute("to", outerId);

            XmlNode root = xmlDoc.SelectSingleNode("Transfer");
            if (root != null)
            {
                root.AppendChild(FromMenu);
                root.AppendChild(ToOuter);
            }
            String resquestXML = XmlToStringUtil.ConvertXmlToString(xmlDoc);

            return om.responseOM(resquestXML, strPhoneIP);
        }
    }
}
