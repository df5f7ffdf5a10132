/*
 * Carries one serializable request or reply across a bridge. Request names the kind of call, and
 * the other properties hold what that kind needs, such as code, hardware ID and result for
 * registration, version and UpdateResult for updates, and FileID and Data for files. Properties
 * only read or write their backing fields, so the caller decides which fields matter.
 */
using System;
using System.Collections.Generic;
using Fluency.Products;

namespace BridgeObject
{
    /// <summary>
    /// This attribute serializes the private fields, so renaming or retyping a backing field
    /// changes the serialized form that the other side reads.
    /// </summary>
    [Serializable]
    public class BridgeRequest
    {
        /// <summary>
        /// Only SUCCESS is positive and every failure code is negative, so a sign check separates
        /// them.
        /// </summary>
        public enum WSRegistrationResult : int { SUCCESS = 1, INVALID_KEY = -1, KEY_ALREADY_USED = -2, INVALID_PRODUCT_ID = -3, DIFF_HARDWARE = -4, SYSTEM_ERROR = -100 }

        private RequestType _request;
        public RequestType Request
        {
            get { return _request; }
            set { _request = value; }
        }

        private string _registrationCode = "";
        public string RegistrationCode
        {
            get { return _registrationCode; }
            set { _registrationCode = value; }
        }

        /// <summary>
        /// Starts as SYSTEM_ERROR, so a reply whose result is never set reads as a failure.
        /// </summary>
        private WSRegistrationResult _registrationResult = WSRegistrationResult.SYSTEM_ERROR;
        public WSRegistrationResult RegistrationResult
        {
            get { return _registrationResult; }
            set { _registrationResult = value; }
        }

        private string _hardwareID = "";
        public string HardwareID
        {
            get { return _hardwareID; }
            set { _hardwareID = value; }
        }

        private string _customerEmail = "";
        public string CustomerEmail
        {
            get { return _customerEmail; }
            set { _customerEmail = value; }
        }

        private FluencyTypeIdE _productType = FluencyTypeIdE.FLUENCY_2013_FREELANCE;
        public FluencyTypeIdE ProductType
        {
            get { return _productType; }
            set { _productType = value; }
        }

        private ProductIdE _architecture = ProductIdE.FLUENCY_x86;
        public ProductIdE Architecture
        {
            get { return _architecture; }
            set { _architecture = value; }
        }

        int _fileID = 0;
        public int FileID
        {
            get { return _fileID; }
            set { _fileID = value; }
        }
        /// <summary>
        /// A new request reports version 3.0.0 until Major, Minor and Build are set.
        /// </summary>
        int _major = 3;
        public int Major
        {
            get { return _major; }
            set { _major = value; }
        }
        int _minor = 0;
        public int Minor
        {
            get { return _minor; }
            set { _minor = value; }
        }
        int _build = 0;
        public int Build
        {
            get { return _build; }
            set { _build = value; }
        }

        string _result = "";
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }

        byte[] _data;
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        bool _isMac;
        public bool IsMac
        {
            get { return _isMac; }
            set { _isMac = value; }
        }

        private Fluency.ProductUpdates _updateResult = new Fluency.ProductUpdates();
        public Fluency.ProductUpdates UpdateResult
        {
            get { return _updateResult; }
            set { _updateResult = value; }
        }

        List<BridgeEmailAttachment> attachmentList = new List<BridgeEmailAttachment>();
        public List<BridgeEmailAttachment> AttachmentList
        {
            get { return attachmentList; }
            set { attachmentList = value; }
        }
        /// <summary>
        /// ERROR_MESSAGE is 0, the enum's default, so a request whose Request is never set counts
        /// as an ERROR_MESSAGE.
        /// </summary>
        public enum RequestType : int
        {
            ERROR_MESSAGE,
            UPDATE_REQUEST,
            FILE_REQUEST,
            REGISTER,
            UNREGISTER,
            WHATAMI
        };

    }

    [Serializable]
    public class BridgeEmailAttachment
    {
        /// <summary>
        /// Both fields start null until a caller fills them.
        /// </summary>
        public byte[] data = null;
        public string filename;
    }
}
