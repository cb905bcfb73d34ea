using System.Runtime.Serialization;

namespace SwsCommon
{
    /// <summary>
    /// List type.
    /// </summary>
    [DataContract]
    public enum SwsAccessListTypes
    {
        [EnumMember]
        White = 0,
        [EnumMember]
        Black = 1,
        [EnumMember]
        Gray = 2,

        // Names of the same lists used by the service
        WhiteList = White,
        Isolate = Black,
        GrayList = Gray
    }
}
