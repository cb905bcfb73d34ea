/*
 * Builds four AutoMapper mappers once, in the static constructor, to convert between the shared
 * SwsCommon data contracts and the types generated for each WCF service reference.
 * ModelToWcfMapper turns model objects into proxy objects before a call, and WcfToModelMapper
 * turns proxy results back into model objects. The access-lists SwsHash pair is kept apart in its
 * own two configurations, so converting that hash needs the hash mappers, not the general ones.
 * Any type pair not registered in the chosen mapper fails when Map is called, not at startup.
 */
using AutoMapper;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsWcfClients.SwsAccessListsServiceReference;
using SwsWcfClients.SwsLogsServiceReference;
using SwsWcfClients.SwsRulesServiceReference;
using SwsWcfClients.SwsSessionsServiceReference;
using SwsRule = SwsWcfClients.SwsSessionsServiceReference.SwsRule;
using SwsSession = SwsWcfClients.SwsSessionsServiceReference.SwsSession;


namespace SwsWcfClients;

public static class Mappers
{
    /// <summary>
    /// Runs once, before the first use of any property, so every mapper is ready by the time a
    /// caller reads it.
    /// </summary>
    static Mappers()
    {
        ModelToWcfMapper = new MapperConfiguration(cfg =>
        {
            cfg.CreateMap<SwsCommon.DataContracts.SwsRule, SwsRulesServiceReference.SwsRule>();
            // Here SwsRule is the sessions-service alias, so one model rule maps to both the
            // rules-service and the sessions-service proxy rule.
            cfg.CreateMap<SwsCommon.DataContracts.SwsRule, SwsRule>();
            cfg.CreateMap<SwsCommon.DataContracts.SwsHash, SwsSessionsServiceReference.SwsHash>();
            // AutoMapper converts nested members only through maps registered in this same
            // configuration, so any nested type needs its own map here.
            cfg.CreateMap<SwsCommon.DataContracts.SwsSession, SwsSession>();
            cfg.CreateMap<SwsCommon.DataContracts.SwsBlackListRecord, SwsAccessListsServiceReference.SwsBlackListRecord>();
            cfg.CreateMap<SwsCommon.DataContracts.SwsWhiteListRecord, SwsAccessListsServiceReference.SwsWhiteListRecord>();
            cfg.CreateMap<SwsCommon.SwsAccessListTypes, SwsAccessListsServiceReference.SwsAccessListTypes>();

            
        }).CreateMapper();
        // The reverse direction, covering the types the proxies return from rules, logs, sessions
        // and access-list calls.
        WcfToModelMapper = new MapperConfiguration(config =>
        {
            // Rules
            config.CreateMap<SwsRule, SwsCommon.DataContracts.SwsRule>();
            // The rules-service rule needs its own map even though the sessions-service rule above
            // maps to the same model type.
            config.CreateMap<SwsRulesServiceReference.SwsRule, SwsCommon.DataContracts.SwsRule>();
            config.CreateMap<SwsRulesServiceReference.SwsRuleGroup, SwsCommon.DataContracts.SwsRuleGroup>();

            // Events
            config.CreateMap<SwsLogsServiceReference.SwsEvent, SwsCommon.DataContracts.SwsEvent>();
            config.CreateMap<SwsLogsServiceReference.SwsEventOfSession, SwsCommon.DataContracts.SwsEventOfSession>();

            // Sessions
            config.CreateMap<SwsSessionsServiceReference.SwsSessionExtendedProperties, SwsCommon.DataContracts.SwsSessionExtendedProperties>();
            config.CreateMap<SwsSessionsServiceReference.BehaviourStateBase, SwsCommon.DataContracts.BehaviourStateBase>();
            config.CreateMap<SwsSessionsServiceReference.SwsHash, SwsCommon.DataContracts.SwsHash>();
            config.CreateMap<SwsSessionsServiceReference.SwsSession, SwsCommon.DataContracts.SwsSession>();

            // Access lists
            config.CreateMap<SwsAccessListsServiceReference.SwsBlackListRecord, SwsCommon.DataContracts.SwsBlackListRecord>();
            config.CreateMap<SwsAccessListsServiceReference.SwsWhiteListRecord, SwsCommon.DataContracts.SwsWhiteListRecord>();
            config.CreateMap<SwsAccessListsServiceReference.SwsAccessListTypes, SwsCommon.SwsAccessListTypes>();
            
        }).CreateMapper();
        // Model hash to the access-lists proxy hash, which the general model-to-proxy mapper
        // cannot do.
        ModelToWcfHashMapper = new MapperConfiguration(config =>
        {
            config.CreateMap<SwsCommon.DataContracts.SwsHash, SwsAccessListsServiceReference.SwsHash>();
        }).CreateMapper();
        // Access-lists proxy hash back to the model hash.
        WcfToModelHashMapper = new MapperConfiguration(config =>
        {
            config.CreateMap<SwsAccessListsServiceReference.SwsHash, SwsCommon.DataContracts.SwsHash>();
        }).CreateMapper();
    }

    /// <summary>
    /// The setters are private and used only by the static constructor, so after startup these
    /// mappers never change.
    /// </summary>
    public static IMapper ModelToWcfMapper { get; private set; }
    public static IMapper WcfToModelMapper { get; private set; }
    public static IMapper ModelToWcfHashMapper { get; private set; }
    public static IMapper WcfToModelHashMapper { get; private set; }
}
