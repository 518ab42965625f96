-- The program's own database (MainDatabaseDataContext). Logical file names dradaLixDb and
-- dradaLixDb_log are the names DatabaseUtils.Restore relocates, and the log file is the only one of
-- the data folder that ends in "db_log.ldf" (DatabaseUtils.LogPath). Slovak collation, so that the
-- VARCHAR columns keep Slovak letters.
-- Run with sqlcmd, DataDirectory being the program's data folder (%APPDATA%\RALRATRO\DradaLix):
--   sqlcmd -S "(LocalDB)\MSSQLLocalDB" -i DradaLixDb.sql -v DataDirectory="%APPDATA%\RALRATRO\DradaLix"
-- Column order of NakupnyTrh, Genotyp, SC_SubLin and SC_Plemena is the layout of the herd-book
-- export's .bcp data and format files (DatabaseUtils.RodokmenUpdateDb).
CREATE DATABASE [dradaLixDb]
    ON (NAME = dradaLixDb, FILENAME = '$(DataDirectory)\dradaLixDb.mdf')
    LOG ON (NAME = dradaLixDb_log, FILENAME = '$(DataDirectory)\dradaLixdb_log.ldf')
    COLLATE Slovak_CI_AS;
GO

USE [dradaLixDb];
GO

CREATE TABLE [dbo].[Version] (
    [ID]            INT IDENTITY (1, 1) NOT NULL,
    [SchemaVersion] INT NOT NULL,
    CONSTRAINT [PK_Version] PRIMARY KEY CLUSTERED ([ID])
);
GO

CREATE TABLE [dbo].[User] (
    [Login] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_User] PRIMARY KEY CLUSTERED ([Login])
);
GO

CREATE TABLE [dbo].[Genotyp] (
    [Typ]     VARCHAR(7) NOT NULL,
    [RizSkup] VARCHAR(3) NOT NULL,
    CONSTRAINT [PK_Genotyp] PRIMARY KEY CLUSTERED ([Typ])
);
GO

CREATE TABLE [dbo].[SC_SubLin] (
    [CISLIN]   VARCHAR(4)   NOT NULL,
    [NAZLIN]   NVARCHAR(12) NULL,
    [PLEM]     VARCHAR(10)  NULL,
    [REP]      VARCHAR(1)   NULL,
    [PRCISLIN] VARCHAR(4)   NULL,
    [PRNAZLIN] NVARCHAR(12) NULL,
    [ROKZAL]   VARCHAR(4)   NULL,
    CONSTRAINT [PK_SC_SubLin] PRIMARY KEY CLUSTERED ([CISLIN])
);
GO

CREATE TABLE [dbo].[SC_Plemena] (
    [KodPlemena]        VARCHAR(2)  NOT NULL,
    [UzitkoveZameranie] INT         NULL,
    [NazovPlemena]      VARCHAR(20) NULL,
    [NazovZamerania]    VARCHAR(11) NULL,
    CONSTRAINT [PK_SC_Plemena] PRIMARY KEY CLUSTERED ([KodPlemena])
);
GO

-- Blood-share codes (the last two characters of PLEM); the herd-book export does not load them.
CREATE TABLE [dbo].[SC_PodKrvi] (
    [Kod]                 VARCHAR(2) NOT NULL,
    [PercentualnyPodiel1] FLOAT      NOT NULL,
    [PercentualnyPodiel2] FLOAT      NOT NULL,
    [PercentualnyPodiel3] FLOAT      NOT NULL,
    [PercentualnyPodiel4] FLOAT      NOT NULL,
    CONSTRAINT [PK_SC_PodKrvi] PRIMARY KEY CLUSTERED ([Kod])
);
GO

