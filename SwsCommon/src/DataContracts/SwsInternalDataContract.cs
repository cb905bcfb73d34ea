/*
 * Plain data types carried between the service and its clients by WCF data contract serialization;
 * in the [DataContract] classes only properties marked [DataMember] travel. A run request names an
 * executable, its parameters, an optional container and custom rules, and SwsSession records a
 * session with its timestamps, state, hash and behaviour counters. SwsRule arrays appear both in
 * the request and in SwsSessionExtendedProperties, and MaxWeight shows up on the request, on
 * SwsRuleGroup and on BehaviourStateBase. Events, black and white list entries and trust-level
 * items are standalone records, and WcfCommonResponse gives responses a shared error code and
 * description.
 */
using System;
using SwsConstantsCLI;
using SwsCommon.Interfaces;
using SwsCommon.Models;
using System.Runtime.Serialization;

namespace SwsCommon.DataContracts
{
    /// <summary>
    /// Carries no [DataContract] attribute, so when it travels as SwsSession.BehaviourState the
    /// data contract serializer treats it as a plain type and includes every public read/write
    /// property.
    /// </summary>
    public class BehaviourStateBase
    {
        public uint SessionId { get; set; }
        public UInt64 MaxWeight { get; set; }
        public UInt64 CurrentWeight { get; set; }

    }

    [DataContract]
    public class RunExecutableInNewSessionRequest
    {
        [DataMember]
        public string ExecutablePath { get; set; }
        [DataMember]
        public string CmdParameters { get; set; }
        [DataMember]
        public uint? ContainerId { get; set; }
        [DataMember]
        public SwsRule[] CustomRules { get; set; }
        [DataMember]
        public bool Elevated { get; set; }
        [DataMember]
        public uint LogonSessionId { get; set; }
        /// <summary>
        /// Nullable here and in SwsEvent, while SwsSession and SwsExeTrustLevelItem hold TrackId as
        /// a plain Int64.
        /// </summary>
        [DataMember]
        public long? TrackId { get; set; }
        [DataMember]
        public UInt64 MaxWeight { get; set; }
    }

    [DataContract]
    public class SwsBlackListRecord
    {
        [DataMember]
        public string ExecutablePath { get; set; }
        /// <summary>
        /// Raw hash bytes whose algorithm is given by ExecutableHashType; SwsWhiteListRecord and
        /// SwsHash pair value and type the same way.
        /// </summary>
        [DataMember]
        public byte[] ExecutableHashValue { get; set; }
        [DataMember]
        public SwsSupportedHashTypes ExecutableHashType { get; set; }
    }

    [DataContract]
    public class SwsEvent
    {
        [DataMember]
        public Int64 Id { get; set; }
        [DataMember]
        public long? TrackId { get; set; }
        [DataMember]
        public SwsEventTypes EventType { get; set; }
        [DataMember]
        public string MessageParameters { get; set; }
        [DataMember]
        public DateTimeOffset DateTimeUTC { get; set; }
    }

    [DataContract]
    public class SwsEventOfSession
    {
        [DataMember]
        public Int64 Id { get; set; }

        [DataMember]
        public uint dwSessionId { get; set; }
        [DataMember]
        public UInt64 qwPID { get; set; }

        [DataMember]
        public uint dwRuleTypeId { get; set; }
        [DataMember]
        public Int64 qwSysTime { get; set; }
        [DataMember]
        public UInt64 qwAccess { get; set; }
        [DataMember]
        public byte bAction { get; set; }
        [DataMember]
        public UInt64 qwStatus { get; set; }
        [DataMember]
        public uint Weight { get; set; }

        [DataMember]
        public string wszProcessName { get; set; }
        [DataMember]
        public string wszObjectName { get; set; }

    }

    [DataContract]
    public class SwsRule
    {
        [DataMember]
        public int RecordId { get; set; }

        [DataMember]
        public uint dwRuleTypeId { get; set; }
        [DataMember]
        public uint dwSessionId { get; set; }

        [DataMember]
        public byte[] abActions { get; set; }
        /// <summary>
        /// Weights are ushort per entry, while the weight on a SwsEventOfSession is a uint.
        /// </summary>
        [DataMember]
        public ushort[] Weights { get; set; }
        [DataMember]
        public string wszObjectName { get; set; }
        [DataMember]
        public int RuleGroupId { get; set; }
    }

    [DataContract]
    public class SwsExeTrustLevelItem
    {
        [DataMember]
        public uint dwMessageId { get; set; }
        [DataMember]
        public SwsTrustLevels TrustLevel { get; set; }
        [DataMember]
        public string wszExecutablePath { get; set; }
        [DataMember]
        public string wszCmdParameters { get; set; }
        [DataMember]
        public uint LogonSessionId { get; set; }
        [DataMember]
        public DateTimeOffset DateTimeExpireUtc { get; set; }
        [DataMember]
        public Int64 TrackId { get; set; }

        
    }

    [DataContract]
    public class SwsRuleGroup
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string GroupName { get; set; }
        [DataMember]
        public UInt64 MaxWeight { get; set; }
    }

    [DataContract]
    public class SwsSession
    {
        [DataMember]
        public uint Id { get; set; }
        [DataMember]
        public uint? ContainerID { get; set; }
        [DataMember]
        public string ExecutablePath { get; set; }
        [DataMember]
        public SwsHash ExecutableHash { get; set; }
        [DataMember]
        public string CmdParameters { get; set; }
        [DataMember]
        public Int32 CreationReason { get; set; }
        [DataMember]
        public DateTimeOffset DateTimeBeginUTC { get; set; }
        /// <summary>
        /// Start and end are nullable while DateTimeBeginUTC is not, so a session record can exist
        /// before it has started or ended.
        /// </summary>
        [DataMember]
        public DateTimeOffset? DateTimeStartUTC { get; set; }
        [DataMember]
        public DateTimeOffset? DateTimeEndUTC { get; set; }
        /// <summary>
        /// Holds the session's custom rules as the same SwsRule array type that a
        /// RunExecutableInNewSessionRequest carries.
        /// </summary>
        [DataMember]
        public SwsSessionExtendedProperties ExtendedProperties { get; set; }
        [DataMember]
        public SwsSessionsStates State { get; set; }
        [DataMember]
        public Int64 TrackId { get; set; }
        [DataMember]
        public BehaviourStateBase BehaviourState { get; set; }
        [DataMember]
        public uint LogonId { get; set; }
    }

    [DataContract]
    public class SwsSessionExtendedProperties
    {
        [DataMember]
        public SwsRule[] CustomRules { get; set; }
    }

    [DataContract]
    public class SwsWhiteListRecord
    {
        [DataMember]
        public string ExecutablePath { get; set; }
        [DataMember]
        public byte[] ExecutableHashValue { get; set; }
        [DataMember]
        public SwsSupportedHashTypes ExecutableHashType { get; set; }
    }

    [DataContract]
    public class SwsHash
    {
        [DataMember]
        public byte[] HashValue { get; set; }
        [DataMember]
        public SwsSupportedHashTypes Type { get; set; }

    }

    /// <summary>
    /// Abstract, so only derived response types are ever sent; each inherits ErrorCode and
    /// ErrorDescription as data members.
    /// </summary>
    [DataContract]
    public abstract class WcfCommonResponse
    {
        [DataMember]
        public int ErrorCode { get; set; }
        [DataMember]
        public string ErrorDescription { get; set; }
    }
}
