-- Database and user of the RAT launcher's tests behind the licence (run as root by .ci/run);
-- the tests load the schema themselves.
CREATE DATABASE IF NOT EXISTS quality_issue16;
CREATE USER IF NOT EXISTS 'quality16'@'127.0.0.1' IDENTIFIED BY 'quality16';
CREATE USER IF NOT EXISTS 'quality16'@'localhost' IDENTIFIED BY 'quality16';
GRANT ALL ON quality_issue16.* TO 'quality16'@'127.0.0.1';
GRANT ALL ON quality_issue16.* TO 'quality16'@'localhost';