CREATE TABLE [dbo].[Ovca_Plemeno] (
    [ID]            INT IDENTITY (1, 1) NOT NULL,
    [KodPlemena_1]  VARCHAR(2) NULL,
    [KodPlemena_2]  VARCHAR(2) NULL,
    [KodPlemena_3]  VARCHAR(2) NULL,
    [KodPlemena_4]  VARCHAR(2) NULL,
    [PodielKrviKod] VARCHAR(2) NULL,
    CONSTRAINT [PK_Ovca_Plemeno] PRIMARY KEY CLUSTERED ([ID]),
    CONSTRAINT [FK_Ovca_Plemeno_1] FOREIGN KEY ([KodPlemena_1]) REFERENCES [dbo].[SC_Plemena] ([KodPlemena]),
    CONSTRAINT [FK_Ovca_Plemeno_2] FOREIGN KEY ([KodPlemena_2]) REFERENCES [dbo].[SC_Plemena] ([KodPlemena]),
    CONSTRAINT [FK_Ovca_Plemeno_3] FOREIGN KEY ([KodPlemena_3]) REFERENCES [dbo].[SC_Plemena] ([KodPlemena]),
    CONSTRAINT [FK_Ovca_Plemeno_4] FOREIGN KEY ([KodPlemena_4]) REFERENCES [dbo].[SC_Plemena] ([KodPlemena]),
    CONSTRAINT [FK_Ovca_Plemeno_PodKrvi] FOREIGN KEY ([PodielKrviKod]) REFERENCES [dbo].[SC_PodKrvi] ([Kod])
);
GO

CREATE TABLE [dbo].[Ovca] (
    [KrajOkres]         CHAR(3)       NOT NULL,
    [Podnik]            CHAR(3)       NOT NULL,
    [Stado]             CHAR(3)       NOT NULL,
    [JedinecneCislo]    CHAR(8)       NOT NULL,
    [CEHZ]              CHAR(14)      NULL,
    [LUC]               VARCHAR(5)    NULL,
    [PUC]               VARCHAR(5)    NULL,
    [GenTyp]            VARCHAR(7)    NULL,
    [Sortiment]         VARCHAR(10)   NULL,
    [Trieda]            VARCHAR(2)    NULL,
    [KodPlemennejKnihy] CHAR(2)       NULL,
    [PlemenoID]         INT           NULL,
    [DatumNarodenia]    DATE          NULL,
    [Pohlavie]          INT           NOT NULL,
    [OtecCislo]         CHAR(8)       NULL,
    [MatkaCislo]        CHAR(8)       NULL,
    [CisloLinie]        VARCHAR(4)    NULL,
    [KodPlod]           VARCHAR(1)    NULL,
    [DLVLPO]            FLOAT         NULL,
    [DLVLPE]            FLOAT         NULL,
    [RokNarodenia]      AS (DATEPART(YEAR, [DatumNarodenia])),
    [Predvedena]        BIT           NOT NULL,
    [Odoslane]          BIT           NOT NULL,
    [CasZmeny]          DATETIME      NULL,
    [Poznamka]          NVARCHAR(100) NULL,
    [ZaradenieDoPK]     BIT           NOT NULL,
    [DatumHodnotenia]   DATETIME      NULL,
    CONSTRAINT [PK_Ovca] PRIMARY KEY CLUSTERED ([JedinecneCislo]),
    CONSTRAINT [FK_Ovca_Genotyp] FOREIGN KEY ([GenTyp]) REFERENCES [dbo].[Genotyp] ([Typ]),
    CONSTRAINT [FK_Ovca_Linia] FOREIGN KEY ([CisloLinie]) REFERENCES [dbo].[SC_SubLin] ([CISLIN]),
    CONSTRAINT [FK_Ovca_Ovca_Plemeno] FOREIGN KEY ([PlemenoID]) REFERENCES [dbo].[Ovca_Plemeno] ([ID])
);
GO

-- One-to-one rows of a sheep, removed with it.
CREATE TABLE [dbo].[Body] (
    [JedinecneCislo] CHAR(8) NOT NULL,
    [BVLS]           INT     NOT NULL,
    [BVLCH]          INT     NOT NULL,
    [BDEFEKT]        INT     NOT NULL,
    [BOSVAL]         INT     NOT NULL,
    [BPOVOD]         INT     NOT NULL,
    [BEXTER]         INT     NOT NULL,
    [BVU]            INT     NOT NULL,
    [BMLUZMA]        INT     NOT NULL,
    CONSTRAINT [PK_Body] PRIMARY KEY CLUSTERED ([JedinecneCislo]),
    CONSTRAINT [FK_Body_Ovca] FOREIGN KEY ([JedinecneCislo]) REFERENCES [dbo].[Ovca] ([JedinecneCislo]) ON DELETE CASCADE
);
GO

