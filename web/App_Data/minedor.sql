-- Minedor问吧: schema and seed rows of the site database (SQLite).
-- start.sh makes App_Data/minedor.db from this file with sqlite3 when the database is missing.
--
-- Declared types decide the .NET type Mono.Data.Sqlite hands back:
--   INT -> Int32 (ids and counters the code casts or parses as int), BIT -> Boolean,
--   SMALLINT -> Int16, TINYINT -> Byte, DATETIME -> DateTime, FLOAT -> Double (money the code keeps as double/float),
--   NVARCHAR/TEXT -> String.
-- Dates are stored as ISO text 'yyyy-MM-dd HH:mm:ss'; '2001-01-01 00:00:00' stands for "not set" (the admin pages show it as ----).
-- Names and keys that SQL Server/Access compared case-insensitively are COLLATE NOCASE.
-- "NOT NULL ON CONFLICT REPLACE DEFAULT x": a NULL written by an INSERT or UPDATE (an entity property left unset) is stored as x.
-- User_Point.ID, which its INSERT leaves out, is filled by an AFTER INSERT trigger with max+1, so it still reads back as Int32.

PRAGMA encoding = 'UTF-8';
BEGIN TRANSACTION;

-------------------------------------------------------------------------------------------------
-- Members
-------------------------------------------------------------------------------------------------

-- 会员 (User_MstRul.InsertEntity column order; RealNameChk and AdminIntro are written by UpdateEntity only)
CREATE TABLE [User_Mst] (
  [UserID]          NVARCHAR(12)  NOT NULL COLLATE NOCASE UNIQUE,
  [Username]        NVARCHAR(50)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [RoleID]          INT           NOT NULL ON CONFLICT REPLACE DEFAULT 1,
  [LoginPwd]        NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [PayPwd]          NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Realname]        NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Nominater]       NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [Mail]            NVARCHAR(100) NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [IsInceptMail]    BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Sex]             SMALLINT      NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Birthday]        DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [GetMoneyID]      INT           NOT NULL ON CONFLICT REPLACE DEFAULT -1,
  [GetMoneyRemark]  NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [CardType]        INT           NOT NULL ON CONFLICT REPLACE DEFAULT -1,
  [CardID]          NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsAuthedCard]    BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Question]        NVARCHAR(100) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Answer]          NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TaskSignNum]     INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [TaskJoinNum]     INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [TaskPublishNum]  INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [EPoint]          INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Phone]           NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Mobel]           NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsAuthedMobel]   BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [IsInceptMMS]     BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Province]        NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [City]            NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [Area]            NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Address]         NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Postcode]        NVARCHAR(10)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [HomePage]        NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Head]            NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [MSN]             NVARCHAR(100) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [QQ]              NVARCHAR(20)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsKeepSecret]    TINYINT       NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Remark]          TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [RegTime]         DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [LoginTime]       DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [LoginTimes]      INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [AuditTime]       DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [Auditer]         NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [AuditState]      SMALLINT      NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [IsAdmin]         BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [IsForbidden]     BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [IsDelete]        TINYINT       NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [DeleteTime]      DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [ClassBelong]     NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [TagNo]           NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TagUserID]       NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Realchecktype]   INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [LaskUserIP]      NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TitlePoint]      INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [RealNameChk]     INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [AdminIntro]      BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 会员组 (Model: comma list of right keys, compared lower-cased with User_RightFac.IsRightByUser)
CREATE TABLE [User_Role] (
  [RoleID]    INT           NOT NULL PRIMARY KEY,
  [Name]      NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Model]     TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TitlePic]  NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 权限关键字
CREATE TABLE [User_Right] (
  [Right]  NVARCHAR(50) NOT NULL COLLATE NOCASE PRIMARY KEY,
  [Name]   NVARCHAR(50) NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 会员等级 (the grade of a member is the row with the highest Point <= his EPoint)
CREATE TABLE [User_Grade] (
  [GradeID]  INT           NOT NULL PRIMARY KEY,
  [Name]     NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Point]    INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [SignPic]  NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 积分明细 (the INSERT leaves ID out; ChangeLeavl 1 = does not count toward TitlePoint)
CREATE TABLE [User_Point] (
  [ID]           INT           PRIMARY KEY,
  [Username]     NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [Point]        INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Remark]       NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [CreateTime]   DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [ChangeLeavl]  INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TRIGGER [User_Point_ID] AFTER INSERT ON [User_Point] WHEN NEW.[ID] IS NULL
BEGIN
  UPDATE [User_Point] SET [ID] = (SELECT IFNULL(MAX([ID]), 0) + 1 FROM [User_Point]) WHERE rowid = NEW.rowid;
END;

-- 站内短信 (GoodsID is only read: usermsglist filters on it)
CREATE TABLE [User_Msg] (
  [ID]            INT           NOT NULL PRIMARY KEY,
  [Username]      NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [UsernameFrom]  NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [Title]         NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Content]       TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [CreateTime]    DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [IsBrowsered]   BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [BrowserTime]   DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [IsDelete]      TINYINT       NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [DeleteTime]    DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [MsgType]       INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [UserIP]        NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [GoodsID]       INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 投诉 (AuditState: Dictionary group 41; LodedExplain is written by UpdateEntity only)
CREATE TABLE [User_Lod] (
  [ID]             INT           NOT NULL PRIMARY KEY,
  [Username]       NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [UsernameLoded]  NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [Title]          NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Content]        TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [CreateTime]     DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [AuditState]     SMALLINT      NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [AuditRemark]    TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [AuditTime]      DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [IsDelete]       INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [DeleteTime]     DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [LodedExplain]   TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 收藏夹
CREATE TABLE [User_Fav] (
  [ID]          INT           NOT NULL PRIMARY KEY,
  [Username]    NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [Title]       NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [FavURL]      NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsDelete]    INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [DeleteTime]  DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [CreateTime]  DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00'
);

