-- Stand-in forum database: the Dvbbs forum's tables that Minedor's forum user sync reads and writes
-- (web.config BBSDataSource names it; admin/dvbbsuserlist.aspx imports its users, admin/goaskusertrans.aspx
-- exports Minedor's members into it). start.sh creates App_Data/dvbbs.db from this file when it is missing.
-- Dates are text, as the sync writes them (DateTime.Now.ToString()).
CREATE TABLE [Dv_User] (
  [UserID]       INTEGER       PRIMARY KEY,
  [UserName]     NVARCHAR(50)  NOT NULL COLLATE NOCASE UNIQUE,
  [UserPassword] NVARCHAR(50)  NOT NULL COLLATE NOCASE DEFAULT '',
  [UserEmail]    NVARCHAR(100) NOT NULL DEFAULT '',
  [UserPost]     INT           NOT NULL DEFAULT 0,
  [UserTopic]    INT           NOT NULL DEFAULT 0,
  [UserSign]     TEXT          NOT NULL DEFAULT '',
  [UserSex]      INT           NOT NULL DEFAULT 1,
  [UserFace]     NVARCHAR(200) NOT NULL DEFAULT '',
  [UserWidth]    INT           NOT NULL DEFAULT 32,
  [UserHeight]   INT           NOT NULL DEFAULT 32,
  [UserIM]       NVARCHAR(200) NOT NULL DEFAULT '',
  [JoinDate]     NVARCHAR(50)  NOT NULL DEFAULT '',
  [LastLogin]    NVARCHAR(50)  NOT NULL DEFAULT '',
  [UserLogins]   INT           NOT NULL DEFAULT 0,
  [UserViews]    INT           NOT NULL DEFAULT 0,
  [LockUser]     INT           NOT NULL DEFAULT 0,
  [UserClass]    NVARCHAR(50)  NOT NULL DEFAULT '',
  [UserGroup]    NVARCHAR(50)  NOT NULL DEFAULT '',
  [userWealth]   INT           NOT NULL DEFAULT 0,
  [userEP]       INT           NOT NULL DEFAULT 0,
  [userCP]       INT           NOT NULL DEFAULT 0,
  [UserQuesion]  NVARCHAR(100) NOT NULL DEFAULT '',
  [UserAnswer]   NVARCHAR(100) NOT NULL DEFAULT '',
  [TitlePic]     NVARCHAR(100) NOT NULL DEFAULT '',
  [UserGroupID]  INT           NOT NULL DEFAULT 4,
  [UserMoney]    INT           NOT NULL DEFAULT 0,
  [UserTicket]   INT           NOT NULL DEFAULT 0
);
CREATE TABLE [Dv_Setup] (
  [Forum_UserNum]  INT          NOT NULL DEFAULT 0,
  [Forum_lastUser] NVARCHAR(50) NOT NULL DEFAULT ''
);
-- the forum's members before the sync (passwords stored as the forum stores them: 16 hex of MD5, here of 'dvpass1')
INSERT INTO [Dv_User] ([UserName], [UserPassword], [UserEmail], [JoinDate], [UserQuesion], [UserAnswer], [UserClass])
  VALUES ('dvforum1', '99b3ca4f5de5e847', 'dvforum1@localhost', '2008-01-01 00:00:00', '', '', '新手上路');
INSERT INTO [Dv_User] ([UserName], [UserPassword], [UserEmail], [JoinDate], [UserQuesion], [UserAnswer], [UserClass])
  VALUES ('dvforum2', '99b3ca4f5de5e847', 'dvforum2@localhost', '2008-01-02 00:00:00', '', '', '新手上路');
INSERT INTO [Dv_Setup] ([Forum_UserNum], [Forum_lastUser]) VALUES (2, 'dvforum2');