CREATE TABLE [dbo].[MLLT] (
    [JedinecneCislo] CHAR(8)    NOT NULL,
    [Mld]            FLOAT      NULL,
    [Tuk]            FLOAT      NULL,
    [Index]          FLOAT      NULL,
    [Hodnotenie]     VARCHAR(3) NULL,
    CONSTRAINT [PK_MLLT] PRIMARY KEY CLUSTERED ([JedinecneCislo]),
    CONSTRAINT [FK_MLLT_Ovca] FOREIGN KEY ([JedinecneCislo]) REFERENCES [dbo].[Ovca] ([JedinecneCislo]) ON DELETE CASCADE
);
GO

CREATE TABLE [dbo].[PlemenneHodnoty] (
    [JedinecneCislo]     CHAR(8)    NOT NULL,
    [Mlieko]             FLOAT      NULL,
    [Hmotnost]           FLOAT      NULL,
    [VelkostVrhu]        FLOAT      NULL,
    [HodnotenieMlieko]   VARCHAR(3) NULL,
    [HodnotenieHmotnost] VARCHAR(3) NULL,
    [HodnotenieVrh]      VARCHAR(3) NULL,
    CONSTRAINT [PK_PlemenneHodnoty] PRIMARY KEY CLUSTERED ([JedinecneCislo]),
    CONSTRAINT [FK_PlemenneHodnoty_Ovca] FOREIGN KEY ([JedinecneCislo]) REFERENCES [dbo].[Ovca] ([JedinecneCislo]) ON DELETE CASCADE
);
GO

CREATE TABLE [dbo].[Rodic] (
    [JedinecneCislo] CHAR(8)    NOT NULL,
    [DatumVyradenia] DATE       NULL,
    [DovodVyradenia] VARCHAR(1) NULL,
    CONSTRAINT [PK_Rodic] PRIMARY KEY CLUSTERED ([JedinecneCislo]),
    CONSTRAINT [FK_Rodic_Ovca] FOREIGN KEY ([JedinecneCislo]) REFERENCES [dbo].[Ovca] ([JedinecneCislo]) ON DELETE CASCADE
);
GO

-- Upload processes and the animals sent in each.
CREATE TABLE [dbo].[Spracovanie] (
    [ID]    INT         NOT NULL,
    [Stav]  INT         NOT NULL,
    [Login] VARCHAR(20) NULL,
    CONSTRAINT [PK_Spracovanie] PRIMARY KEY CLUSTERED ([ID])
);
GO

CREATE TABLE [dbo].[SpracovanieOvce] (
    [JedinecneCislo] CHAR(8) NOT NULL,
    [SpracovanieID]  INT     NOT NULL,
    CONSTRAINT [PK_SpracovanieOvce] PRIMARY KEY CLUSTERED ([JedinecneCislo], [SpracovanieID]),
    CONSTRAINT [FK_SpracovanieOvce_Spracovanie] FOREIGN KEY ([SpracovanieID]) REFERENCES [dbo].[Spracovanie] ([ID]) ON DELETE CASCADE,
    CONSTRAINT [FK_SpracovanieOvce_Ovca] FOREIGN KEY ([JedinecneCislo]) REFERENCES [dbo].[Ovca] ([JedinecneCislo]) ON DELETE CASCADE
);
GO

-- Printed certificates.
CREATE TABLE [dbo].[PoPManager] (
    [ID]          BIGINT IDENTITY (1, 1) NOT NULL,
    [ZVSTAT]      CHAR(2)     NULL,
    [CEHZ]        CHAR(12)    NOT NULL,
    [TypSuboru]   CHAR(3)     NOT NULL,
    [User]        VARCHAR(50) NOT NULL,
    [CasTlace]    DATETIME    NOT NULL,
    [Odoslane]    BIT         NOT NULL,
    [Originalita] INT         NULL,
    CONSTRAINT [PK_PoPManager] PRIMARY KEY CLUSTERED ([ID])
);
GO

