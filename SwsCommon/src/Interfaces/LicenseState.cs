using System.Runtime.Serialization;

namespace SwsCommon.Interfaces
{
    /// <summary>
    /// Serialized by value through DataContract. Inactive is fixed at 0, so it is the default of an
    /// unset field.
    /// </summary>
    [DataContract]
    public enum LicenseState
    {
        //License is currently inactive
        [EnumMember]
        Inactive = 0,

        //License is currently active
        [EnumMember]
        Active,

        // Names of the same states used by the licence managers
        Confirmed = Active,
        Rejected = Inactive
    }
}
