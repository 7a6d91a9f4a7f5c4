/*
 * Saves one WebRequestUserToken to a fixed XML file and reads tokens back, matching public
 * properties to child elements by name through reflection. Write produces a root element, then an
 * Animals element, then one element per property that holds its ToString text. Read walks the file
 * forward, starts a token at each element named tableName, fills properties as their end tags
 * arrive, and adds the token at the tableName end tag, so Read("Animals") matches what Write
 * produces.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using TELDARA.NET.WebRequest;
using System.Reflection;
using System.IO;
using TELDARA.SYSTEM.Convert;

namespace TELDARA.XML.XmlStream
{
    public class UserTokenXml
    {
        private string name;
        private string value;

        public void Write(WebRequestUserToken token)
        {
            var fileName = @"C:\Users\Administrator\Desktop\PPPPP.xml";
            // Deleting the file first and opening with Create leaves only the new token in the
            // file.
            if (File.Exists(fileName)) File.Delete(fileName);

            using (Stream stream = new FileStream(fileName, FileMode.Create))
            {
                XmlWriterSettings settings = new XmlWriterSettings();

                settings.Indent = true;

                settings.NewLineChars = Environment.NewLine;

                settings.Encoding = new UTF8Encoding(false);

                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartDocument();

                    writer.WriteStartElement("root");

                    writer.WriteStartElement("Animals");

                    PropertyInfo[] pros = token.GetType().GetProperties();

                    foreach (PropertyInfo p in pros)
                    {
                        writer.WriteStartElement(p.Name);

                        object value = p.GetValue(token, null);

                        // Null property values are written as empty text, not skipped, so every
                        // property gets an element.
                        if (value == null) value = string.Empty;

                        writer.WriteString(value.ToString());

                        writer.WriteEndElement();   
                    }

                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    writer.WriteEndDocument();
                }
            }
        }

        public IList<WebRequestUserToken> Read(string tableName)
        {
            // Opening and disposing at once creates logfile-entries.txt in the working directory
            // if it is missing and leaves its content unchanged.
            System.IO.StreamWriter log =
                System.IO.File.AppendText("logfile-entries.txt");

            log.Dispose();

            NameTable nt = new NameTable();

            string empty = nt.Add("Ip");

            IList<WebRequestUserToken> list = new List<WebRequestUserToken>();

            bool isFound = false;

            var fileName = @"C:\Users\Administrator\Desktop\PPPPP.xml";

            // A missing file yields an empty list, not an error.
            if (!System.IO.File.Exists(fileName)) return list;

            using (System.IO.Stream stream = new FileStream(fileName, FileMode.Open))
            {
                XmlReaderSettings settings = new XmlReaderSettings();

                settings.IgnoreComments = true;

                settings.IgnoreProcessingInstructions = true;

                settings.IgnoreWhitespace = true;

                WebRequestUserToken token = null;

                XmlTextReader reader = new XmlTextReader(stream, nt);

                using (reader)
                {
                    // Write indents its output, so whitespace nodes are dropped here to keep the
                    // indentation out of the captured text.
                    reader.WhitespaceHandling = WhitespaceHandling.None;

                    // A null resolver stops the reader from fetching external DTDs or entities.
                    reader.XmlResolver = null;

                    // MoveToContent lands on the root element, so the loop's first Read moves past
                    // it and the root never reaches the Element case.
                    XmlNodeType nodeType = reader.MoveToContent();

                    while (reader.Read())
                    {
                        nodeType = reader.NodeType;

                        switch (nodeType)
                        {
                            case XmlNodeType.Attribute:
                                {
                                    isFound = reader.MoveToElement();
                                    break;
                                }
                            case XmlNodeType.Element:
                                {
                                    // name and value are instance fields that carry state between
                                    // iterations, so one instance should not run Read on two
                                    // threads at once.
                                    name = reader.Name;

                                    if (reader.Name.Equals(tableName))
                                    {
                                        token = new WebRequestUserToken();
                                    }
                                    break;
                                }
                            // A self-closing element such as <X/> raises no EndElement, so its
                            // property keeps its default.
                            case XmlNodeType.EndElement:
                                {
                                    if (reader.Name.Equals(tableName))
                                    {
                                        if (token != null) list.Add(token);

                                        break;
                                    }

                                    PropertyInfo[] pro = token == null ? new PropertyInfo[0] : token.GetType().GetProperties();

                                    foreach (var p in pro)
                                    {
                                        // The end tag pairs the last opened element name with the
                                        // last text seen; for <X>5</X>, a property named X
                                        // receives "5" converted to its type through
                                        // ConvertInstance.
                                        if (p.Name.Equals(this.name))
                                        {
                                            var v = ConvertInstance.ChangeType(value, p.PropertyType);

                                            p.SetValue(token, v, null);

                                            break;
                                        }
                                    }

                                    name = string.Empty;
                                    // Clearing here keeps one element's text from leaking into a
                                    // later element that has no text of its own.
                                    value = string.Empty;

                                    break;
                                }
                            case XmlNodeType.Text:
                                {
                                    this.value = reader.Value;
                                    break;
                                }
                        }
                    }
                }

                return list;
            }
        }

    }
}
