/*
 * A serializable holder that pairs a file name with its content as a byte array, a stream, or
 * both.
 */
using System;
using Fluency;
using System.IO;
using System.Windows.Forms;


namespace FluencyFlow.Core
{
    [Serializable]
    public class FileObject
    {
        private string _filename;
        private byte[] _fileData;
        /// <summary>
        /// Set independently of _fileData. Nothing keeps the two in step, so callers decide which
        /// one holds the content.
        /// </summary>
        private Stream _stream;

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        public byte[] FileData
        {
            get { return _fileData; }
            set { _fileData = value; }
        }
        public Stream stream
        {
            get { return _stream; }
            set { _stream = value; }
        }
    }
}