-------------------------------------------------------------------------------------------------
-- Questions and answers
-------------------------------------------------------------------------------------------------

-- 问题 (AskContentID: CreateID.getlongTimeid; AskState: Dictionary group 400)
CREATE TABLE [IAskContent] (
  [AskContentID]    NVARCHAR(20)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [UserName]        NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [AskTime]         DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [AskTitle]        NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [AskContent]      TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [AskState]        INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [LastUpdate]      DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [DelFlag]         BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [DelTime]         DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [AskIntegral]     INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [ViewCount]       INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [AskClass]        NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [IsTitle]         BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Comment]         TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsOverClose]     BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [VoteYes]         INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [VoteNo]          INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [BestAnswer]      TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [AnswerUserName]  NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [PowerUserName]   NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [UserIP]          NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [BestAnswerIP]    NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsSendMail]      INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 回答 (AnswerID: CreateID.getlongTimeid)
CREATE TABLE [IAskAnswer] (
  [AnswerID]       NVARCHAR(20)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [UserName]       NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [AnswerTime]     DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [IAskContentID]  NVARCHAR(20)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [AnswerContent]  TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [DelFlag]        BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [DelTime]        DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [RefURL]         NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsBest]         BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [UserIP]         NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 评论 (AppType 0: IAskContentID holds a Usershare.Shareid; 1: an AskContentID)
CREATE TABLE [IAskApp] (
  [AppID]          INT           NOT NULL PRIMARY KEY,
  [UserName]       NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [AppTime]        DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [IAskContentID]  NVARCHAR(20)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [AppContent]     TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [AppType]        INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [UserIP]         NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 问题分类. Column order is that of Iask_CatRul's INSERT: the tree builders of Iask_CatFac copy the first 13 columns by position.
-- Roots have ParentID '000000'; CatPath is the comma list of ids from the root; empty UserGroupCanAsk/Answer = every role.
CREATE TABLE [Iask_Cat] (
  [IaskCatID]           NVARCHAR(6)   NOT NULL COLLATE NOCASE PRIMARY KEY,
  [ParentID]            NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '000000' COLLATE NOCASE,
  [IaskCatName]         NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IaskCatCode]         NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [CatPath]             NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [IsShow]              BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 1,
  [TepID]               INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [IaskNum]             INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [MetaKeyword]         NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [MetaDes]             NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Pri]                 INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Remark]              TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [CreateTime]          DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [UserGroupCanAsk]     NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [UserGroupCanAnswer]  NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [OnlyPowerUser]       INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [CartAd]              NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [AskAd]               NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [ShareAd]             NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE
);

-- 专家 (PowerUserClass holds an IAskPowerUserClass.PowerClassName; BestClass a comma list of IaskCatID)
CREATE TABLE [IAskPowerUser] (
  [PowerUserName]   NVARCHAR(50)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [BestClass]       NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [PowerUserIntro]  TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [PowerUserPic]    NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsAudit]         BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [AuditTime]       DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [AdminIntro]      BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Comment]         NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [PowerUserClass]  NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE
);

-- 专家类别
CREATE TABLE [IAskPowerUserClass] (
  [PID]                INT           NOT NULL PRIMARY KEY,
  [PowerClassName]     NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [PowerClassPic]      NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [PowerClassSummary]  TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 专题
CREATE TABLE [IAsk_Topic] (
  [TopicID]            NVARCHAR(6)   NOT NULL COLLATE NOCASE PRIMARY KEY,
  [TopicTitle]         NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TopicSummary]       TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TopicManager]       NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [TopicManagerIntro]  TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TopicManagerPic]    NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TopicPic]           NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [CreateTime]         DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [TopicColor]         NVARCHAR(20)  NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 专题的子栏目
