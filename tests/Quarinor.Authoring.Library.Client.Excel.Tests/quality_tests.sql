-- Database and user of the RAT launcher's tests behind the licence (run as root by .ci/run);
-- the tests load the schema themselves.
CREATE DATABASE IF NOT EXISTS quality_launcher_tests;
CREATE USER IF NOT EXISTS 'quality_launcher'@'127.0.0.1' IDENTIFIED BY 'quality_launcher';
CREATE USER IF NOT EXISTS 'quality_launcher'@'localhost' IDENTIFIED BY 'quality_launcher';
GRANT ALL ON quality_launcher_tests.* TO 'quality_launcher'@'127.0.0.1';
GRANT ALL ON quality_launcher_tests.* TO 'quality_launcher'@'localhost';
