/*
 * Turns a stored DbEvent into the notification objects sent for it, and reports the event's state
 * through the out parameter. The numeric EventType picks a case, and MessageParameters is parsed
 * from JSON into a MessageTable. Each case reads path, hash, PID and other fields from that table
 * to build one event, or two for an application run. Hashes stored as byte arrays become lowercase
 * hex through GetHashString. An EventType outside SwsEventTypes, or one with no case, throws.
 */
using EventSnsWrapper;
using EventSnsWrapper.Abstractions;
using EventSnsWrapper.Models;
using EventSnsWrapper.Models.SnsEvents;
using Newtonsoft.Json;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using SwsCommon.Models;
using SwsWcfServices.DBModels;
using System;
using System.Diagnostics;

namespace SwsWcfServices.Tools
{
    internal class EventTypeToSnsMapper
    {
        /// <summary>
        /// state starts as InExecution. Only the blocked-run case (AccessDenied) and the black-list
        /// run case (Completed) change it, so every other case returns InExecution.
        /// </summary>
        internal ISnsEvent[] GetSnsEvents(DbEvent dbEvent, out EventState state)
        {
            state = EventState.InExecution;
            // Checked before the cast, so a number with no named SwsEventTypes member is rejected
            // here instead of reaching the switch.
            if (Enum.IsDefined(typeof(SwsEventTypes), dbEvent.EventType))
            {
                var eventType = (SwsEventTypes)dbEvent.EventType;
                var values = JsonConvert.DeserializeObject<MessageTable>(dbEvent.MessageParameters);
                switch (eventType)
                {
                    case SwsEventTypes.SwsPathEvt:
                        // The hash is read first as an SwsHash object. When that gives no bytes,
                        // the stored value is taken as plain text; the later cases fall back to an
                        // empty string instead.
                        var hash1 = values.GetObject<SwsHash>(ParameterType.Hash)?.HashValue;
                        var hashInString1 = hash1 != null ? GetHashString(hash1) : values.GetString(ParameterType.Hash);
                        return new ISnsEvent[] { new DetectionStartApp(values.GetString(ParameterType.Path), hashInString1) };

                    case SwsEventTypes.SwsPathEvtWithBlockInternet:
                        state = EventState.AccessDenied;

                        // Path and hash are passed on as stored strings here, with no hex
                        // conversion.
                        return new ISnsEvent[] { new CancelRunBlockedApp(values.GetString(ParameterType.Path), values.GetString(ParameterType.Hash)) };

                    case SwsEventTypes.RunInBlackList:
                        var hash4 = values.GetObject<SwsHash>(ParameterType.Hash)?.HashValue;
                        var hashInString4 = hash4 != null ? GetHashString(hash4) : string.Empty;
                        state = EventState.Completed;

                        return new ISnsEvent[] { new StartApp(values.GetString(ParameterType.Path), hashInString4, values.GetString(ParameterType.PID)) };

                    case SwsEventTypes.RunByDefault:
                        var hash5 = values.GetObject<SwsHash>(ParameterType.Hash)?.HashValue;
                        var hashInString5 = hash5 != null ? GetHashString(hash5) : string.Empty;
                        return new ISnsEvent[] { new StartApp(values.GetString(ParameterType.Path), hashInString5, values.GetString(ParameterType.PID)) };

                    case SwsEventTypes.RunApplication:
                        var hash6 = values.GetObject<SwsHash>(ParameterType.Hash)?.HashValue;
                        var hashInString6 = hash6 != null ? GetHashString(hash6) : string.Empty;
                        var behaviourState = values.GetObject<BehaviourStateBase>(ParameterType.CurrentWeight);
                        // The percentage of CurrentWeight against MaxWeight is truncated toward
                        // zero. For example, CurrentWeight 3 and MaxWeight 8 give 3/8*100 = 37.5,
                        // cast to 37 and sent as "37%". A missing state, or a MaxWeight of 0 or
                        // less, gives "0%" rather than dividing by it.
                        var gropedWeightPercent = 0.0;
                        if (behaviourState != null)
                        {
                            gropedWeightPercent = behaviourState.MaxWeight > 0? (int)((double)behaviourState.CurrentWeight / behaviourState.MaxWeight * 100): 0;
                        }
                            
                        // An application run yields two events, a completion and an analysis
                        // result, which share the same path, hash and PID.
                        return new ISnsEvent[] { new CompletionApp(values.GetString(ParameterType.Path), hashInString6, values.GetString(ParameterType.PID)), 
                                                  new AnalysisResultApp(values.GetString(ParameterType.Path), hashInString6, values.GetString(ParameterType.PID), $"{gropedWeightPercent}%") };

                    case SwsEventTypes.AddingToBlackListRequest:
                        return new ISnsEvent[] { new AddingAppToBlockedList(values.GetString(ParameterType.Path), values.GetString(ParameterType.Hash)) };

                    case SwsEventTypes.AddingToBlackListRequestCore:
                        return new ISnsEvent[] { new AddingAppToBlockedListByCommand(values.GetString(ParameterType.Path), values.GetString(ParameterType.Hash)) };

                    case SwsEventTypes.AddingToWhiteListRequest:
                        return new ISnsEvent[] { new AddingAppToTrustedList(values.GetString(ParameterType.Path), values.GetString(ParameterType.Hash)) };

                    case SwsEventTypes.ApplyPoliceChanges:
                        return new ISnsEvent[] { new ChangingCurrentPolicy(values.GetString(ParameterType.NewBlacklistContent), values.GetString(ParameterType.NewWhitelistContent), values.GetString(ParameterType.NewGraylistContent)) };

                    case SwsEventTypes.DenyAccessToFile:
                        var hash10 = values.GetObject<SwsHash>(ParameterType.Hash)?.HashValue;
                        var hashInString10 = hash10 != null ? GetHashString(hash10) : string.Empty;
                        // Enum.GetName gives the RuleType member name for the stored value, or
                        // null when no member has that value.
                        var ruleName = Enum.GetName(typeof(RuleType), values.GetObject<object>(ParameterType.RuleType));
                        return new ISnsEvent[] { new AccessToObjectDenied(values.GetString(ParameterType.Path), hashInString10, values.GetString(ParameterType.PID), values.GetString(ParameterType.ObjectPath), ruleName) };

                    case SwsEventTypes.StopApplicationRunUnderRule:
                        var hash11 = values.GetObject<SwsHash>(ParameterType.Hash)?.HashValue;
                        var hashInString11 = hash11 != null ? GetHashString(hash11) : string.Empty;
                        var ruleName1 = Enum.GetName(typeof(RuleType), values.GetObject<object>(ParameterType.RuleType));
                        return new ISnsEvent[] { new StoppedAppUnderRule(values.GetString(ParameterType.Path), hashInString11, values.GetString(ParameterType.PID), values.GetString(ParameterType.ObjectPath), ruleName1) };

                    // Defined event types with no case here fall to default and throw, just like
                    // undefined ones.
                    default:
                        throw new Exception("Wrong EventType");
                }

            }
            else
            {
                throw new Exception("Wrong EventType");
            }
        }

        private string GetServiceId() => Process.GetCurrentProcess().Id.ToString();
        private string GetHashString(byte[] hash)
        {
            // BitConverter writes bytes as uppercase pairs separated by dashes. Removing the
            // dashes and lowering the case gives plain hex: {0xAB, 0x01} becomes "AB-01" and then
            // "ab01".
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
        }
    }
}
