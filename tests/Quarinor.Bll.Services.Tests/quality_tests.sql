-- Database and user of the Quarinor.Bll.Services tests (run as root by .ci/run); the tests load the schema themselves.
CREATE DATABASE IF NOT EXISTS quality_issue14;
CREATE USER IF NOT EXISTS 'quality14'@'127.0.0.1' IDENTIFIED BY 'quality14';
CREATE USER IF NOT EXISTS 'quality14'@'localhost' IDENTIFIED BY 'quality14';
GRANT ALL ON quality_issue14.* TO 'quality14'@'127.0.0.1';
GRANT ALL ON quality_issue14.* TO 'quality14'@'localhost';
-- The widget session's user: the Quarinor server hands a session its repository password ciphered, and the
-- key that deciphers it isn't here, so the session reaches the quality database with no password.
CREATE USER IF NOT EXISTS 'widget14'@'127.0.0.1';
CREATE USER IF NOT EXISTS 'widget14'@'localhost';
GRANT ALL ON quality_issue14.* TO 'widget14'@'127.0.0.1';
GRANT ALL ON quality_issue14.* TO 'widget14'@'localhost';
