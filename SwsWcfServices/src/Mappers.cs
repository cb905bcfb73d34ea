/*
 * Builds three AutoMapper mappers once, in the static constructor, between the service's data
 * contracts and the database models. The contract-to-database maps turn DateTimeOffset fields into
 * Unix milliseconds and write session extended properties and behaviour state as JSON strings. The
 * database-to-contract maps reverse this, narrow 64-bit ids to uint and parse the JSON back. The
 * nested converter classes do these field conversions; ForMember calls name them by type, so
 * AutoMapper creates them itself. Fields without a ForMember are matched by name.
 */
using System;
using AutoMapper;
using Newtonsoft.Json;
using SwsCommon.DataContracts;
using SwsWcfServices.DataContracts;
using SwsWcfServices.DBModels;

namespace SwsWcfServices
{
    internal static class Mappers
    {
        public static IMapper WcfToDbModelMapper { get; private set; }
        public static IMapper DbModelToWcfMapper { get; private set; }
        public static IMapper WcfToExternalWcfMapper { get; private set; }

        static Mappers()
        {
            // Contract-to-database direction. Nested filters need an explicit MapFrom because the
            // property names differ, e.g. SysTimeIntervalFilter feeds SysTimeDbIntervalFilter, and
            // the nested type pair needs its own CreateMap, which the first map supplies.
            WcfToDbModelMapper = new MapperConfiguration(config =>
            {
                // TimeIntervalFilter
                config.CreateMap<SysTimeIntervalFilter, SysTimeDbIntervalFilter>();

                // EventsOfSessionsFilter
                config.CreateMap<EventsOfSessionsFilter, DbEventsOfSessionsFilter>()
                      .ForMember(x => x.SysTimeDbIntervalFilter,
                          s => s.MapFrom(x => x.SysTimeIntervalFilter));

                //Rule
                config.CreateMap<SwsRuleGroup, DbRuleGroup>();

                // Event
                config.CreateMap<SwsEvent, DbEvent>()
                      .ForMember(dest => dest.DateTimeUTC,
                                 opt => opt.ConvertUsing<DateTimeOffsetNullableToUnixTimeNullableConverter,
                                     DateTimeOffset?>(src => src.DateTimeUTC));

                // EventFilter
                config.CreateMap<SwsTrackInEventsFilter, DbTrackInEventsFilter>();
                // Maps SwsTrackInEventsFilter into DbTrackInEventsFilter through the map declared
                // just above it.
                config.CreateMap<SwsEventFilter, DbEventFilter>()
                      .ForMember(dest => dest.DbTrackInEventsFilter,
                                 opt => opt.MapFrom(x => x.SwsTrackInEventsFilter));

                // Session
                config.CreateMap<SwsSession, DbSession>()
                      .ForMember(dest => dest.DateTimeBeginUTC,
                                 opt => opt.ConvertUsing<DateTimeOffsetNullableToUnixTimeNullableConverter,
                                     DateTimeOffset?>(src => src.DateTimeBeginUTC))
                      .ForMember(dest => dest.DateTimeStartUTC,
                                 opt => opt.ConvertUsing<DateTimeOffsetNullableToUnixTimeNullableConverter,
                                     DateTimeOffset?>(src => src.DateTimeStartUTC))
                      .ForMember(dest => dest.DateTimeEndUTC,
                                 opt => opt.ConvertUsing<DateTimeOffsetNullableToUnixTimeNullableConverter,
                                     DateTimeOffset?>(src => src.DateTimeEndUTC))
                      .ForMember(dest => dest.ExtendedProperties,
                                 opt => opt.ConvertUsing<SwsSessionExtendedPropertiesToJsonStringConverter,
                                     SwsSessionExtendedProperties>(src => src.ExtendedProperties))
                      .ForMember(dest => dest.BehaviourState,
                                 opt => opt.ConvertUsing<SwsSessionBehaviourStateToJsonStringConverter,
                                     BehaviourStateBase>(src => src.BehaviourState));

                // Lists
                config.CreateMap<SwsBlackListRecord, DbBlackListRecord>();
                // Black- and white-list records copy their fields by matching names, with no
                // converters.
                config.CreateMap<SwsWhiteListRecord, DbWhiteListRecord>();

            }).CreateMapper();

            // Database-to-contract direction. Session start and end times may be null, but the
            // begin time goes through the throwing converter, so a session row with no begin time
            // cannot be mapped.
            DbModelToWcfMapper = new MapperConfiguration(config =>
            {
                //Rule
                config.CreateMap<DbRuleGroup, SwsRuleGroup>();

                // Event
                config.CreateMap<DbEvent, SwsEvent>()
                      .ForMember(dest => dest.DateTimeUTC,
                                 opt => opt.ConvertUsing<UnixTimeNullableToDateTimeOffsetConverter, long?>(
                                     src => src.DateTimeUTC));

                // Session
                config.CreateMap<DbSession, SwsSession>()
                      .ForMember(dest => dest.Id, opt => opt.ConvertUsing<Int64ToUint32Converter, long>(src => src.Id))
                      .ForMember(dest => dest.ContainerID,
                                 opt => opt.ConvertUsing<Int64ToUint32NullableConverter, long?>(
                                     src => src.ContainerID))
                      .ForMember(dest => dest.DateTimeBeginUTC,
                                 opt => opt.ConvertUsing<UnixTimeNullableToDateTimeOffsetConverter, long?>(
                                     src => src.DateTimeBeginUTC))
                      .ForMember(dest => dest.DateTimeStartUTC,
                                 opt => opt.ConvertUsing<UnixTimeNullableToDateTimeOffsetNullableConverter, long?>(
                                     src => src.DateTimeStartUTC))
                      .ForMember(dest => dest.DateTimeEndUTC,
                                 opt => opt.ConvertUsing<UnixTimeNullableToDateTimeOffsetNullableConverter, long?>(
                                     src => src.DateTimeEndUTC))
                      .ForMember(dest => dest.ExtendedProperties,
                                 opt => opt.ConvertUsing<JsonStringToSwsSessionExtendedPropertiesConverter, string>(
                                     src => src.ExtendedProperties))
                      .ForMember(dest => dest.BehaviourState,
                                 opt => opt.ConvertUsing<JsonStringToSwsSessionBehaviourStateConverter, string>(
                                     src => src.BehaviourState));
                

                // Lists
                config.CreateMap<DbBlackListRecord, SwsBlackListRecord>();
                config.CreateMap<DbWhiteListRecord, SwsWhiteListRecord>();

            }).CreateMapper();

            WcfToExternalWcfMapper = new MapperConfiguration(config =>
            {
            }).CreateMapper();
        }

