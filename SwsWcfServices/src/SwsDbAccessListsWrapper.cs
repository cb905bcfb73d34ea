using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SwsCommon;
using SwsCommon.Interfaces;
using SwsCommon.Models;
using SwsWcfServices.DBModels;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices
{
    /// <summary>
    /// Stores program records in white, black and gray lists keyed by executable hash, using a
    /// context built from the "SwsDbAccessListsConnection" connection string. Additions to the
    /// white and black lists are also logged through ISwsDbLogs.
    /// </summary>
    public class SwsDbAccessListsWrapper : ISwsDbAccessLists
    {
        #region Fields

        private readonly ISwsDbLogs _dbLogs;
        private const string ConnectionStringParam = "SwsDbAccessListsConnection";
        /// <summary>
        /// Every public method takes this lock around its context, so calls on one instance reach
        /// the database one at a time. Separate instances do not share the lock.
        /// </summary>
        private readonly object _swsDatabaseContextLocker = new();

        #endregion
    
        #region Constructors
    
        public SwsDbAccessListsWrapper(ISwsDbLogs dbLogs)
        {
            _dbLogs = dbLogs;
        }
    
        #endregion
    
        #region Methods
    
        /// <summary>
        /// Send db log of any event to database
        /// </summary>
        /// <param name="executablePath">Executable path</param>
        /// <param name="executableHashValue">Executable hash value from bytes type (not from serialized string)</param>
        /// <param name="eventType">Event type</param>
        private void SendLogToDb(string executablePath, byte[] executableHashValue, SwsEventTypes eventType)
        {
            // The hash is logged as lowercase hex without separators. For example, bytes 0xAB 0x01
            // become "ab01".
            string messageParameters = JsonConvert.SerializeObject(new MessageTable
            {
                Parameters =
                {
                    { ParameterType.Path, executablePath },
                    { ParameterType.Hash, BitConverter.ToString(executableHashValue).Replace("-", string.Empty).ToLower() }
                }
            });

            DbEvent dbEvent = new()
            {
                    MessageParameters = messageParameters,
                    EventType = (int) eventType,
                    DateTimeUTC = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };

            _dbLogs.AddDbEvent(dbEvent);
        }

        /// <summary>
        /// Add program to white list
        /// </summary>
        /// <param name="executablePath">Executable path</param>
        /// <param name="executableHashValue">Executable hash value</param>
        /// <param name="executableHashType">Executable hash type</param>
        public void AddProgramInWhiteList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType)
        {
            lock (_swsDatabaseContextLocker)
            {
                // A new context is created for each call, so no tracked entities carry over
                // between calls.
                using (SwsDatabaseContext db = new(ConnectionStringParam))
                {
                    db.WhiteListRecords.Add(new DbWhiteListRecord
                    {
                        ExecutablePath = executablePath,
                        ExecutableHashValue = executableHashValue,
                        ExecutableHashType = executableHashType
                    });

                    db.SaveChanges();
                }

                // The log is written after the context is disposed but still inside the lock, so
                // log entries follow the same order as the additions. If SaveChanges throws, no
                // log is sent.
                SendLogToDb(executablePath, executableHashValue, SwsEventTypes.AddedToWhiteListManual);
            }
        }

        /// <summary>
        /// Add program to black list
        /// </summary>
        /// <param name="executablePath">Executable path</param>
        /// <param name="executableHashValue">Executable hash value</param>
        /// <param name="executableHashType">Executable hash type</param>
        /// <param name="byAutoAnalyze">Added by manual (false) of automatic (true) analyze</param>
        public void AddProgramInBlackList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType, bool byAutoAnalyze)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (SwsDatabaseContext db = new(ConnectionStringParam))
                {
                    db.BlackListRecords.Add(new DbBlackListRecord
                    {
                        ExecutablePath = executablePath,
                        ExecutableHashValue = executableHashValue,
                        ExecutableHashType = executableHashType
                    });

                    db.SaveChanges();
                }

                // The event type records whether the entry came from automatic or manual analysis;
                // the stored record itself keeps no such flag.
                SendLogToDb(executablePath, executableHashValue, 
                    byAutoAnalyze ? SwsEventTypes.AddedToBlackListAutomatic : SwsEventTypes.AddedToBlackListManual);
            }
        }

        /// <summary>
        /// Add program to gray list
        /// </summary>
        /// <param name="executablePath">Executable path</param>
        /// <param name="executableHashValue">Executable hash value</param>
        /// <param name="executableHashType">Executable hash type</param>
        /// <param name="containerId">Container ID</param>
        public void AddProgramInGrayList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType, uint containerId)
        {
            lock (_swsDatabaseContextLocker)
            {
                using SwsDatabaseContext db = new(ConnectionStringParam);
                db.GrayListRecords.Add(new DbGrayListRecord
                {
                    ExecutablePath = executablePath,
                    ExecutableHashValue = executableHashValue,
                    ExecutableHashType = executableHashType,
                    ContainerId = containerId
                });

                // Unlike the white and black lists, additions to the gray list send no log event.
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Check existence of program in list
        /// </summary>
        /// <param name="executableHashValue">Executable hash value</param>
        /// <returns>Type of the access list holding the record, or null if it needs auto analyze</returns>
        public SwsAccessListTypes? CheckExistenceOfProgramInList(byte[] executableHashValue)
        {
            lock (_swsDatabaseContextLocker)
            {
                using SwsDatabaseContext db = new(ConnectionStringParam);
                
                // Black is checked before white and white before gray, so a hash stored in several
                // lists is reported by the first match only. Reordering these checks changes which
                // list wins.
                if (db.BlackListRecords.ToList()
                        .Where(x => x.ExecutableHashValue.SequenceEqual(executableHashValue)).ToList().Count != 0)
                {
                    return SwsAccessListTypes.Black;
                }

                if (db.WhiteListRecords.ToList()
                        .Where(x => x.ExecutableHashValue.SequenceEqual(executableHashValue)).ToList().Count != 0)
                {
                    return SwsAccessListTypes.White;
                }

                if (db.GrayListRecords.ToList()
                        .Where(x => x.ExecutableHashValue.SequenceEqual(executableHashValue)).ToList().Count != 0)
                {
                    return SwsAccessListTypes.Gray;
                }
            }

            // Null means the hash is in none of the three lists; per the summary, the caller
            // treats that as needing auto analyze.
            return null;
        }

        /// <summary>
        /// Delete program from list
        /// </summary>
        /// <param name="executableHashValue">Executable hash value</param>
        /// <param name="swsAccessListType">Access list type</param>
        public void DeleteProgramFromList(byte[] executableHashValue, SwsAccessListTypes swsAccessListType)
        {
            lock (_swsDatabaseContextLocker)
            {
                using SwsDatabaseContext db = new(ConnectionStringParam);
                // An access list type other than the three cases falls through and deletes
                // nothing.
                switch (swsAccessListType)
                {
                    case SwsAccessListTypes.Black:
                        // Matches are copied into a list first, so removing them does not change
                        // the sequence being iterated. Each removal is saved on its own, so an
                        // exception partway leaves the earlier removals committed.
                        foreach ( DbBlackListRecord blackListRecord in db.BlackListRecords.ToList()
                                     .Where(x => x.ExecutableHashValue.SequenceEqual(executableHashValue)).ToList() )
                        {
                            db.BlackListRecords.Remove(blackListRecord);
                            db.SaveChanges();
                        }

                        break;

                    case SwsAccessListTypes.White:
                        foreach ( DbWhiteListRecord whiteListRecord in db.WhiteListRecords.ToList()
                                     .Where(x => x.ExecutableHashValue.SequenceEqual(executableHashValue)).ToList() )
                        {
                            db.WhiteListRecords.Remove(whiteListRecord);
                            db.SaveChanges();
                        }
                        
                        break;

                    case SwsAccessListTypes.Gray:
                        foreach ( DbGrayListRecord grayListRecord in db.GrayListRecords.ToList()
                                     .Where(x => x.ExecutableHashValue.SequenceEqual(executableHashValue)).ToList() )
                        {
                            db.GrayListRecords.Remove(grayListRecord);
                            db.SaveChanges();
                        }
                        
                        break;
                }
            }
        }

        /// <summary>
        /// Get record container ID from gray list
        /// </summary>
        /// <param name="executableHashValue">Executable hash value</param>
        /// <returns>Container ID number in gray list</returns>
        public uint? GetRecordContainerIdFromGrayList(byte[] executableHashValue)
        {
            lock (_swsDatabaseContextLocker)
            {
                using SwsDatabaseContext db = new(ConnectionStringParam);
                
                List<DbGrayListRecord> foundedRecords = db.GrayListRecords.ToList()
                    .Where(x => x.ExecutableHashValue.SequenceEqual(executableHashValue)).ToList();

                // Stays null when no gray record matches the hash.
                uint? containerId = null;
                if ( foundedRecords.Any() )
                {
                    // Several gray records may share one hash; the smallest container ID among
                    // them is returned. For example, records with IDs 7 and 3 give 3.
                    containerId = (uint)foundedRecords.OrderBy(s => s.ContainerId).First().ContainerId;
                }

                return containerId;
            }
        }

        /// <summary>
        /// Get all records from black list
        /// </summary>
        /// <param name="totalCount">Total count of db black list records</param>
        /// <returns>Array of db black list records</returns>
        public DbBlackListRecord[] GetDbBlackListRecordsRange(out int totalCount)
        {
            lock (_swsDatabaseContextLocker)
            {
                using SwsDatabaseContext db = new(ConnectionStringParam);
                var swsBlackList = db.BlackListRecords.ToArray();
                // totalCount always equals the array length, because the whole table is returned
                // with no paging.
                totalCount = swsBlackList.Count();

                return swsBlackList;
            }
        }

        /// <summary>
        /// Get all records from white list
        /// </summary>
        /// <param name="totalCount">Total count of db white list records</param>
        /// <returns>Array of db white list records</returns>
        public DbWhiteListRecord[] GetDbWhiteListRecordsRange(out int totalCount)
        {
            lock (_swsDatabaseContextLocker)
            {
                using SwsDatabaseContext db = new(ConnectionStringParam);
                var swsWhiteList = db.WhiteListRecords.ToArray();
                totalCount = swsWhiteList.Count();

                return swsWhiteList;
            }
        }

        #endregion
    }
}
