/*
 * Half-open system-time interval: the begin bound is inclusive and the end bound exclusive, so
 * back-to-back intervals never share a timestamp, and either bound may be null.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SysTimeIntervalFilter
    {
        #region Fields

        // filter from: >=
        [DataMember] public long? SysTimeBegin { get; set; }

        // filter to: <
        [DataMember] public long? SysTimeAfterEnd { get; set; }

        #endregion
    }
}