CREATE TABLE [IAsk_SubTopic] (
  [SubTopicId]       NVARCHAR(6)   NOT NULL COLLATE NOCASE PRIMARY KEY,
  [SubTopicImg]      NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [SubTopicTitle]    NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [SubTopicSummary]  TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [SubTopicKeyWord]  NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TopicID]          NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [SortID]           INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 子栏目的条目
CREATE TABLE [IAsk_SubTopicItem] (
  [SubTopicItemID]    INT           NOT NULL PRIMARY KEY,
  [SubTopicAskTitle]  NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [SubTopicAskLink]   NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [SubTopicId]        NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [SortID]            INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 搜索分词词典 (the code writes the name both as IAskChar and IaskChar; SQLite names ignore case)
CREATE TABLE [IaskChar] (
  [IaskCharText]  NVARCHAR(50) NOT NULL COLLATE NOCASE PRIMARY KEY
);

-- 共享资料 (ShareType: the file extension)
CREATE TABLE [Usershare] (
  [Shareid]        INT           NOT NULL PRIMARY KEY,
  [Username]       NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [ShareTitle]     NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [ShareTime]      DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [ShareComment]   TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [ShareFile]      NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [ViewCount]      INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Downloadcount]  INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [VoteYes]        INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [VoteNo]         INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [DownLoadPoint]  INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [AdminIntro]     BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [IsAudit]        BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [IaskCat]        NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [ShareType]      NVARCHAR(10)  NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-------------------------------------------------------------------------------------------------
-- Ads, links, articles
-------------------------------------------------------------------------------------------------

-- 广告 (AdverType 0: keyword ad, 1: ad in an AdverArea; CatIdList: comma list of IaskCatID)
CREATE TABLE [Adver] (
  [AdverID]      INT           NOT NULL PRIMARY KEY,
  [AdverText]    TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [AddTime]      DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [Remark]       TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [AdverTitle]   NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [OrderId]      INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [AdverType]    INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [CatIdList]    NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [AdverAreaID]  NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE
);

-- 广告位
CREATE TABLE [AdverArea] (
  [AdverAreaID]       NVARCHAR(6)   NOT NULL COLLATE NOCASE PRIMARY KEY,
  [AdverDefaultText]  TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [AdverAreaTitle]    NVARCHAR(100) NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 友情链接 (LinksRul is not in the repo: LinkID is filled when its INSERT leaves it out)
CREATE TABLE [Links] (
  [LinkID]    INT           PRIMARY KEY,
  [LinkText]  NVARCHAR(100) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [LinkURL]   NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Logo]      NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsAudit]   BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [AddTime]   DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00'
);

-- 文章分类
CREATE TABLE [Article_Cat] (
  [ArtCatID]    NVARCHAR(6)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [ArtCatName]  NVARCHAR(50) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [ParentID]    NVARCHAR(6)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [IsLock]      BIT          NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 文章 (Article_MstRul is not in the repo: ArtID is filled when its INSERT leaves it out)
CREATE TABLE [Article_Mst] (
  [ArtID]        INT           PRIMARY KEY,
  [ArtCatID]     NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [Title]        NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Content]      TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [CreateTime]   DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [IsDelete]     INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [OutUrl]       NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Username]     NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [ArtTitleImg]  NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [ArtSummery]   TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-------------------------------------------------------------------------------------------------
-- Gift shop
-------------------------------------------------------------------------------------------------

