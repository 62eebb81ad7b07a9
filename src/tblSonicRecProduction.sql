-- The factory production table that tSonicRecieverDevice (tTagData.cs) maps, in the database
-- that the DBProductionBom connection string (App.config) names.
CREATE TABLE dbo.tblSonicRecProduction
(
    SerialNum int NOT NULL PRIMARY KEY,
    PartNum float NOT NULL,
    FirmwareVers nvarchar(max) NULL,
    DspVers nvarchar(max) NULL,
    FileVers nvarchar(max) NULL,
    PsiaOffset nvarchar(max) NULL,
    TempOffset nvarchar(max) NULL,
    ProductionDate datetime NOT NULL,
    Notes nvarchar(max) NULL,
    ProblemReported nvarchar(max) NULL,
    ProblemNotes nvarchar(max) NULL,
    JobNum int NOT NULL,
    Sensitivity nvarchar(max) NULL,
    Model nvarchar(max) NULL,
    Customer nvarchar(max) NULL,
    BoardNum nvarchar(max) NULL,
    OutputVoltage nvarchar(max) NULL,
    HydrophonePartNum nvarchar(max) NULL,
    Threshold nvarchar(max) NULL,
    EsdPaint nvarchar(max) NULL,
    ClockFreq nvarchar(max) NULL
);
