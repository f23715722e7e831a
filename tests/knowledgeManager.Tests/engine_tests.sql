-- knowledgeManager.Tests' Engine*Tests: an empty repository database the engine is saved to and loaded from (the tests
-- empty it first; the engine makes its schema), and its user.
CREATE DATABASE IF NOT EXISTS km_engine35;
CREATE USER IF NOT EXISTS 'kmengine35'@'127.0.0.1' IDENTIFIED BY 'kmengine35';
CREATE USER IF NOT EXISTS 'kmengine35'@'localhost' IDENTIFIED BY 'kmengine35';
GRANT ALL ON km_engine35.* TO 'kmengine35'@'127.0.0.1';
GRANT ALL ON km_engine35.* TO 'kmengine35'@'localhost';
