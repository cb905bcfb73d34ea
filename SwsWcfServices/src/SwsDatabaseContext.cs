/*
 * Maps the service's entities onto an Entity Framework 6 database. The DbSet properties expose
 * tables of tracks, events, sessions, per-session events, rules, rule groups and three executable
 * lists. OnModelCreating fixes their table names, keys, required columns and foreign keys; EF
 * builds this model once per context type and caches it for all queries and saves. Both
 * constructors switch off database initialization, so the schema must already exist. Only the
 * connection-string constructor logs SQL to the console.
 */
using SwsCommon;
using SwsCommon.Interfaces;
using SwsWcfServices.DBModels;
using System;
using System.Data.Common;
using System.Data.Entity;
namespace SwsWcfServices
{
    public class SwsDatabaseContext : DbContext
    {
        /// <summary>
        /// A null argument falls back to "DefaultConnection", which EF treats as a
        /// connection-string name or a database name.
        /// </summary>
        public SwsDatabaseContext(string nameOrConnectionString = null) : base(nameOrConnectionString ?? "DefaultConnection")
        {
            // Passing null turns off EF's database initializer for this context type, so no
            // database is created or checked against the model. A schema that differs shows up as
            // errors from queries and saves instead.
            Database.SetInitializer<SwsDatabaseContext>(null);

            // Every SQL statement and log message EF produces for this instance goes to standard
            // output.
            Database.Log = s => Console.WriteLine(s);
        }

        /// <summary>
        /// Wraps an existing connection. When ownConnection is true the context disposes the
        /// connection with itself; otherwise the caller keeps ownership. This path sets no SQL log.
        /// </summary>
        public SwsDatabaseContext(DbConnection connection, bool ownConnection) : base(connection, ownConnection) 
        {
            Database.SetInitializer<SwsDatabaseContext>(null);
        }