        /// <summary>
        /// Stores a moment as milliseconds since 1970-01-01T00:00:00Z; a null input stays null.
        /// </summary>
        public class DateTimeOffsetNullableToUnixTimeNullableConverter : IValueConverter<DateTimeOffset?, long?>
        {
            #region Implementation of IValueConverter<in DateTimeOffset?,out long?>

            public long? Convert(DateTimeOffset? source, ResolutionContext context)
            {
                var utcTime = source?.ToUniversalTime();
                // Example: 2000-01-01T03:00:00+03:00 is 2000-01-01T00:00:00Z, which gives
                // 946684800000.
                return utcTime?.ToUnixTimeMilliseconds();
            }

            #endregion
        }

        /// <summary>
        /// Used for required timestamps: a DateTimeOffset cannot hold a missing value, so null is
        /// rejected.
        /// </summary>
        public class UnixTimeNullableToDateTimeOffsetConverter : IValueConverter<long?, DateTimeOffset>
        {
            #region Implementation of IValueConverter<in long?,out DateTimeOffset>

            public DateTimeOffset Convert(long? source, ResolutionContext context)
            {
                // The exception has no parameter name and no message of its own.
                if (!source.HasValue) throw new System.ArgumentNullException();
                // The result always has offset zero, e.g. 1000 gives 1970-01-01T00:00:01+00:00;
                // values outside the DateTimeOffset range throw ArgumentOutOfRangeException.
                return DateTimeOffset.FromUnixTimeMilliseconds(source.Value);
            }

