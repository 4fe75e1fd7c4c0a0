using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using System.IO;
using Microsoft.Web.Services3;

namespace SoapPanda
{
    /// <summary>
    /// Implements the Serializable Dictionary class with an XML Web service
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region IXmlSerializable Members
        /// <summary>
        ///  Gets the xml schema
        ///  return XmlSchema
        /// </summary>
        public XmlSchema GetSchema()
        {
            // IXmlSerializable expects null here; the XML layout is fixed by ReadXml and WriteXml
            // instead.
            return null;
        }

        /// <summary>
        /// Reads an Xml object
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            // Get whether current element empty.
            bool wasEmpty = reader.IsEmptyElement;
            //Move to next elements
            reader.Read();
            // If the current element is empty, there is no need to continue
            if (wasEmpty)
            {
                // An empty dictionary element has no end tag; the Read above already moved past
                // it, so nothing is left to consume.
                return;
            }

            // create XmlSerializer for the key
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));

            // Read all items
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // Get item element
                reader.ReadStartElement("item");
                // Reads topmost element, because of his previous read there no need to be a next read
                reader.ReadStartElement("key");
                // Read item key
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                // Read element value
                reader.ReadStartElement("value");

                TValue value;

                // The fallback below takes reader.Name as the type name, so it relies on a failed
                // Deserialize leaving the reader on the value's element.
                try
                {
                    // Try to read the value assuming that we know the type of the object
                    // i.e.strongly typed assembly
                    // Create serializer for the value
                    XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
                    // Deserialize value
                    value = (TValue)valueSerializer.Deserialize(reader);
                    // A key given twice keeps its last value.
                    this[key] = value;
                }
                catch (Exception)
                {
                    try
                    {
                        // Find the right type for this node in all the referenced assemblies
                        System.Type type = FindType(reader.Name);
                        // The found type must be assignable to TValue, or the cast throws and the
                        // entry is skipped.
                        if (type != null)
                        {
                            XmlSerializer valueSerializer = new XmlSerializer(type);
                            value = (TValue)valueSerializer.Deserialize(reader);
                            this[key] = value;
                        }
                        else
                        {
                            // A value whose type cannot be found is read past and not added, so
                            // its key is dropped.
                            if (reader.IsStartElement())
                            {
                                reader.ReadStartElement(reader.Name);
                                reader.ReadInnerXml();
                                reader.ReadEndElement();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // The value could not be read and is skipped
                    }
                }

                // Read end element
                reader.ReadEndElement();
                // Closes </item>; the call above closed </value>.
                reader.ReadEndElement();
                // Skips whitespace so the loop test sees the next <item> or the closing tag.
                reader.MoveToContent();
            }
            // Consumes the end tag of the dictionary element itself.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes Xml object
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // Create Serializer for key
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));

            // Create Serializer for value
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Each entry becomes <item><key>…</key><value>…</value></item>, the layout ReadXml
            // expects; the enclosing element is written by the caller.
            foreach (TKey key in Keys)
            {
                writer.WriteStartElement("item");

                // Write key in <key></key> node
                writer.WriteStartElement("key");
                // Each key is written as TKey's own root element, e.g. <string>, inside <key>.
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                // Write Value in <value></value> node
                writer.WriteStartElement("value");
                TValue value = this[key];
                {
                    // Try to write value assuming that we know the type of object
                    // i.e. this object is strongly typed with known set of objects
                    try
                    {
                        // Serialize value
                        valueSerializer.Serialize(writer, value);
                    }
                    catch (Exception)
                    {
                        // Retries with the runtime type, so the value is written under its own
                        // root name, e.g. ArrayOfString for List<string>, which ReadXml's fallback
                        // looks up by name. This serializer stays in use for the remaining
                        // entries.
                        valueSerializer = new XmlSerializer(value.GetType());
                        //try again
                        try
                        {
                            // If this also throws, the error is swallowed and writing goes on with
                            // the next entry.
                            valueSerializer.Serialize(writer, value);
                        }
                        catch
                        {
                        }
                    }
                }
                // Close the node <value></value>
                writer.WriteEndElement();

                // Close <item></item>
                writer.WriteEndElement();
            }
        }

        #endregion

        /// <summary>
        /// Returning known types given a string (a type name)
        /// </summary>
        /// <param name="st"></param>
        /// <returns></returns>
        private Type GetKnownTypes(string st)
        {
            // Names are matched case-sensitively, hence both String and string; listed names never
            // reach assembly lookup, and unlisted ones return null.
            switch (st)
            { // Map type string to known types
                // ArrayOfX is XmlSerializer's root name for a list or array of X.
                case "ArrayOfInt":
                    return typeof(List<int>);
                case "ArrayOfString":
                    return typeof(List<string>);
                case "ArrayOfAnyType":
                    return typeof(List<object>);
                case "String":
                    return typeof(string);
                case "string":
                    return typeof(string);
                case "Boolean":
                    return typeof(bool);
                case "bool":
                    return typeof(bool);
                case "int":
                    return typeof(int);
                case "Int16":
                    return typeof(Int16);
                case "Int32":
                    return typeof(Int32);
                case "Int64":
                    return typeof(Int64);
                case "double":
                    return typeof(double);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Find a Type by its name in the particular assembly
        /// </summary>
        /// <param name="ass"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private Type FindTypeInAssembly(Assembly ass, string name)
        {
            // The XML names the type to create, so only a generated proxy's types are taken.
            if (ass == null || !IsProxyAssembly(ass))
            {
                return null;
            }

            // Try to find type in the assembly
            foreach (Module mod in ass.GetModules(false))
            {
                // FilterTypeName treats a trailing * as a wildcard, so the exact check below keeps
                // only full matches. Type.Name has no namespace, so the first type with that
                // simple name wins.
                Type[] types = mod.FindTypes(Module.FilterTypeName,
                    string.Format("{0}", name));

                foreach (Type tp in types)
                {
                    if (tp.Name.CompareTo(name) == 0)
                    {
                        return tp;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Whether the assembly is a proxy generated from a WSDL: its client class derives from
        /// WebServicesClientProtocol.
        /// </summary>
        private static bool IsProxyAssembly(Assembly ass)
        {
            // Assembly.GetTypes throws ReflectionTypeLoadException when a type in the assembly
            // cannot be loaded.
            return Array.Exists(ass.GetTypes(), t => t.IsSubclassOf(typeof(WebServicesClientProtocol)));
        }

        /// <summary>
        /// Find Type by its name. Use dependency look up as well as a last resort
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Type FindType(string name)
        {
            // Lookup order: fixed names, the active assembly, loaded proxy assemblies, then each
            // proxy's references loaded from its folder; the first match wins.
            Type tp;
            //see if it's one of the known ones
            tp = GetKnownTypes(name);
            if (tp != null)
            {
                return tp;
            }

            //look at the active assembly first
            tp = FindTypeInAssembly(MainForm.GetActiveAssembly(), name);
            if (tp != null)
            {
                return tp;
            }

            // Try to find type in all the assemblies currently accessable for the default application domain
            Assembly[] assemblies = System.AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly ass in assemblies)
            {
                try
                {
                    // Only a proxy, and its dependencies beside it on disk, are looked in.
                    if (!IsProxyAssembly(ass))
                    {
                        continue;
                    }

                    tp = FindTypeInAssembly(ass, name);
                    if (tp != null)
                    {
                        return tp;
                    }

                    //the dependencies are important two since some assembies are stored in the bin and some aren't (Microsoft.Web.Service3 for example)
                    AssemblyName[] dependAssemblyNames = ass.GetReferencedAssemblies();
                    //get the current path
                    FileInfo fi = new FileInfo(ass.Location);
                    //foreach dependent assembly
                    foreach (AssemblyName depAssemblyName in dependAssemblyNames)
                    {
                        try
                        {
                            Assembly depAssembly;
                            //try the bin directory
                            try
                            {
                                // Assembly.LoadFrom loads the file into the current domain, where
                                // it stays even if no type matches; a dependency must itself pass
                                // IsProxyAssembly to be searched.
                                depAssembly = Assembly.LoadFrom(fi.DirectoryName + "\\" + depAssemblyName.Name + ".DLL");
                                tp = FindTypeInAssembly(depAssembly, name);
                                if (tp != null)
                                {
                                    return tp;
                                }
                            }
                            catch (FileNotFoundException)
                            {
                                // Tried only when the .DLL file is missing; any other load error
                                // skips this dependency.
                                depAssembly = Assembly.LoadFrom(fi.DirectoryName + "\\" + depAssemblyName.Name + ".EXE");
                                tp = FindTypeInAssembly(depAssembly, name);
                                if (tp != null)
                                {
                                    return tp;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception as a result of requesting name from particular assembly
                            // will be skipped
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception as a result of requesting name from particular assembly
                    // will be skipped
                }
            }

            return null;
        }
    }
}
