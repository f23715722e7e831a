-- Quasator.Next on MariaDB: the repository database of 014's appsettings.json, the tests' database,
-- and their user (run as root: mysql < setup.sql; then mysql quasator_next < schema.sql).
CREATE DATABASE IF NOT EXISTS quasator_next;
CREATE DATABASE IF NOT EXISTS quasator_next_tests;
CREATE USER IF NOT EXISTS 'quasator'@'127.0.0.1' IDENTIFIED BY 'quasator';
CREATE USER IF NOT EXISTS 'quasator'@'localhost' IDENTIFIED BY 'quasator';
GRANT ALL ON quasator_next.* TO 'quasator'@'127.0.0.1';
GRANT ALL ON quasator_next.* TO 'quasator'@'localhost';
GRANT ALL ON quasator_next_tests.* TO 'quasator'@'127.0.0.1';
GRANT ALL ON quasator_next_tests.* TO 'quasator'@'localhost';
-- The preservation-watch tests' database (026's tests store their alerts, profiles and scrapers there).
CREATE DATABASE IF NOT EXISTS preservation_watch_tests;
GRANT ALL ON preservation_watch_tests.* TO 'quasator'@'127.0.0.1';
GRANT ALL ON preservation_watch_tests.* TO 'quasator'@'localhost';