-- Herd name tags. RodokmenUpdateDb merges the export into the first 28 columns; the last four
-- are the program's own, so the two counts default to 0 for merged-in herds.
CREATE TABLE [dbo].[NM_MenStadOv] (
    [KrOkr]                 VARCHAR(3)   NOT NULL,
    [PODNIK]                VARCHAR(3)   NOT NULL,
    [CHOV]                  VARCHAR(3)   NOT NULL,
    [NAZOV]                 NVARCHAR(30) NULL,
    [CISFARMY]              VARCHAR(6)   NULL,
    [ZRUS]                  VARCHAR(1)   NULL,
    [NazPod]                NVARCHAR(70) NULL,
    [NazPod2]               NVARCHAR(30) NULL,
    [NazPSkr]               NVARCHAR(25) NULL,
    [STKU]                  VARCHAR(1)   NULL,
    [PLEM]                  VARCHAR(8)   NULL,
    [CISKON]                VARCHAR(5)   NULL,
    [CISZOO]                VARCHAR(5)   NULL,
    [VYKKU]                 VARCHAR(1)   NULL,
    [RCHPLEMK]              BIT          NULL,
    [ROKZARPK]              VARCHAR(4)   NULL,
    [DATZRUS]               DATETIME     NULL,
    [EXPCHOV]               VARCHAR(1)   NULL,
    [UZITZST]               VARCHAR(1)   NULL,
    [KOMUZOS]               VARCHAR(1)   NULL,
    [TLACKU]                VARCHAR(1)   NULL,
    [TLACKMU]               VARCHAR(1)   NULL,
    [NazStKU]               NVARCHAR(3)  NULL,
    [NazVykKU]              NVARCHAR(10) NULL,
    [Plem1]                 VARCHAR(2)   NULL,
    [Plem2]                 VARCHAR(2)   NULL,
    [Plem3]                 VARCHAR(2)   NULL,
    [Plem4]                 VARCHAR(2)   NULL,
    [DatumBonitacieDospele] DATE         NULL,
    [DatumBonitacieMlade]   DATE         NULL,
    [ZatetovaneBaranceky]   INT          NOT NULL CONSTRAINT [DF_NM_MenStadOv_ZatetovaneBaranceky] DEFAULT (0),
    [ZatetovaneJahnicky]    INT          NOT NULL CONSTRAINT [DF_NM_MenStadOv_ZatetovaneJahnicky] DEFAULT (0),
    CONSTRAINT [PK_NM_MenStadOv] PRIMARY KEY CLUSTERED ([KrOkr], [PODNIK], [CHOV])
);
GO

-- Purchase markets, reloaded from the export; nothing may reference it (TRUNCATE TABLE).
CREATE TABLE [dbo].[NakupnyTrh] (
    [Datum]         DATE         NOT NULL,
    [MiestoKonania] NVARCHAR(50) NULL,
    CONSTRAINT [PK_NakupnyTrh] PRIMARY KEY CLUSTERED ([Datum])
);
GO

-- Blood-share code "00": one breed, whole blood (the herd book's purebred code). The other codes
-- of the association's code list are added the same way.
INSERT INTO [dbo].[SC_PodKrvi] ([Kod], [PercentualnyPodiel1], [PercentualnyPodiel2], [PercentualnyPodiel3], [PercentualnyPodiel4]) VALUES ('00', 100, 0, 0, 0);
GO

-- The one version row: 0 = this script, embedded migration N runs when N is above it.
INSERT INTO [dbo].[Version] ([SchemaVersion]) VALUES (0);
GO

-- Detached again: the program attaches the files itself (AttachDbFilename in its connection strings).
USE [master];
GO
EXEC sp_detach_db @dbname = N'dradaLixDb';
GO
