-- Quality database of the Quarinor libraries (Quarinor.Bll.DataBaseManager), MariaDB/MySQL.
-- The tables of Quarinor.Dal's typed DataSets.

CREATE TABLE IF NOT EXISTS IrqaDataBase (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(255) NOT NULL,
  Type INT NOT NULL,
  Server VARCHAR(255) NULL
);

CREATE TABLE IF NOT EXISTS IrqaProject (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IrqaDataBase INT NOT NULL,
  Name VARCHAR(255) NOT NULL,
  Code VARCHAR(255) NOT NULL,
  Location VARCHAR(1024) NULL,
  Path VARCHAR(1024) NULL,
  FOREIGN KEY (IrqaDataBase) REFERENCES IrqaDataBase(id)
);

-- A block with DefaultForMetrics = 1 is a metric template; a block's MetricsBlock points at the
-- template whose metrics it uses.
CREATE TABLE IF NOT EXISTS IrqaBlock (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IrqaProject INT NULL,
  Code VARCHAR(255) NULL,
  Name VARCHAR(255) NOT NULL,
  Location VARCHAR(1024) NULL,
  Url VARCHAR(1024) NULL,
  MetricsBlock INT NULL,
  DefaultForMetrics TINYINT(1) NOT NULL DEFAULT 0,
  MetricsDescription VARCHAR(1024) NULL,
  CustomReportNotification TINYINT(1) NULL,
  FOREIGN KEY (IrqaProject) REFERENCES IrqaProject(id),
  FOREIGN KEY (MetricsBlock) REFERENCES IrqaBlock(id)
);

CREATE TABLE IF NOT EXISTS IrqaRequisite (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IrqaBlock INT NOT NULL,
  internalCode VARCHAR(255) NULL,
  absoluteNumber VARCHAR(255) NULL,
  header TEXT NULL,
  text TEXT NULL,
  xml MEDIUMTEXT NULL,
  QualityDate DATETIME NULL,
  QualityId INT NULL,
  QualityValue DOUBLE NULL,
  ManualXml MEDIUMTEXT NULL,
  PatternGroup INT NULL,
  Pattern INT NULL,
  UserName VARCHAR(255) NULL,
  FOREIGN KEY (IrqaBlock) REFERENCES IrqaBlock(id)
);

-- Kind names the rule that measures the metric (see Quarinor.Bll.MetricKinds).
CREATE TABLE IF NOT EXISTS QuarinorMetric (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(255) NOT NULL,
  Kind VARCHAR(64) NOT NULL,
  Description VARCHAR(1024) NULL
);

-- QualityId: 1 low, 2 medium, 3 high. A value v falls in a range when LowValue <= v < HighValue.
CREATE TABLE IF NOT EXISTS QuarinorMetricRange (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuarinorMetric INT NOT NULL,
  LowValue DOUBLE NOT NULL,
  HighValue DOUBLE NOT NULL,
  QualityId INT NOT NULL,
  FOREIGN KEY (QuarinorMetric) REFERENCES QuarinorMetric(id)
);

-- Metrics of a metric template block.
CREATE TABLE IF NOT EXISTS IrqaBlockMetric (
  IrqaBlock INT NOT NULL,
  QuarinorMetric INT NOT NULL,
  PRIMARY KEY (IrqaBlock, QuarinorMetric),
  FOREIGN KEY (IrqaBlock) REFERENCES IrqaBlock(id),
  FOREIGN KEY (QuarinorMetric) REFERENCES QuarinorMetric(id)
);

-- Quality projects: connections to projects of the requirements tools and the modules chosen in them.
CREATE TABLE IF NOT EXISTS QualityProject (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(255) NOT NULL,
  DatabaseName VARCHAR(255) NULL,
  CreationDate DATETIME NOT NULL,
  ModificationDate DATETIME NOT NULL,
  Owner INT NOT NULL DEFAULT 0,
  Description VARCHAR(1024) NULL,
  LastUsageDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS QualityProjectConnection (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QualityProjectId INT NULL,
  UIOrder INT NOT NULL DEFAULT 0,
  ProjectName VARCHAR(255) NOT NULL,
  ProjectLocation VARCHAR(1024) NULL,
  ConnectionType INT NOT NULL,
  Server VARCHAR(255) NULL,
  DatabaseName VARCHAR(255) NULL,
  ProjectInternalCode VARCHAR(255) NULL,
  RmsConnectionSource VARCHAR(1024) NULL,
  UseCredentials TINYINT(1) NOT NULL DEFAULT 0,
  IsEnabled TINYINT(1) NOT NULL DEFAULT 1,
  Version INT NOT NULL DEFAULT 1,
  Options INT NOT NULL DEFAULT 0,
  ProjectId INT NULL,
  UserName VARCHAR(255) NULL,
  ConnectionName VARCHAR(255) NULL,
  ConnectionDescription VARCHAR(1024) NULL,
  UseAD TINYINT(1) NOT NULL DEFAULT 0,
  FOREIGN KEY (QualityProjectId) REFERENCES QualityProject(Id),
  FOREIGN KEY (ProjectId) REFERENCES IrqaProject(id)
);

CREATE TABLE IF NOT EXISTS QualityProjectModule (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ConnectionId INT NOT NULL,
  BlockInternalCode VARCHAR(255) NOT NULL,
  IsEnabled TINYINT(1) NOT NULL DEFAULT 1,
  BlockId INT NULL,
  BlockName VARCHAR(255) NULL,
  FOREIGN KEY (ConnectionId) REFERENCES QualityProjectConnection(Id),
  FOREIGN KEY (BlockId) REFERENCES IrqaBlock(id)
);

-- The knowledge-source configuration of a quality project's connection.
CREATE TABLE IF NOT EXISTS QualityProjectConnectionConfiguration (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ConnectionId INT NOT NULL,
  TransformationSchema TEXT NULL,
  AdvancedParsing TEXT NULL,
  FOREIGN KEY (ConnectionId) REFERENCES QualityProjectConnection(Id)
);
