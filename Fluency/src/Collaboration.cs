/*
 * Holds one collaboration request as public read-write properties, so that XmlSerializer can write
 * them out and read them back. SerializeCollaboration turns a request into XML text and compresses
 * it with Utilities.CompressText. DeserializeCollaboration first decompresses with
 * Utilities.PublicDecompressString, then parses the XML back into a Collaboration. Both methods
 * act on the instance passed in or returned, never on the one they are called on.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using BCL.EasyConverterLib;
using FluencyCore;
using Fluency;
namespace Fluency
{
    /// <summary>
    /// The Collaboration class is used to define a collaboration session request object, wich is then serialized and
    /// compressed for sending upstream or downstream.
    /// </summary>
    public class Collaboration
    {
        /// <summary>
        /// XmlSerializer only round-trips members that have both a public getter and a public
        /// setter, so removing a setter drops that value from the payload.
        /// </summary>
        public Operation OperationType
        {
            get { return _operationType; }
            set { _operationType = value; }
        }
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        public int SegID
        {
            get { return _segID; }
            set { _segID = value; }
        }
        public string TargetRTF
        {
            get { return _targetRTF; }
            set { _targetRTF = value; }
        }
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        public int CollaborationID
        {
            get { return _collaborationID; }
            set { _collaborationID = value; }
        }
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        //Data members
         private Operation _operationType = Operation.DEFAULT;
         /// <summary>
         /// Unset values default to empty strings and zero.
         /// </summary>
         private string _username = "";
         private int _segID = 0;
         private string _targetRTF = "";
         private string _comment = "";
         private int _collaborationID = 0;
         private string _filename = "";

        //Serialization looks at what class attributes are marked public
        //So add whatever else you want public
        public Collaboration()
        { }

        /// <summary>
        /// The returned string is compressed XML, not plain XML, so only DeserializeCollaboration's
        /// decompress-then-parse path can read it.
        /// </summary>
        public string SerializeCollaboration(Collaboration request)
        {
            StringWriter tw = new StringWriter();
            XmlSerializer ser = new XmlSerializer(typeof(Collaboration));
            ser.Serialize(tw, request);
            string r = tw.ToString();
            r = Utilities.CompressText(r);
            return r;
        }
        public Collaboration DeserializeCollaboration(string requestStr)
        {
            //uncompress the string if it is compressed
            requestStr = Utilities.PublicDecompressString(requestStr);
            
            //deserialize the object
            Collaboration request = new Collaboration();
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(Collaboration));
                StringReader sr = new StringReader(requestStr);
                XmlTextReader xmlt = new XmlTextReader(sr);
                // With a null resolver, external resources such as DTDs referenced by the incoming
                // text are not fetched.
                xmlt.XmlResolver = null;
                request = (Collaboration)ser.Deserialize(xmlt);
                xmlt.Close();
                sr.Close();
            }
            catch 
            {
                // Any parse failure, such as malformed XML or a wrong root element, gives null
                // instead of an exception, so callers must check for null.
                request = null;
            }
            return request;
        }
        // Possible Operation for collaboration
        public enum Operation
        {
            /// <summary>
            /// XmlSerializer writes enum members by name, so renaming a member changes the
            /// serialized form, while changing its number does not.
            /// </summary>
            DEFAULT = 0,
            REQUEST_DOC = 1,
            SEND_DOC_SINGLE = 2,
            SEND_DOC_ALL = 3,
            MERGE = 10,
            SPLIT = 11,
            TRANSLATION_UPDATE = 20,
            EMERGENCY_MESSAGE = 21,
            NORMAL_MESSAGE = 22,
            FILE_TRANSFER = 30,
        }
    }
}
