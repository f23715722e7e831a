-- knowledgeManager.Tests' StartTests: an empty repository database the knowledge manager's engine is
-- created on (the test empties it first; the engine makes its schema), and its user.
CREATE DATABASE IF NOT EXISTS km_start23;
CREATE USER IF NOT EXISTS 'kmstart23'@'127.0.0.1' IDENTIFIED BY 'kmstart23';
CREATE USER IF NOT EXISTS 'kmstart23'@'localhost' IDENTIFIED BY 'kmstart23';
GRANT ALL ON km_start23.* TO 'kmstart23'@'127.0.0.1';
GRANT ALL ON km_start23.* TO 'kmstart23'@'localhost';
