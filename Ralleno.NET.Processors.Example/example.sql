-- Example task database of the crawler (MariaDB): the crawler's user, and the task table of the
-- URI type "LocalFile" with a few pending tasks. Run as root: mysql < example.sql
CREATE USER IF NOT EXISTS 'ralleno'@'localhost' IDENTIFIED BY 'ralleno';
CREATE USER IF NOT EXISTS 'ralleno'@'127.0.0.1' IDENTIFIED BY 'ralleno';
GRANT ALL PRIVILEGES ON `ralleno\_%`.* TO 'ralleno'@'localhost';
GRANT ALL PRIVILEGES ON `ralleno\_%`.* TO 'ralleno'@'127.0.0.1';

DROP DATABASE IF EXISTS ralleno_example;
CREATE DATABASE ralleno_example;
USE ralleno_example;

CREATE TABLE `LocalFile` (
  `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Uri` VARCHAR(2048) NOT NULL,
  `LocalFile` VARCHAR(2048) NULL,
  `Success` TINYINT(1) NULL,
  `Error` TEXT NULL,
  `ProcessDate` DATETIME NULL,
  `CreationDate` DATETIME NOT NULL,
  `CommunicationProtocol` VARCHAR(32) NULL,
  `DocId` BIGINT NOT NULL DEFAULT 0,
  `IsClustering` BIGINT NOT NULL DEFAULT 0
);

INSERT INTO `LocalFile` (`Uri`, `CreationDate`, `CommunicationProtocol`) VALUES
  ('file:///etc/hostname', NOW(), 'file'),
  ('file:///etc/os-release', NOW(), 'file'),
  ('file:///etc/shells', NOW(), 'file'),
  ('file:///tmp/ralleno-missing.txt', NOW(), 'file'),
  ('file:///etc/hosts', NOW(), 'file'),
  ('file:///etc/fstab', NOW(), 'file');
