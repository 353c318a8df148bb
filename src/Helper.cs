/*
 * Extension methods that turn an object into XML text with XmlSerializer and back again.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public static class Helper
{
    public static string Serialize<T>(this T toSerialize)
    {
        // The serializer is built for the static type T, not for the object's runtime type.
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
        StringWriter textWriter = new StringWriter();

        xmlSerializer.Serialize(textWriter, toSerialize);
        return textWriter.ToString();
    }

    public static T Deserialize<T>(this string toDeserialize)
    {
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
        StringReader textReader = new StringReader(toDeserialize);

        XmlReaderSettings settings = new XmlReaderSettings();
        // Input containing a DTD is rejected with an exception, and no external resources are
        // resolved.
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.XmlResolver = null;
        using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
        {
            return (T)xmlSerializer.Deserialize(xmlReader);
        }
    }

}
