/*
 * Static helpers that read typed values from XML attributes or from child elements of a node. The
 * Attribute methods look up an attribute by name, while the others look up the first child element
 * by name and use its InnerText. Each returns a default when the attribute or child is missing,
 * except the Err variants, which throw ApplicationException with the given message. Found text is
 * parsed with Convert, so malformed text throws instead of falling back to the default.
 */
using System;
using System.Xml;

namespace LorbeRio.Common.Lib.Misc
{
   public class XmlSupport
   {
      public static bool AttributeBoolValue(XmlNode node, string name, bool defaultValue)
      {
         XmlAttribute attrib = node.Attributes[name];
         if (attrib == null)
         {
            return defaultValue;
         }
         string s = attrib.Value;
         // Convert.ToBoolean accepts "true" or "false" in any case, with surrounding whitespace
         // allowed; text such as "1" or "yes" throws FormatException.
         return Convert.ToBoolean(s);
      }
      public static int AttributeInt32Value(XmlNode node, string name, int nbase, int defaultValue)
      {
         XmlAttribute attrib = node.Attributes[name];
         if (attrib == null)
         {
            return defaultValue;
         }
         string s = attrib.Value;
         // nbase must be 2, 8, 10 or 16, otherwise ArgumentException is thrown. For example, "1F"
         // with 16 gives 31 and "010" with 8 gives 8.
         return Convert.ToInt32(s, nbase);
      }
      public static string AttributeStringValue(XmlNode node, string name, string defaultValue)
      {
         XmlAttribute attrib = node.Attributes[name];
         if (attrib == null)
         {
            return defaultValue;
         }
         string s = attrib.Value;
         // Only a missing attribute yields defaultValue; a present attribute's value is returned
         // as it is.
         return s;
      }
      public static string AttributeStringValueErr(XmlNode node, string name, string error)
      {
         XmlAttribute attrib = node.Attributes[name];
         if (attrib == null)
         {
            throw new ApplicationException(error);
         }
         return attrib.Value;
      }
      /// <summary>
      /// Requires the child and all three of its attributes, checked in the order scheme, meaning,
      /// value. The first missing one throws ApplicationException naming the child, so on failure
      /// the out values must not be used.
      /// </summary>
      public static void GetCodeValue(XmlNode node, string childName, out string val, out string scheme, out string meaning)
      {
         XmlNode child = node[childName];
         if (child == null)
         {
            throw new ApplicationException("Error finding XML child node \"" + childName + "\"");
         }
         XmlNode attrib = child.Attributes["scheme"];
         if (attrib == null)
         {
            throw new ApplicationException("Error finding XML attribute scheme in \"" + childName + "\"");
         }
         scheme = attrib.Value;
         attrib = child.Attributes["meaning"];
         if (attrib == null)
         {
            throw new ApplicationException("Error finding XML attribute meaning in \"" + childName + "\"");
         }
         meaning = attrib.Value;
         attrib = child.Attributes["value"];
         if (attrib == null)
         {
            throw new ApplicationException("Error finding XML attribute value in \"" + childName + "\"");
         }
         val = attrib.Value;
      }
      public static bool BoolValue(XmlNode node, string name, bool defaultValue)
      {
         // node[name] finds the first direct child element with that name; deeper descendants are
         // not searched.
         XmlNode child = node[name];
         if (child == null)
         {
            return defaultValue;
         }
         // InnerText joins all text inside the child, so any markup nested in it is dropped from
         // the string that is parsed.
         string s = child.InnerText;
         return Convert.ToBoolean(s);
      }
      public static int Int32Value(XmlNode node, string name, int nbase, int defaultValue)
      {
         XmlNode child = node[name];
         if (child == null)
         {
            return defaultValue;
         }
         string s = child.InnerText;
         // Uses the same base rule as AttributeInt32Value: nbase must be 2, 8, 10 or 16.
         return Convert.ToInt32(s, nbase);
      }
      public static string StringValue(XmlNode node, string name, string defaultValue)
      {
         XmlNode child = node[name];
         if (child == null)
         {
            return defaultValue;
         }
         string s = child.InnerText;
         return s;
      }
      public static string StringValueErr(XmlNode node, string name, string error)
      {
         XmlNode child = node[name];
         if (child == null)
         {
            throw new ApplicationException(error);
         }
         // Only a missing child throws; a child with no text returns an empty string.
         return child.InnerText;
      }
   }
}
