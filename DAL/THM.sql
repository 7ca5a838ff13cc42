-- The THM database: the tables that src/Exception.cs and src/PokerTable.cs map.
CREATE TABLE [dbo].[Exceptions] (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ExceptionMessage] NVARCHAR(4000) NOT NULL,
    [InnerException] NVARCHAR(4000) NOT NULL,
    [TimeStamp] DATETIME NOT NULL
);

CREATE TABLE [dbo].[PokerTable] (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TableName] NVARCHAR(500) NULL,
    [Pot] MONEY NULL,
    [OpponentsCount] INT NULL,
    [CheckEnabled] BIT NULL,
    [CallEnabled] BIT NULL,
    [BetEnabled] BIT NULL,
    [RaiseEnabled] BIT NULL,
    [FoldEnabled] BIT NULL,
    [HoleCards] NVARCHAR(50) NULL,
    [FlopCards] NVARCHAR(50) NULL,
    [TurnCard] NVARCHAR(50) NULL,
    [RiverCard] NVARCHAR(50) NULL,
    [HeroRate] NVARCHAR(50) NULL,
    [VillianRate] NVARCHAR(50) NULL,
    [TableState] NVARCHAR(50) NULL,
    [Action] NVARCHAR(50) NULL,
    [TimeStamp] DATETIME NULL,
    [CheckText] NVARCHAR(50) NULL,
    [CallText] NVARCHAR(50) NULL,
    [BetText] NVARCHAR(50) NULL,
    [RaiseText] NVARCHAR(50) NULL,
    [FoldText] NVARCHAR(50) NULL,
    [CallChips] MONEY NULL
);