        public DbSet<DbEventOfSession> EventsOfSessions { get; set; }
        public DbSet<DbTrack> Tracks { get; set; }
        public DbSet<DbEvent> Events { get; set; }
        public DbSet<DbSession> Sessions { get; set; }
        public DbSet<DbRule> Rules { get; set; }
        public DbSet<DbRuleGroup> RuleGroups { get; set; }
        public DbSet<DbBlackListRecord> BlackListRecords { get; set; }
        public DbSet<DbWhiteListRecord> WhiteListRecords { get; set; }
        public DbSet<DbGrayListRecord> GrayListRecords { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Every rule must belong to a group through DbRuleGroupId, and deleting a group makes
            // the database delete its rules as well.
            modelBuilder.Entity<DbRuleGroup>().HasMany(ruleGroup => ruleGroup.DbRulesInGroup)
                .WithRequired(rule => rule.DbRuleGroup)
                .HasForeignKey(rule => rule.DbRuleGroupId)
                .WillCascadeOnDelete(true);

            modelBuilder.Entity<DbTrack>()
                .ToTable("Tracks")
                .HasKey(track => track.Id);

            modelBuilder.Entity<DbTrack>()
                .Property(track => track.DateTimeBeginUTC)
                .IsRequired();

            modelBuilder.Entity<DbEvent>()
                .ToTable("Events")
                .HasKey(ev => ev.Id);

            modelBuilder.Entity<DbEvent>()
                .Property(ev => ev.DateTimeUTC)
                .IsRequired();

            // An event may exist without a track, since TrackId may be null in this optional link.
            // Deleting a track does not cascade to its events.
            modelBuilder.Entity<DbTrack>()
                .HasMany(track => track.DbEventsInTrack)
                .WithOptional(ev => ev.DbTrack)
                .HasForeignKey(ev => ev.TrackId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<DbSession>()
                .ToTable("Sessions")
                .HasKey(session => session.Id);

            modelBuilder.Entity<DbSession>()
                .Property(session => session.TrackId)
                .IsRequired();

            // This unique index on TrackId, together with the required track link below, allows at
            // most one session per track.
            modelBuilder.Entity<DbSession>()
                .HasIndex(session => session.TrackId)
                .IsUnique();

            modelBuilder.Entity<DbSession>()
                .Property(session => session.ExecutablePath)
                .IsRequired();

            modelBuilder.Entity<DbSession>()
                .Property(session => session.CreationReason)
                .IsRequired();

            modelBuilder.Entity<DbSession>()
                .Property(session => session.DateTimeBeginUTC)
                .IsRequired();

            modelBuilder.Entity<DbSession>()
                .Property(session => session.IsHidden)
                .IsRequired();

            // Every session needs a track. Deleting a track is not cascaded to its session, so the
            // session has to be removed first.
            modelBuilder.Entity<DbTrack>()
                .HasMany(track => track.DbSessionsInTrack)
                .WithRequired(session => session.DbTrack)
                .HasForeignKey(session => session.TrackId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<DbEventOfSession>()
                .ToTable("EventsOfSessions")
                .HasKey(eventOfSession => eventOfSession.Id);

            modelBuilder.Entity<DbEventOfSession>()
                .Property(eventOfSession => eventOfSession.SessionId)
                .IsRequired();

            modelBuilder.Entity<DbEventOfSession>()
                .Property(eventOfSession => eventOfSession.PID)
                .IsRequired();

            modelBuilder.Entity<DbEventOfSession>()
                .Property(eventOfSession => eventOfSession.RuleTypeId)
                .IsRequired();

            modelBuilder.Entity<DbEventOfSession>()
                .Property(eventOfSession => eventOfSession.Access)
                .IsRequired();

            modelBuilder.Entity<DbEventOfSession>()
                .Property(eventOfSession => eventOfSession.Action)
                .IsRequired();

            modelBuilder.Entity<DbEventOfSession>()
                .Property(eventOfSession => eventOfSession.Status)
                .IsRequired();

            modelBuilder.Entity<DbEventOfSession>()
                .Property(eventOfSession => eventOfSession.Weight)
                .IsRequired();

            // Per-session events must reference a session. With no cascade, a session's events
            // must be deleted before the session itself.
            modelBuilder.Entity<DbSession>()
                .HasMany(session => session.DbEventsInSession)
                .WithRequired(eventOfSession => eventOfSession.DbSession)
                .HasForeignKey(eventOfSession => eventOfSession.SessionId)
                .WillCascadeOnDelete(false);

            // Each list table is keyed by the executable's hash value, so one list holds at most
            // one record per hash. The same hash can still appear in different lists, because they
            // are separate tables.
            modelBuilder.Entity<DbBlackListRecord>()
                .ToTable("BlackList")
                .HasKey(dbBlackListRecord => dbBlackListRecord.ExecutableHashValue);

            modelBuilder.Entity<DbBlackListRecord>()
                .Property(dbBlackListRecord => dbBlackListRecord.ExecutablePath)
                .IsRequired();

            modelBuilder.Entity<DbBlackListRecord>()
                .Property(dbBlackListRecord => dbBlackListRecord.ExecutableHashValue)
                .IsRequired();

            modelBuilder.Entity<DbBlackListRecord>()
                .Property(dbBlackListRecord => dbBlackListRecord.ExecutableHashType)
                .IsRequired();

            modelBuilder.Entity<DbWhiteListRecord>()
                .ToTable("WhiteList")
                .HasKey(dbWhiteListRecord => dbWhiteListRecord.ExecutableHashValue);

            modelBuilder.Entity<DbWhiteListRecord>()
                .Property(dbWhiteListRecord => dbWhiteListRecord.ExecutablePath)
                .IsRequired();

            modelBuilder.Entity<DbWhiteListRecord>()
                .Property(dbWhiteListRecord => dbWhiteListRecord.ExecutableHashValue)
                .IsRequired();

            modelBuilder.Entity<DbWhiteListRecord>()
                .Property(dbWhiteListRecord => dbWhiteListRecord.ExecutableHashType)
                .IsRequired();

            modelBuilder.Entity<DbGrayListRecord>()
                .ToTable("GrayList")
                .HasKey(dbGrayListRecord => dbGrayListRecord.ExecutableHashValue);

            modelBuilder.Entity<DbGrayListRecord>()
                .Property(dbGrayListRecord => dbGrayListRecord.ExecutablePath)
                .IsRequired();

            modelBuilder.Entity<DbGrayListRecord>()
                .Property(dbGrayListRecord => dbGrayListRecord.ExecutableHashValue)
                .IsRequired();

            modelBuilder.Entity<DbGrayListRecord>()
                .Property(dbGrayListRecord => dbGrayListRecord.ExecutableHashType)
                .IsRequired();

            // Of the three lists, only the gray list also requires a ContainerId on every record.
            modelBuilder.Entity<DbGrayListRecord>()
                .Property(dbGrayListRecord => dbGrayListRecord.ContainerId)
                .IsRequired();
        }
    }
}
