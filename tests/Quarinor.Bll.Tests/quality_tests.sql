-- Databases and user of the Quarinor.Bll tests (run as root by .ci/run), one database per target framework;
-- the tests load the schema themselves.
CREATE DATABASE IF NOT EXISTS quality_issue12;
CREATE DATABASE IF NOT EXISTS quality_issue12_net48;
CREATE USER IF NOT EXISTS 'quality12'@'127.0.0.1' IDENTIFIED BY 'quality12';
CREATE USER IF NOT EXISTS 'quality12'@'localhost' IDENTIFIED BY 'quality12';
GRANT ALL ON quality_issue12.* TO 'quality12'@'127.0.0.1';
GRANT ALL ON quality_issue12.* TO 'quality12'@'localhost';
GRANT ALL ON quality_issue12_net48.* TO 'quality12'@'127.0.0.1';
GRANT ALL ON quality_issue12_net48.* TO 'quality12'@'localhost';
-- The authoring session's tests (Quarinor.Authoring.Library.Tests, Quarinor.Authoring.Library.WS.Tests).
CREATE DATABASE IF NOT EXISTS quality_issue12_auth;
CREATE DATABASE IF NOT EXISTS quality_issue12_authws;
GRANT ALL ON quality_issue12_auth.* TO 'quality12'@'127.0.0.1';
GRANT ALL ON quality_issue12_auth.* TO 'quality12'@'localhost';
GRANT ALL ON quality_issue12_authws.* TO 'quality12'@'127.0.0.1';
GRANT ALL ON quality_issue12_authws.* TO 'quality12'@'localhost';
