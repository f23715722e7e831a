-- Account of the Cake.EngineManagement tests (run as root by .ci/run). A session's stored password is RSA
-- ciphertext that 022 can't decrypt here (its private key is a placeholder), so the session logs in with none.
CREATE DATABASE IF NOT EXISTS quality_issue12;
CREATE USER IF NOT EXISTS 'engine12'@'127.0.0.1' IDENTIFIED BY '';
GRANT SELECT ON quality_issue12.* TO 'engine12'@'127.0.0.1';
