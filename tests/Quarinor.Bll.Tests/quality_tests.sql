-- Databases and user of the Quarinor.Bll tests (run as root by .ci/run), one database per target framework;
-- the tests load the schema themselves.
CREATE DATABASE IF NOT EXISTS quality_tests;
CREATE DATABASE IF NOT EXISTS quality_tests_net48;
CREATE USER IF NOT EXISTS 'quality_tests'@'127.0.0.1' IDENTIFIED BY 'quality_tests';
CREATE USER IF NOT EXISTS 'quality_tests'@'localhost' IDENTIFIED BY 'quality_tests';
GRANT ALL ON quality_tests.* TO 'quality_tests'@'127.0.0.1';
GRANT ALL ON quality_tests.* TO 'quality_tests'@'localhost';
GRANT ALL ON quality_tests_net48.* TO 'quality_tests'@'127.0.0.1';
GRANT ALL ON quality_tests_net48.* TO 'quality_tests'@'localhost';
-- The authoring session's tests (Quarinor.Authoring.Library.Tests, Quarinor.Authoring.Library.WS.Tests).
CREATE DATABASE IF NOT EXISTS quality_tests_auth;
CREATE DATABASE IF NOT EXISTS quality_tests_authws;
GRANT ALL ON quality_tests_auth.* TO 'quality_tests'@'127.0.0.1';
GRANT ALL ON quality_tests_auth.* TO 'quality_tests'@'localhost';
GRANT ALL ON quality_tests_authws.* TO 'quality_tests'@'127.0.0.1';
GRANT ALL ON quality_tests_authws.* TO 'quality_tests'@'localhost';
