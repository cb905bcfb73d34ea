/*
 * Exception for rule configuration errors that can carry an integer error code. GetObjectData
 * writes the code, and the protected constructor reads it back under the same key, so the code
 * survives serialization along with the base exception data.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SwsRulesUI.Exceptions
{
    [Serializable]
    public class SwsRulesConfigException : Exception
    {
        /// <summary>
        /// Stays 0 unless the (errorCode, message) constructor sets it.
        /// </summary>
        public int ErrorCode { get; }

        #region Constructors

        public SwsRulesConfigException(string message) : base(message)
        {
        }

        public SwsRulesConfigException()
        {
        }

        public SwsRulesConfigException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public SwsRulesConfigException(string message, Exception innerException) : base(message, innerException)
        {
        }

        #endregion

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected SwsRulesConfigException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
            // GetInt32 throws if the key is absent, so the data must come from GetObjectData.
            ErrorCode = serializationInfo.GetInt32(nameof(ErrorCode));
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            info.AddValue(nameof(ErrorCode), ErrorCode);
            base.GetObjectData(info, context);
        }
    }
}