            #endregion
        }

        /// <summary>
        /// Used for optional session times, where a null column becomes null instead of throwing.
        /// </summary>
        public class UnixTimeNullableToDateTimeOffsetNullableConverter : IValueConverter<long?, DateTimeOffset?>
        {
            #region Implementation of IValueConverter<in long?,out DateTimeOffset?>

            public DateTimeOffset? Convert(long? source, ResolutionContext context)
            {
                if (!source.HasValue) return null;

                return DateTimeOffset.FromUnixTimeMilliseconds(source.Value);
            }

            #endregion
        }

        public class Int64ToUint32Converter : IValueConverter<long, uint>
        {
            #region Implementation of IValueConverter<in long,out uint>

            public uint Convert(long source, ResolutionContext context)
            {
                // Narrows the 64-bit session id with a plain cast; ids from 0 to 4294967295 keep
                // their value.
                return (uint) source;
            }

            #endregion
        }

        /// <summary>
        /// Does the same narrowing for the optional container id and keeps null as null.
        /// </summary>
        public class Int64ToUint32NullableConverter : IValueConverter<long?, uint?>
        {
            #region Implementation of IValueConverter<in long?,out uint?>

            public uint? Convert(long? source, ResolutionContext context)
            {
                if (!source.HasValue)
                    return null;
                return (uint) source.Value;
            }

            #endregion
        }

        public class SwsSessionExtendedPropertiesToJsonStringConverter : IValueConverter<SwsSessionExtendedProperties,
            string>
        {
            #region Implementation of IValueConverter<in SwsSessionExtendedProperties,out string>

            public string Convert(SwsSessionExtendedProperties source, ResolutionContext context)
            {
                // Uses Json.NET's default settings; a null source becomes the four-character
                // string "null".
                return JsonConvert.SerializeObject(source);
            }

            #endregion
        }

        /// <summary>
        /// Behaviour state is written the same way; the JSON holds the properties of the object's
        /// runtime type.
        /// </summary>
        public class SwsSessionBehaviourStateToJsonStringConverter : IValueConverter<BehaviourStateBase, string>
        {
            #region Implementation of IValueConverter<in BehaviourStateBase,out string>

            public string Convert(BehaviourStateBase source, ResolutionContext context)
            {
                return JsonConvert.SerializeObject(source);
            }

            #endregion
        }

        /// <summary>
        /// Reverses the extended-properties serializer above; JSON that cannot be parsed throws
        /// from Json.NET.
        /// </summary>
        public class JsonStringToSwsSessionExtendedPropertiesConverter : IValueConverter<string, SwsSessionExtendedProperties>
        {
            #region Implementation of IValueConverter<in string,out SwsSessionExtendedProperties>

            public SwsSessionExtendedProperties Convert(string source, ResolutionContext context)
            {
                // A database null, like the string "null", gives null.
                return source == null ? null : JsonConvert.DeserializeObject<SwsSessionExtendedProperties>(source);
            }

            #endregion
        }

        public class JsonStringToSwsSessionBehaviourStateConverter : IValueConverter<string, BehaviourStateBase>
        {
            #region Implementation of IValueConverter<in string,out BehaviourStateBase>

            public BehaviourStateBase Convert(string source, ResolutionContext context)
            {
                // A null column stays null; otherwise the JSON is parsed as BehaviourStateBase.
                return source == null ? null : JsonConvert.DeserializeObject<BehaviourStateBase>(source);
            }

            #endregion
        }
    }
}
