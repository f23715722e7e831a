-- knowledgeManager.Tests' ReadersTests: the database an SQL-command knowledge interface reads (its components and
-- what each is part of), and its reader's account.
CREATE DATABASE IF NOT EXISTS km_readers;
CREATE USER IF NOT EXISTS 'kmreaders'@'127.0.0.1' IDENTIFIED BY 'kmreaders';
GRANT SELECT ON km_readers.* TO 'kmreaders'@'127.0.0.1';
CREATE TABLE IF NOT EXISTS km_readers.components (name VARCHAR(64) PRIMARY KEY, part_of VARCHAR(64));
DELETE FROM km_readers.components;
INSERT INTO km_readers.components (name, part_of) VALUES ('engine', 'vehicle'), ('wheel', 'vehicle');
