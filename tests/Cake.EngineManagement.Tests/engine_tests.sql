-- Account of the Cake.EngineManagement tests (run as root by .ci/run). A session's stored password is RSA
-- ciphertext that 022 can't decrypt here (its private key is a placeholder), so the session logs in with none.
CREATE DATABASE IF NOT EXISTS quality_tests;
CREATE USER IF NOT EXISTS 'engine_reader'@'127.0.0.1' IDENTIFIED BY '';
GRANT SELECT ON quality_tests.* TO 'engine_reader'@'127.0.0.1';
