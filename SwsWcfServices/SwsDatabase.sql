-- Schema of the service's database: the tables and keys of SwsDatabaseContext, for SQLite.
-- Entity Framework never creates or migrates it, so the setup creates the database file named
-- in the connection strings from this script. The analysis looks up the "Default" rule group.

CREATE TABLE "Tracks" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "DateTimeBeginUTC" INTEGER NOT NULL
);

CREATE TABLE "Events" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "TrackId" INTEGER REFERENCES "Tracks" ("Id"),
    "EventType" INTEGER NOT NULL,
    "MessageParameters" TEXT,
    "DateTimeUTC" INTEGER NOT NULL
);

CREATE TABLE "Sessions" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ContainerID" INTEGER,
    "TrackId" INTEGER NOT NULL REFERENCES "Tracks" ("Id"),
    "ExecutablePath" TEXT NOT NULL,
    "CmdParameters" TEXT,
    "CreationReason" INTEGER NOT NULL,
    "ExtendedProperties" TEXT,
    "DateTimeBeginUTC" INTEGER NOT NULL,
    "DateTimeStartUTC" INTEGER,
    "DateTimeEndUTC" INTEGER,
    "IsHidden" INTEGER NOT NULL,
    "BehaviourState" TEXT
);
CREATE UNIQUE INDEX "IX_TrackId" ON "Sessions" ("TrackId");

CREATE TABLE "EventsOfSessions" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "SessionId" INTEGER NOT NULL REFERENCES "Sessions" ("Id"),
    "PID" INTEGER NOT NULL,
    "RuleTypeId" INTEGER NOT NULL,
    "Access" INTEGER NOT NULL,
    "Weight" INTEGER NOT NULL,
    "Action" INTEGER NOT NULL,
    "Status" INTEGER NOT NULL,
    "ProcessName" TEXT,
    "ObjectName" TEXT,
    "SysTime" INTEGER NOT NULL
);

CREATE TABLE "DbRuleGroups" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "GroupName" TEXT,
    "MaxWeight" INTEGER NOT NULL
);

CREATE TABLE "DbRules" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "SessionId" INTEGER NOT NULL,
    "RuleTypeId" INTEGER NOT NULL,
    "Actions" BLOB,
    "Weights" TEXT,
    "ObjectName" TEXT,
    "DbRuleGroupId" INTEGER NOT NULL REFERENCES "DbRuleGroups" ("Id") ON DELETE CASCADE
);

CREATE TABLE "BlackList" (
    "ExecutableHashValue" BLOB NOT NULL PRIMARY KEY,
    "ExecutablePath" TEXT NOT NULL,
    "ExecutableHashType" INTEGER NOT NULL
);

CREATE TABLE "WhiteList" (
    "ExecutableHashValue" BLOB NOT NULL PRIMARY KEY,
    "ExecutablePath" TEXT NOT NULL,
    "ExecutableHashType" INTEGER NOT NULL
);

CREATE TABLE "GrayList" (
    "ExecutableHashValue" BLOB NOT NULL PRIMARY KEY,
    "ExecutablePath" TEXT NOT NULL,
    "ExecutableHashType" INTEGER NOT NULL,
    "ContainerId" INTEGER NOT NULL
);

INSERT INTO "DbRuleGroups" ("GroupName", "MaxWeight") VALUES ('Default', 100);
