using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.Serialization
{
	/// <summary>
	/// serialization of XML strings
	/// </summary>
	public static class Serializer
	{
		/// <summary>
		/// deserialization
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="input">xml string to deserialize</param>
		/// <param name="schema">xsd string to validate input</param>
		/// <returns>returns the object described by the T type</returns>
        public static T Deserialize<T>(string input, string schema=null) where T : class
		{
			XmlSerializer ser = new XmlSerializer(typeof(T));

			T returnObject = null;
			using (StringReader sr = new StringReader(input))
			{
			    // Validation runs on the raw string before deserializing, so input that fails the
			    // schema throws and no object is built.
			    ValidateXml(input, schema);

			    // DTDs are ignored and no resolver is set, so no external entities are loaded.
			    returnObject = (T)ser.Deserialize(XmlReader.Create(sr, CreateSafeReaderSettings()));

			}
			return returnObject;
		}

		/// <summary>
		/// serialization
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="objectToSerialize">T object</param>
		/// <param name="schema">xsd string to validate input</param>
		/// <returns>returns the xml string of the T type</returns>
        public static string Serialize<T>(T objectToSerialize, string schema=null)
		{
			// Uses the runtime type, so a derived object is written with all of its members.
			XmlSerializer ser = new XmlSerializer(objectToSerialize.GetType());

			string output = null;
			// Reports UTF-8 so the XML declaration says utf-8 instead of the utf-16 a plain
			// StringWriter reports.
			using (Utf8StringWriter textWriter = new Utf8StringWriter())
			{
				ser.Serialize(textWriter, objectToSerialize);
				var input = textWriter.ToString();
				// The output is checked after serializing, so XML that does not match the schema
				// throws instead of being returned.
				ValidateXml(input, schema);
				output = input;
			}
			return output;
		}

        /// <summary>
        /// validates an input string against a schema
        /// </summary>
        /// <param name="input">string to validate</param>
        /// <param name="schema">xsd to validate against</param>
        private static void ValidateXml(string input, string schema)
        {
            // Without a schema, nothing is validated.
            if (schema == null) return;

            using (var schemaReader = new StringReader(schema))
            using (var textReader = new StringReader(input))
            {
                var xDoc = XDocument.Load(XmlReader.Create(textReader, CreateSafeReaderSettings()));
                var schemasCollection = new XmlSchemaSet();
                schemasCollection.Add( XmlSchema.Read(schemaReader,null));

                xDoc.Validate(schemasCollection, null);

            }
        }

        /// <summary>
        /// reader settings that resolve no external entities
        /// </summary>
        /// <returns>reader settings</returns>
        private static XmlReaderSettings CreateSafeReaderSettings()
        {
            return new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
        }
	}

    /// <summary>
    /// Helper class for utf8 serialization
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        /// <summary>
        /// utf8
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
