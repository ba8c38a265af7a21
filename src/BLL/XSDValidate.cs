/*
 * Loads an XML document from a path or URL, validates it against one XSD schema and collects the
 * error messages into a list. Both properties must be set before the validation method is called.
 * It returns null when the XML cannot be loaded, and an empty list when no errors are found.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using ZBTools.BLL;

namespace ZBTools.BLL
{
    public class XSDValidate
    {
        private string m_xmlURL=null;
        private string m_xsdPath = null;
        private XmlDocument doc = null;

        public string xmlURL
        {
            set
            {
                m_xmlURL = value;
            }
            get
            {
                return m_xmlURL;
            }
        }
        public string xsdURL
        {
            set
            {
                m_xsdPath = value;
            }
            get
            {
                return m_xsdPath;
            }
        }
        public ArrayList ECSValueValidation()
        {
            ArrayList al = new ArrayList();
            try
            {
                doc = new XmlDocument();
                // A null resolver stops the loader from fetching external DTDs or entities that
                // the document references.
                doc.XmlResolver = null;
                doc.Load(m_xmlURL);
            }
            catch (Exception)
            {
                // Any load failure, such as a missing file or malformed XML, returns null instead
                // of a list.
                return null;
            }

            XmlSchemaSet xmlShcSet = new XmlSchemaSet();
            // Failures while reading the schema are not caught here and propagate to the caller.
            using (XmlReader xsdReader = XmlReader.Create(m_xsdPath))
                xmlShcSet.Add("", xsdReader);
            System.Xml.Schema.ValidationEventHandler eventHandler = new
          System.Xml.Schema.ValidationEventHandler(delegate(object sender, System.Xml.Schema.ValidationEventArgs e)
          {
          switch (e.Severity)
          {
             case System.Xml.Schema.XmlSeverityType.Error:
                            // Each error adds two entries, the exception message and then the
                            // event message, so the list holds pairs.
                            al.Add(e.Exception.Message);
                            al.Add(e.Message);
                            break;
                       // Warnings are discarded and never reach the list.
                       case
                  System.Xml.Schema.XmlSeverityType.Warning:
                            break;
                   }
          });

            doc.Schemas = xmlShcSet;
            // Because a handler is passed, validation errors go to the handler instead of being
            // thrown.
            doc.Validate(eventHandler);
            
            return al;
        }
    }
}
