/*
 * Base for database managers: it holds the collaborators that derived classes use to build rule
 * data and to open database contexts. It does no work itself. The container info property is
 * filled in by derived operations before the steps that stamp records with a container id.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Microsoft.Win32;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Interfaces;
using SwsWcfServices.DataContracts;
using SwsWcfServices.DBModels;
using SwsWcfServices.DBResides;
using SwsWcfServices.InternalInterfaces;
using SwsWcfServices.MainInterfaces;
using MainStatistics = SwsWcfServices.MainInterfaces.MainStatistics;

namespace SwsWcfServices
{
    public class SwsDbInteractManager : ISwsDbInteractManager
    {
        public const uint DefaultSubnetId = 0;

        /// <summary>
        /// Called once per operation to get a fresh context, which the caller disposes when the
        /// operation ends.
        /// </summary>
        protected readonly Func<ISwsContext> SwsContextFactory;
        protected readonly ISwsRuleContext SwsRuleContext;
        protected readonly ISwsBehavioursManager SwsBehavioursManager;

        //filter-class gotten from client and than translated into dbfilter class
        protected readonly ISwsDbRuleFilterTransformer SwsDbRuleFilterTransformer;
        //filter-class gotten from db by query and than translated into client filter class
        protected readonly ISwsRuleFilterTransformer SwsRuleFilterTransformer;

        /// <summary>
        /// Per-call state: it is overwritten at the start of each initialize or update, so
        /// overlapping calls on one instance share it.
        /// </summary>
        protected SwsContainerInfo SwsContainerInfo {get; private set;}
        public SwsDbInteractManager(Func<ISwsContext> swsContextFactory, ISwsRuleContext swsRuleContext,
            ISwsBehavioursManager swsBehavioursManager, ISwsDbRuleFilterTransformer swsDbRuleFilterTransformer, ISwsRuleFilterTransformer swsRuleFilterTransformer)
        {
            SwsContextFactory = swsContextFactory;
            SwsRuleContext = swsRuleContext;
            SwsBehavioursManager = swsBehavioursManager;
            SwsDbRuleFilterTransformer = swsDbRuleFilterTransformer;
            SwsRuleFilterTransformer = swsRuleFilterTransformer;
        }
    }
}