-- 礼品类别
CREATE TABLE [Shop_ptype] (
  [ptypeid]    NVARCHAR(6)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [ptypename]  NVARCHAR(50) NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 礼品 (goodsstate: Dictionary group 300; ptype: a Shop_ptype.ptypeid)
CREATE TABLE [Shop_pgoods] (
  [pid]         NVARCHAR(12)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [num]         INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [producer]    NVARCHAR(100) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [tel]         NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [comment]     TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [detail]      TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [pic]         NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [ptype]       NVARCHAR(6)   NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [price]       FLOAT         NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [delflag]     BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [deltime]     DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [addtime]     DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [goodsstate]  INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [goodsName]   NVARCHAR(100) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [viewCount]   INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 礼品价格 (one row per role; userroleid 1 is the price for everyone)
CREATE TABLE [Shop_pprice] (
  [ppriceid]    INT          NOT NULL PRIMARY KEY,
  [ppid]        NVARCHAR(12) NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [userroleid]  INT          NOT NULL ON CONFLICT REPLACE DEFAULT 1,
  [point]       INT          NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [price]       FLOAT        NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 送货方式
CREATE TABLE [Shop_sendtype] (
  [psendid]      INT           NOT NULL PRIMARY KEY,
  [sendtype]     NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [psenddetail]  TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [psendmoney]   FLOAT         NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 订单 (porderid: yyyyMMdd + P + 11 digits; orderstate: Dictionary group 250; sendtype: the name of the Shop_sendtype)
CREATE TABLE [Shop_porder] (
  [porderid]     NVARCHAR(20)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [username]     NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [tel]          NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [address]      NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [postcode]     NVARCHAR(10)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [comment]      TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [IsneedTick]   BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [tickcontent]  NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [realname]     NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [sendtype]     NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [sendmoney]    FLOAT         NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [pointsum]     INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [moneysum]     FLOAT         NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [orderstate]   INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [addtime]      DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00',
  [delflag]      BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [deltime]      DATETIME      NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00'
);

-- 购物车和订单明细 (pdetailstate 0: in the cart, 1: ordered; Shop_pordertailRul is not in the repo:
-- pdetailid is filled when its INSERT leaves it out)
CREATE TABLE [Shop_pordertail] (
  [pdetailid]     INT           PRIMARY KEY,
  [username]      NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [pgoodsid]      NVARCHAR(12)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [num]           INT           NOT NULL ON CONFLICT REPLACE DEFAULT 1,
  [point]         INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [money]         FLOAT         NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [pdetailstate]  INT           NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [porderid]      NVARCHAR(20)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [delflag]       BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-------------------------------------------------------------------------------------------------
-- Site settings and texts
-------------------------------------------------------------------------------------------------

-- 模板 (Type 0: style directory under template/, 1: category list template; TemplateRul is not in the repo:
-- TepID is filled when its INSERT leaves it out)
CREATE TABLE [Template] (
  [TepID]      INT           PRIMARY KEY,
  [TepName]    NVARCHAR(50)  NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [TepUrl]     NVARCHAR(100) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Type]       SMALLINT      NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [IsDefault]  BIT           NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 系统参数: one row per property of SystemConfig (exact names; an unknown name breaks every page)
CREATE TABLE [Parameter] (
  [ParamName]   NVARCHAR(50) NOT NULL COLLATE NOCASE PRIMARY KEY,
  [ParamValue]  TEXT         NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 字典: ParentID is the group (the DectionaryValue enum of BusRule), KeyName the label, KeyValue the stored value
CREATE TABLE [Dictionary] (
  [ID]        INT          NOT NULL PRIMARY KEY,
  [ParentID]  INT          NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [KeyName]   NVARCHAR(50) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [KeyValue]  NVARCHAR(50) NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [Pri]       INT          NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- 系统提示 (sysinfo.aspx?id=InfoID; Redirect: '' stays on the page, 'prev' goes back, otherwise a URL where {aid} is replaced)
CREATE TABLE [Sysalert] (
  [InfoID]       INT           NOT NULL PRIMARY KEY,
  [InfoTitle]    NVARCHAR(100) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [InfoContent]  TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Redirect]     NVARCHAR(255) NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 邮件模板 (MailTemplateFac.BulidmailContent replaces {username}, {password} and {url})
CREATE TABLE [MailTemplate] (
  [MailID]       NVARCHAR(6)   NOT NULL COLLATE NOCASE PRIMARY KEY,
  [MailTitle]    NVARCHAR(200) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [MailContent]  TEXT          NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 系统日志 (Type: Dictionary group 12; LogRul is not in the repo: ID is filled when its INSERT leaves it out)
CREATE TABLE [Log] (
  [ID]          INT      PRIMARY KEY,
  [Type]        INT      NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [Content]     TEXT     NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [CreateTime]  DATETIME NOT NULL ON CONFLICT REPLACE DEFAULT '2001-01-01 00:00:00'
);

-- 省份 (Province_ID: P + 5 digits, CreateID.GetStringID)
CREATE TABLE [Area_Province] (
  [Province_ID]          NVARCHAR(6)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [ProvinceChineseName]  NVARCHAR(50) NOT NULL ON CONFLICT REPLACE DEFAULT ''
);

-- 城市 (City_ID: C + 5 digits)
CREATE TABLE [Area_City] (
  [City_ID]          NVARCHAR(6)  NOT NULL COLLATE NOCASE PRIMARY KEY,
  [CityChineseName]  NVARCHAR(50) NOT NULL ON CONFLICT REPLACE DEFAULT '',
  [Province_ID]      NVARCHAR(6)  NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE
);

-- 任务评价 (read only by User_MstFac.GetUserApps, which nothing calls)
CREATE TABLE [task_dare] (
  [username]   NVARCHAR(50) NOT NULL ON CONFLICT REPLACE DEFAULT '' COLLATE NOCASE,
  [tasktype]   INT          NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [auditstate] INT          NOT NULL ON CONFLICT REPLACE DEFAULT 0,
  [apprise]    INT          NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-------------------------------------------------------------------------------------------------
-- Seed rows
-------------------------------------------------------------------------------------------------

-- default style: template/default/ (TemplateFac.GetDefaultFloarEntity: Type 0, IsDefault 1)
INSERT INTO [Template] ([TepID], [TepName], [TepUrl], [Type], [IsDefault]) VALUES (1, '默认', 'default', 0, 1);

-- one row per SystemConfig property (bool: 0/1; DefaultUserRole: a RoleID; EmailSmtpPort is set by start.sh)
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('AllowReg', '1');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('AutoRegFinish', '1');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('DefaultUserRole', '1');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('HasLoginNumber', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('PauseRegPage', '');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('PointReg', '20');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('PointIntro', '10');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('PointLogin', '2');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('RegText', '欢迎注册Minedor问吧。<br/>请遵守国家法律法规,文明提问、文明回答;不得发布违法、广告、人身攻击等内容。<br/>您发布的内容由您本人负责,本站有权删除违反以上约定的内容。');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('IaskMaxDay', '15');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('UploadSize', '1024');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('UploadType', 'jpg,gif,png,rar,zip,doc,txt');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('UserNameShift', '管理员,站长');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('UserTextShift', '违禁词');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('WebSiteCopyright', 'Copyright © 2008 Minedor问吧 All Rights Reserved');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('WebSiteDescription', 'Minedor问吧:有问题,就来问吧。提问、回答、分享知识的问答社区。');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('WebSiteLogo', 'images/logo.gif');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('WebSiteMeta', '问吧,问答,知识,提问,回答');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('WebSiteName', 'Minedor问吧');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('WebSiteURL', 'http://127.0.0.1:8080');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('EmailReg', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('EmailGetPwd', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('EmailFrom', 'minedor@localhost');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('EmailSmtp', '127.0.0.1');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('EmailSmtpPort', '2525');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('EmailUserName', '');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('EmailPassword', '');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('OpenRealName', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('IAskAutoPost', '1');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('PointAskMin', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('PointCancelAsk', '-10');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('PointAddAnswer', '2');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('PointPrase', '20');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('IAskAnswerAutoPost', '1');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('PointShare', '5');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('EmailSendPowerUser', '1');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('Pointanonymous', '10');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('RefrushDefaultTime', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('OpenPresent', '1');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('HtmlPath', 'html/');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('ViewUserIP', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('OpenUploadFile', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('UseCharSplit', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('MailSendAnswer', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('MailSendTimeOut', '0');
INSERT INTO [Parameter] ([ParamName], [ParamValue]) VALUES ('TaskBeginOnAudit', '0');

-- roles: 1 is DefaultUserRole (and the price of everyone in Shop_pprice), 2 has every right key
INSERT INTO [User_Role] ([RoleID], [Name], [Model], [TitlePic]) VALUES (1, '会员', '', '');
INSERT INTO [User_Role] ([RoleID], [Name], [Model], [TitlePic]) VALUES (2, '管理员', 'userlist,userdetail,adminlist,rolelist,rightdetail,usergradelist,userpoint_mng,msg_mng,userlodlist,fav_mng,askmng,answermng,apprise_mng,classcat_add,powerusermng,usersharemng,charmng,ArtList_mng,articlecat_mng,advmng,sysalertmng,mailtemplatemng,template_mng,template_filemng,Present_mng,Order_mng,sys_paramter,server_params,loglist,data_manage,datasqlexec,dvbbsmng', '');

-- right keys of every checkadminRight/CheckRight call, with their names; roledetail.aspx shows the names as check boxes
-- and stores the checked keys in User_Role.Model, which IsRightByUser compares (lower-cased) with the right key.
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('userlist', '会员管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('userdetail', '会员资料');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('adminlist', '管理员列表');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('rolelist', '会员组管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('rightdetail', '权限管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('usergradelist', '会员等级');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('userpoint_mng', '积分管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('msg_mng', '短信管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('userlodlist', '投诉管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('fav_mng', '收藏管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('askmng', '问题管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('answermng', '回答管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('apprise_mng', '评论管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('classcat_add', '问题分类');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('powerusermng', '专家管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('usersharemng', '共享管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('charmng', '分词词典');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('ArtList_mng', '文章专题');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('articlecat_mng', '文章分类');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('advmng', '广告管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('sysalertmng', '系统提示');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('mailtemplatemng', '邮件模板');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('template_mng', '模板管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('template_filemng', '模板文件');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('Present_mng', '礼品管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('Order_mng', '订单管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('sys_paramter', '系统参数');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('server_params', '服务器信息');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('loglist', '系统日志');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('data_manage', '数据库管理');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('datasqlexec', '执行SQL');
INSERT INTO [User_Right] ([Right], [Name]) VALUES ('dvbbsmng', '论坛用户');

-- administrator admin / admin (LoginPwd = commRul.Encrypt("admin"): md5 hex, characters 9-24, lower case)
INSERT INTO [User_Mst] ([UserID], [Username], [RoleID], [LoginPwd], [PayPwd], [Realname], [Nominater], [Mail], [IsInceptMail], [Sex], [Birthday], [GetMoneyID], [GetMoneyRemark], [CardType], [CardID], [IsAuthedCard], [Question], [Answer], [TaskSignNum], [TaskJoinNum], [TaskPublishNum], [EPoint], [Phone], [Mobel], [IsAuthedMobel], [IsInceptMMS], [Province], [City], [Area], [Address], [Postcode], [HomePage], [Head], [MSN], [QQ], [IsKeepSecret], [Remark], [RegTime], [LoginTime], [LoginTimes], [AuditTime], [Auditer], [AuditState], [IsAdmin], [IsForbidden], [IsDelete], [DeleteTime], [ClassBelong], [TagNo], [TagUserID], [Realchecktype], [LaskUserIP], [TitlePoint], [RealNameChk], [AdminIntro])
  VALUES ('U00000000001', 'admin', 2, '7a57a5a743894a0e', '', '', '', 'admin@localhost', 0, 0, '2001-01-01 00:00:00', -1, '', -1, '', 0, '', '', 0, 0, 0, 0, '', '', 0, 0, '', '', '', '', '', '', '', '', '', 0, '', datetime('now', 'localtime'), datetime('now', 'localtime'), 0, datetime('now', 'localtime'), 'admin', 1, 1, 0, 0, '2001-01-01 00:00:00', '', '', '', 0, '127.0.0.1', 0, 0, 0);

-- member grades
INSERT INTO [User_Grade] ([GradeID], [Name], [Point], [SignPic]) VALUES (1, '新手上路', 0, '');
INSERT INTO [User_Grade] ([GradeID], [Name], [Point], [SignPic]) VALUES (2, '初入江湖', 100, '');
INSERT INTO [User_Grade] ([GradeID], [Name], [Point], [SignPic]) VALUES (3, '小有名气', 500, '');
INSERT INTO [User_Grade] ([GradeID], [Name], [Point], [SignPic]) VALUES (4, '知识达人', 2000, '');
INSERT INTO [User_Grade] ([GradeID], [Name], [Point], [SignPic]) VALUES (5, '问吧专家', 5000, '');

-- texts of sysinfo.aspx?id=N (Showerror(N) of the pages). 53 is also shown by the gift pages when OpenPresent is 0.
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (0, '操作失败', '对不起,操作没有成功,请返回重试。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (1, '登录失败', '用户名、密码或验证码不正确,请重新登录。', 'login.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (2, '请先登录', '您还没有登录或者登录已经超时,请先登录。', 'login.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (3, '答案错误', '您输入的密码提示问题答案不正确。', 'forgetpwd.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (4, '密码修改成功', '您的密码已经修改成功,请使用新密码登录。', 'login.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (5, '帐号已激活', '您的帐号已经通过邮件激活,欢迎您的加入!', 'login.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (6, '邮箱不存在', '没有找到使用这个邮箱注册的用户,请检查您填写的邮箱地址。', 'mailreg.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (7, '暂停注册', '对不起,本站暂时停止新用户注册。', 'default.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (17, '验证码错误', '您输入的验证码不正确,请重新输入。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (18, '用户不存在', '该用户不存在或者不能使用找回密码功能。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (19, '邮件已发送', '找回密码的邮件已经发送到您的注册邮箱,请按邮件中的提示设置新密码。', 'default.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (20, '验证码错误', '邮件中的验证码不正确,请检查后重新输入。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (21, '暂停注册', '对不起,本站暂时停止新用户注册。', 'default.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (22, '注册失败', '您必须同意本站的服务条款才能注册。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (23, '注册失败', '该用户名不能使用或已经被注册,请换一个用户名。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (24, '注册失败', '密码提示问题和答案不能相同。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (25, '注册失败', '该邮箱已经被其他用户注册,请换一个邮箱。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (26, '注册失败', '密码长度不能少于6位。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (27, '注册失败', '两次输入的密码不一致。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (28, '标题不能为空', '请填写标题。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (29, '内容不能为空', '请填写内容。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (30, '积分不足', '您的积分不足,或者输入的悬赏分不正确。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (31, '内容含有禁用词', '您提交的内容中含有本站禁止使用的词语,请修改后再提交。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (32, '标题不正确', '标题中含有本站禁止使用的词语,或者标题超过100个字。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (33, '提问成功', '您的问题已经提交成功。如果本站开启了问题审核,问题将在管理员审核通过后显示。', 'default.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (34, '分类不正确', '请选择分类,或者您没有在该分类下发表的权限。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (35, '没有权限', '对不起,您没有权限进行此操作。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (36, '问题不存在', '该问题不存在或者已经被删除。', 'default.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (37, '问题已结束', '该问题已经解决或者已经关闭,不能再进行此操作。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (38, '追加悬赏失败', '悬赏分必须大于0,并且不能超过您现有的积分。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (39, '追加悬赏成功', '您已经成功提高了问题的悬赏分。', 'iaskdetail.aspx?id={aid}');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (40, '补充问题成功', '问题补充已经保存。', 'iaskdetail.aspx?id={aid}');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (41, '不能回答', '您不能回答自己提出的问题。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (42, '回答成功', '您的回答已经提交,感谢您的参与!', 'iaskdetail.aspx?id={aid}');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (43, '操作太频繁', '您的操作太频繁,请稍候再试。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (44, '内容不能为空', '请填写内容后再提交。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (45, '发送成功', '您的短信已经发送成功。', 'member_msgsend.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (46, '内容含有禁用词', '您提交的内容中含有本站禁止使用的词语,请修改后再提交。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (47, '收件人不正确', '收件人不能为空,也不能是您自己。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (48, '内容不存在', '您访问的内容不存在,或者还没有通过审核。', 'default.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (49, '没有权限', '这不是您发布的共享,您不能修改它。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (50, '共享保存成功', '您的共享已经保存,管理员审核通过后将会显示。', 'member_myshare.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (51, '已是专家', '您已经申请过专家或已经是本站专家,不能重复申请。', 'prev');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (52, '申请已提交', '您的友情链接申请已经提交,管理员审核通过后将会显示。', 'default.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (53, '注册成功', '注册成功,欢迎您的加入!', 'default.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (54, '还有未处理的订单', '您还有未处理的礼品订单,请等待该订单处理后再兑换。', 'presentlist.aspx');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (400, '留言失败', '留言的对象不正确,请返回重试。', '{aid}');
INSERT INTO [Sysalert] ([InfoID], [InfoTitle], [InfoContent], [Redirect]) VALUES (404, '页面不存在', '您访问的页面不存在或者参数不正确。', 'default.aspx');

-- dictionary groups read by DictionaryRul (ID = group * 100 + position)
-- 12: 日志类型
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (1201, 12, '系统操作', '0', 0);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (1202, 12, '错误', '7', 1);
-- 41: 投诉状态
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (4101, 41, '未处理', '0', 0);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (4102, 41, '处理中', '1', 1);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (4103, 41, '已处理', '2', 2);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (4104, 41, '被投诉人已回复', '3', 3);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (4105, 41, '已撤消', '4', 4);
-- 85: 审核状态
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (8501, 85, '未审核', '0', 0);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (8502, 85, '已审核', '1', 1);
-- 250: 订单状态
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (25001, 250, '未处理', '0', 0);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (25002, 250, '已确认', '1', 1);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (25003, 250, '已发货', '2', 2);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (25004, 250, '已完成', '3', 3);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (25005, 250, '已取消', '4', 4);
-- 300: 礼品状态
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (30001, 300, '可兑换', '0', 0);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (30002, 300, '缺货', '1', 1);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (30003, 300, '停止兑换', '2', 2);
-- 400: 问题状态
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (40001, 400, '未审核', '0', 0);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (40002, 400, '待解决', '1', 1);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (40003, 400, '已解决', '2', 2);
INSERT INTO [Dictionary] ([ID], [ParentID], [KeyName], [KeyValue], [Pri]) VALUES (40004, 400, '已关闭', '3', 3);

-- mail templates: M00001 activation, M00002 password reset, M00003 expert invitation, M00005 question about to expire
INSERT INTO [MailTemplate] ([MailID], [MailTitle], [MailContent]) VALUES ('M00001', '请激活您在Minedor问吧的帐号', '{username},您好!<br/><br/>感谢您注册Minedor问吧。请点击下面的链接激活您的帐号:<br/><a href="{url}">{url}</a><br/><br/>如果链接不能点击,请把地址复制到浏览器的地址栏中打开。');
INSERT INTO [MailTemplate] ([MailID], [MailTitle], [MailContent]) VALUES ('M00002', 'Minedor问吧找回密码', '{username},您好!<br/><br/>您在Minedor问吧申请了找回密码。请点击下面的链接设置新的密码:<br/><a href="{url}">{url}</a><br/><br/>如果您没有申请找回密码,请忽略这封邮件。');
INSERT INTO [MailTemplate] ([MailID], [MailTitle], [MailContent]) VALUES ('M00003', 'Minedor问吧专家回答邀请', '{username},您好!<br/><br/>有网友在Minedor问吧向您提出了问题,邀请您来回答:<br/><a href="{url}">{url}</a><br/><br/>');
INSERT INTO [MailTemplate] ([MailID], [MailTitle], [MailContent]) VALUES ('M00005', '您在Minedor问吧的问题即将到期', '{username},您好!<br/><br/>您在Minedor问吧提出的问题将在12小时内到期,请尽快选择最佳答案或者补充问题:<br/><a href="{url}">{url}</a>');

-- one root question category, open to every role
INSERT INTO [Iask_Cat] ([IaskCatID], [ParentID], [IaskCatName], [IaskCatCode], [CatPath], [IsShow], [TepID], [IaskNum], [MetaKeyword], [MetaDes], [Pri], [Remark], [CreateTime], [UserGroupCanAsk], [UserGroupCanAnswer], [OnlyPowerUser], [CartAd], [AskAd], [ShareAd])
  VALUES ('I00001', '000000', '综合', '', 'I00001', 1, 0, 0, '', '', 0, '', datetime('now', 'localtime'), '', '', 0, '', '', '');

-- article category of Uc_articlelist (catid A00001)
INSERT INTO [Article_Cat] ([ArtCatID], [ArtCatName], [ParentID], [IsLock]) VALUES ('A00001', '网站公告', '', 0);

-- shipping of the gift shop
INSERT INTO [Shop_sendtype] ([psendid], [sendtype], [psenddetail], [psendmoney]) VALUES (1, '平邮', '通过邮局平邮寄送,约7-15天送达', 10);

-- provinces (P + 5 digits) and some of their cities (C + 5 digits)
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00001', '北京市');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00002', '天津市');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00003', '上海市');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00004', '重庆市');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00005', '河北省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00006', '山西省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00007', '内蒙古自治区');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00008', '辽宁省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00009', '吉林省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00010', '黑龙江省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00011', '江苏省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00012', '浙江省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00013', '安徽省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00014', '福建省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00015', '江西省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00016', '山东省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00017', '河南省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00018', '湖北省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00019', '湖南省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00020', '广东省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00021', '广西壮族自治区');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00022', '海南省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00023', '四川省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00024', '贵州省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00025', '云南省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00026', '西藏自治区');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00027', '陕西省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00028', '甘肃省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00029', '青海省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00030', '宁夏回族自治区');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00031', '新疆维吾尔自治区');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00032', '台湾省');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00033', '香港特别行政区');
INSERT INTO [Area_Province] ([Province_ID], [ProvinceChineseName]) VALUES ('P00034', '澳门特别行政区');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00001', '东城区', 'P00001');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00002', '西城区', 'P00001');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00003', '朝阳区', 'P00001');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00004', '海淀区', 'P00001');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00005', '和平区', 'P00002');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00006', '南开区', 'P00002');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00007', '滨海新区', 'P00002');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00008', '黄浦区', 'P00003');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00009', '徐汇区', 'P00003');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00010', '浦东新区', 'P00003');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00011', '渝中区', 'P00004');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00012', '江北区', 'P00004');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00013', '万州区', 'P00004');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00014', '石家庄市', 'P00005');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00015', '唐山市', 'P00005');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00016', '保定市', 'P00005');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00017', '太原市', 'P00006');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00018', '大同市', 'P00006');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00019', '呼和浩特市', 'P00007');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00020', '包头市', 'P00007');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00021', '沈阳市', 'P00008');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00022', '大连市', 'P00008');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00023', '长春市', 'P00009');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00024', '吉林市', 'P00009');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00025', '哈尔滨市', 'P00010');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00026', '大庆市', 'P00010');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00027', '南京市', 'P00011');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00028', '苏州市', 'P00011');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00029', '无锡市', 'P00011');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00030', '杭州市', 'P00012');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00031', '宁波市', 'P00012');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00032', '温州市', 'P00012');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00033', '合肥市', 'P00013');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00034', '芜湖市', 'P00013');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00035', '福州市', 'P00014');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00036', '厦门市', 'P00014');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00037', '南昌市', 'P00015');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00038', '九江市', 'P00015');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00039', '济南市', 'P00016');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00040', '青岛市', 'P00016');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00041', '烟台市', 'P00016');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00042', '郑州市', 'P00017');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00043', '洛阳市', 'P00017');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00044', '武汉市', 'P00018');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00045', '宜昌市', 'P00018');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00046', '长沙市', 'P00019');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00047', '株洲市', 'P00019');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00048', '广州市', 'P00020');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00049', '深圳市', 'P00020');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00050', '珠海市', 'P00020');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00051', '东莞市', 'P00020');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00052', '南宁市', 'P00021');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00053', '桂林市', 'P00021');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00054', '海口市', 'P00022');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00055', '三亚市', 'P00022');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00056', '成都市', 'P00023');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00057', '绵阳市', 'P00023');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00058', '贵阳市', 'P00024');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00059', '遵义市', 'P00024');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00060', '昆明市', 'P00025');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00061', '丽江市', 'P00025');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00062', '拉萨市', 'P00026');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00063', '西安市', 'P00027');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00064', '宝鸡市', 'P00027');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00065', '兰州市', 'P00028');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00066', '天水市', 'P00028');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00067', '西宁市', 'P00029');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00068', '银川市', 'P00030');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00069', '乌鲁木齐市', 'P00031');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00070', '克拉玛依市', 'P00031');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00071', '台北市', 'P00032');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00072', '高雄市', 'P00032');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00073', '香港', 'P00033');
INSERT INTO [Area_City] ([City_ID], [CityChineseName], [Province_ID]) VALUES ('C00074', '澳门', 'P00034');

COMMIT;
