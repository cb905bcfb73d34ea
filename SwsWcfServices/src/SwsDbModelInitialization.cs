/*
 * Writes a container's rules and access lists into the database. Both entry points record the
 * container info, turn the rule data into a DbRuleContext, open one context and end with a single
 * SaveChanges. Initialization only inserts. Update reconciles each table by key: rule groups by
 * Uid, list records by hash. Matching rows are changed in place, new ones added and rows absent
 * from the new data removed. The container info must be set before the gray-list step, which
 * stamps new records with the container id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Interfaces;
using SwsWcfServices.DBModels;
using SwsWcfServices.DBResides;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices
{
    public class SwsDbModelInitialization : SwsDbInteractManager, ISwsDbModelInitialization
    {
        public SwsDbModelInitialization(Func<ISwsContext> swsContextFactory, ISwsRuleContext swsRuleContext,
            ISwsBehavioursManager swsBehavioursManager, ISwsDbRuleFilterTransformer swsDbRuleFilterTransformer, ISwsRuleFilterTransformer swsRuleFilterTransformer) : 
                base(swsContextFactory, swsRuleContext, swsBehavioursManager, swsDbRuleFilterTransformer, swsRuleFilterTransformer)
        {

        }

        /// <summary>
        /// Initialization adds every generated record without checking for existing rows, so it
        /// suits an empty store.
        /// </summary>
        public void InitializeSwsDbModel(SwsContainerRuleData containerRuleData)
        {

            // Set first because the gray-list loop below reads ContainerId from it.
            SwsContainerInfo = containerRuleData.SwsContainerInfo;
            var dbRuleContext = GenerateDbRuleContextFromContainerRuleData(containerRuleData);
            using (var swsContext = SwsContextFactory())
            {
                foreach (var ruleGroup in dbRuleContext.DbRuleGroups)
                {
                    swsContext.DbRuleGroups.Add(ruleGroup);
                }

                foreach (var blackList in dbRuleContext.DbBlackLists)
                {
                    swsContext.DbBlackListRecords.Add(blackList);
                }
                foreach (var whiteList in dbRuleContext.DbWhiteLists)
                {
                    swsContext.DbWhiteListRecords.Add(whiteList);
                }
                foreach (var grayList in dbRuleContext.DbGraysLists)
                {
                    grayList.ContainerId = SwsContainerInfo.ContainerId;
                    swsContext.DbGrayListRecords.Add(grayList);
                }

                // A single save sends all inserts at once, so nothing is stored when an exception
                // is thrown before this point.
                swsContext.SaveChanges();
            }
        }

        /// <summary>
        /// Each reconcile step only stages adds, updates and removals; nothing reaches the database
        /// until the final save.
        /// </summary>
        public void UpdateSwsDbModel(SwsContainerRuleData containerRuleData)
        {
            SwsContainerInfo = containerRuleData.SwsContainerInfo;
            var newDbRuleContext = GenerateDbRuleContextFromContainerRuleData(containerRuleData);

            using (var swsContext = SwsContextFactory())
            {
                UpdateGroupRulesInContainer(swsContext, newDbRuleContext);
                UpdateBlackListInContainer(swsContext, newDbRuleContext);
                UpdateWhiteListInContainer(swsContext, newDbRuleContext);
                UpdateGrayListInContainer(swsContext, newDbRuleContext);

                swsContext.SaveChanges();
            }
        }

        /// <summary>
        /// Rule items for every protected object are merged into one DbRuleContext first, then the
        /// three configured lists are added; update and initialize both depend on this shape.
        /// </summary>
        protected DbRuleContext GenerateDbRuleContextFromContainerRuleData(SwsContainerRuleData containerRuleData)
        {
            var dbRuleContext = new DbRuleContext();            

            var containerRuleItemsSets = SwsRuleContext.GetRuleItemsSetsForAllTargetsFromConfiguration(containerRuleData.SwsProtectedObjectInfos);
            foreach (var containerRuleItemsSet in containerRuleItemsSets)
            {
                dbRuleContext.UpdateDbRulesWithBehaviourRuleItemsSet(containerRuleItemsSet);
            }

            // A null SwsRuleLists or a missing configuration throws NullReferenceException here.
            dbRuleContext.UpdateDbRulesDbBlackLists(containerRuleData.SwsContainerRuleConfiguration.SwsRuleLists.blackList);
            dbRuleContext.UpdateDbRulesDbWhiteLists(containerRuleData.SwsContainerRuleConfiguration.SwsRuleLists.whiteList);
            dbRuleContext.UpdateDbRulesDbGrayLists(containerRuleData.SwsContainerRuleConfiguration.SwsRuleLists.grayList);

            return dbRuleContext;
        }

        protected void UpdateGroupRulesInContainer(ISwsContext swsContext, DbRuleContext newDbRuleContext)
        {
            // Loads every rule group the context exposes; no container filter is applied here.
            var existDbRuleGroupsByContainerId = swsContext.DbRuleGroups.ToList(); //DbRuleGroups with ItemRules

            // ToDictionary throws ArgumentException if two stored groups share a Uid; the same
            // holds for the new groups below.
            var existDbRuleGroupsByContainerIdDic = existDbRuleGroupsByContainerId.ToDictionary(grRule => grRule.BehaviourRuleGroup.Uid);


            var newDbRuleGroupsDic = newDbRuleContext.DbRuleGroups.ToDictionary(x => x.BehaviourRuleGroup.Uid);

            var groupRuleUidsForRemove = new List<string>();
            // Example: stored {A, B} and new {B, C}: B is updated in place, C is added and A is
            // queued for removal.
            foreach (var newGroupRule in newDbRuleGroupsDic)
            {
                if (existDbRuleGroupsByContainerIdDic.ContainsKey(newGroupRule.Key))
                {
                    existDbRuleGroupsByContainerIdDic[newGroupRule.Key].BehaviourRuleGroup.UpdateRuleGroup(newGroupRule.Value.BehaviourRuleGroup);
                    existDbRuleGroupsByContainerIdDic[newGroupRule.Key].ConfigurationRuleGroupName = newGroupRule.Value.ConfigurationRuleGroupName;
                }
                else
                {
                    swsContext.DbRuleGroups.Add(newGroupRule.Value);
                }
            }
            // Keys are collected first and rows removed afterwards, so the dictionary is not
            // changed while it is being walked.
            foreach (var existGroupRule in existDbRuleGroupsByContainerIdDic)
            {
                if (!newDbRuleGroupsDic.ContainsKey(existGroupRule.Value.BehaviourRuleGroup.Uid))
                {
                    groupRuleUidsForRemove.Add(existGroupRule.Value.BehaviourRuleGroup.Uid);
                }
            }

            // This query is lazy and is evaluated inside RemoveRange against the list loaded at
            // the start.
            var groupRulesForRemove =
                existDbRuleGroupsByContainerId.Where(x => groupRuleUidsForRemove.Contains(x.BehaviourRuleGroup.Uid));
            swsContext.DbRuleGroups.RemoveRange(groupRulesForRemove);
        }

        protected void UpdateBlackListInContainer(ISwsContextBlackList swsContextBlackList, DbRuleContext newDbRuleContext)
        {
            var existDbBlackLists = swsContextBlackList.DbBlackListRecords.ToList();
            var existDbBlackListsDic = existDbBlackLists.ToDictionary(x => x.HashValue);


            // New records with a null hash are dropped and never reach the store in an update;
            // duplicate hashes throw ArgumentException.
            var newDbBlackListsDic = newDbRuleContext.DbBlackLists.Where(x => x.HashValue!=null).ToDictionary(x => x.HashValue);

            var blackListsUidsForRemove = new List<string>();
            foreach (var newDbBlackList in newDbBlackListsDic)
            {
                if (existDbBlackListsDic.ContainsKey(newDbBlackList.Key))
                {
                    // Existing rows keep their identity; only the fields copied by
                    // UpdateBlacklistRecord change.
                    existDbBlackListsDic[newDbBlackList.Key].UpdateBlacklistRecord(newDbBlackList.Value);
                }
                else
                {
                    //No CompanyId/ContainerId in BlackList
                    swsContextBlackList.DbBlackListRecords.Add(newDbBlackList.Value);
                }
            }
            foreach (var existDbBlackList in existDbBlackListsDic)
            {
                if (!newDbBlackListsDic.ContainsKey(existDbBlackList.Value.HashValue))
                {
                    blackListsUidsForRemove.Add(existDbBlackList.Value.HashValue);
                }
            }

            // Same staged removal as for rule groups: rows whose hash no longer appears in the new
            // list.
            var blackListsForRemove =
                existDbBlackLists.Where(x => blackListsUidsForRemove.Contains(x.HashValue));
            swsContextBlackList.DbBlackListRecords.RemoveRange(blackListsForRemove);
        }

        protected void UpdateWhiteListInContainer(ISwsContextWhiteList swsContextWhiteList, DbRuleContext newDbRuleContext)
        {
            var existDbWhiteLists = swsContextWhiteList.DbWhiteListRecords.ToList();
            var existDbWhiteListsDic = existDbWhiteLists.ToDictionary(x => x.HashValue);


            // Same null-hash filter and duplicate rule as for the black list.
            var newDbWhiteListsDic = newDbRuleContext.DbWhiteLists.Where(x => x.HashValue!=null).ToDictionary(x => x.HashValue);

            var whiteListsUidsForRemove = new List<string>();
            foreach (var newDbWhiteList in newDbWhiteListsDic)
            {
                if (existDbWhiteListsDic.ContainsKey(newDbWhiteList.Key))
                {
                    existDbWhiteListsDic[newDbWhiteList.Key].UpdateWhitelistRecord(newDbWhiteList.Value);
                }
                else
                {
                    //No CompanyId/ContainerId in WhiteList
                    swsContextWhiteList.DbWhiteListRecords.Add(newDbWhiteList.Value);
                }
            }
            foreach (var existDbWhiteList in existDbWhiteListsDic)
            {
                if (!newDbWhiteListsDic.ContainsKey(existDbWhiteList.Value.HashValue))
                {
                    whiteListsUidsForRemove.Add(existDbWhiteList.Value.HashValue);
                }
            }

            var whiteListsForRemove =
                existDbWhiteLists.Where(x => whiteListsUidsForRemove.Contains(x.HashValue));
            swsContextWhiteList.DbWhiteListRecords.RemoveRange(whiteListsForRemove);
        }

        protected void UpdateGrayListInContainer(ISwsContextGrayList swsContextGrayList, DbRuleContext newDbRuleContext)
        {
            var existDbGrayLists = swsContextGrayList.DbGrayListRecords.ToList();
            var existDbGrayListsDic = existDbGrayLists.ToDictionary(x => x.HashValue);


            // Same null-hash filter and duplicate rule as for the other lists.
            var newDbGrayListsDic = newDbRuleContext.DbGraysLists.Where(x => x.HashValue!=null).ToDictionary(x => x.HashValue);

            var grayListsUidsForRemove = new List<string>();
            foreach (var newDbGrayList in newDbGrayListsDic)
            {
                if (existDbGrayListsDic.ContainsKey(newDbGrayList.Key))
                {
                    existDbGrayListsDic[newDbGrayList.Key].UpdateGrayListRecord(newDbGrayList.Value);
                }
                else
                {
                    // Only newly added gray records are stamped with the current container id;
                    // updated ones go through UpdateGrayListRecord.
                    newDbGrayList.Value.ContainerId = SwsContainerInfo.ContainerId;
                    swsContextGrayList.DbGrayListRecords.Add(newDbGrayList.Value);
                }
            }
            foreach (var existDbGrayList in existDbGrayListsDic)
            {
                if (!newDbGrayListsDic.ContainsKey(existDbGrayList.Value.HashValue))
                {
                    grayListsUidsForRemove.Add(existDbGrayList.Value.HashValue);
                }
            }

            var grayListsForRemove =
                existDbGrayLists.Where(x => grayListsUidsForRemove.Contains(x.HashValue));
            swsContextGrayList.DbGrayListRecords.RemoveRange(grayListsForRemove);
        }

    }
}
