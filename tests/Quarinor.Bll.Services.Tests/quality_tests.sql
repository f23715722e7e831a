-- Database and user of the Quarinor.Bll.Services tests (run as root by .ci/run); the tests load the schema themselves.
CREATE DATABASE IF NOT EXISTS quality_issue14;
CREATE USER IF NOT EXISTS 'quality14'@'127.0.0.1' IDENTIFIED BY 'quality14';
CREATE USER IF NOT EXISTS 'quality14'@'localhost' IDENTIFIED BY 'quality14';
GRANT ALL ON quality_issue14.* TO 'quality14'@'127.0.0.1';
GRANT ALL ON quality_issue14.* TO 'quality14'@'localhost';
