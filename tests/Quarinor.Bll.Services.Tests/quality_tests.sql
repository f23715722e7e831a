-- Database and user of the Quarinor.Bll.Services tests (run as root by .ci/run); the tests load the schema themselves.
CREATE DATABASE IF NOT EXISTS quality_widget_tests;
CREATE USER IF NOT EXISTS 'quality_widget'@'127.0.0.1' IDENTIFIED BY 'quality_widget';
CREATE USER IF NOT EXISTS 'quality_widget'@'localhost' IDENTIFIED BY 'quality_widget';
GRANT ALL ON quality_widget_tests.* TO 'quality_widget'@'127.0.0.1';
GRANT ALL ON quality_widget_tests.* TO 'quality_widget'@'localhost';
-- The widget session's user: the Quarinor server hands a session its repository password ciphered, and the
-- key that deciphers it isn't here, so the session reaches the quality database with no password.
CREATE USER IF NOT EXISTS 'widget'@'127.0.0.1';
CREATE USER IF NOT EXISTS 'widget'@'localhost';
GRANT ALL ON quality_widget_tests.* TO 'widget'@'127.0.0.1';
GRANT ALL ON quality_widget_tests.* TO 'widget'@'localhost';
