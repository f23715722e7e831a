-- Quasator.Next repository schema (MariaDB / MySQL).
-- Users and security profiles: read by Cake.DomainReuser.BLL (UsersRepository, Cake.Security.Security).
CREATE TABLE IF NOT EXISTS users (
    internal_code INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(128) NOT NULL UNIQUE,
    password VARCHAR(512) NOT NULL,
    is_admin TINYINT NOT NULL DEFAULT 0,
    security_profile_id INT NULL
);

CREATE TABLE IF NOT EXISTS security_profiles (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(128) NOT NULL
);

-- The operations (e.g. OG_0500_ETO_0045_ManageTraces) a security profile may execute.
CREATE TABLE IF NOT EXISTS security_profile_operations (
    profile_id INT NOT NULL,
    operation VARCHAR(128) NOT NULL,
    PRIMARY KEY (profile_id, operation)
);

-- Module roles: read by Infrastructure (AppDbContext, SecurityRepository).
CREATE TABLE IF NOT EXISTS security_roles (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(128) NOT NULL,
    module_id INT NOT NULL,
    access_level INT NOT NULL
);

CREATE TABLE IF NOT EXISTS security_role_users (
    role_id INT NOT NULL,
    user_code INT NOT NULL,
    PRIMARY KEY (role_id, user_code)
);

CREATE TABLE IF NOT EXISTS security_rules (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    role_id INT NOT NULL,
    rule_type INT NOT NULL,
    rule_name VARCHAR(256) NOT NULL
);

-- Module edit locks: read by Infrastructure (AccessLevelRepository).
CREATE TABLE IF NOT EXISTS module_access (
    module_id INT NOT NULL PRIMARY KEY,
    user_name VARCHAR(128) NOT NULL,
    access_level INT NOT NULL,
    acquired_at_utc DATETIME(6) NOT NULL
);

-- Modules and connections (a connection lists its module ids as 7,8): read by Infrastructure
-- (ModuleRepository, EntityRepository) for 001's ConnectionService.
CREATE TABLE IF NOT EXISTS modules (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(256) NOT NULL,
    code_in_source VARCHAR(256) NULL,
    serialized_capabilities TEXT NULL,
    other_attribute_definitions LONGTEXT NULL
);

-- The workproducts of the modules (root_id: the module) and their tag/value properties: read by Infrastructure
-- (WorkproductRepository) for 014's /workproducts and /document routes.
CREATE TABLE IF NOT EXISTS workproducts (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    root_id INT NOT NULL,
    parent_id INT NOT NULL DEFAULT 0,
    name TEXT NULL,
    header TEXT NULL,
    description LONGTEXT NULL,
    description_html LONGTEXT NULL,
    code_in_source VARCHAR(256) NULL,
    artifact_type_jc INT NULL,
    snapshot LONGBLOB NULL,
    last_modified_by VARCHAR(128) NULL,
    last_modification_date DATETIME(6) NULL
);

CREATE TABLE IF NOT EXISTS workproduct_metas (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    workproduct_id INT NOT NULL,
    tag VARCHAR(200) NOT NULL,
    value LONGTEXT NULL,
    value_type INT NOT NULL DEFAULT 0,
    is_metaproperty TINYINT(1) NOT NULL DEFAULT 0,
    KEY (workproduct_id)
);

-- The modules' own tag/value properties (e.g. ConnectionIdentifier): read by Infrastructure (ModuleRepository).
CREATE TABLE IF NOT EXISTS module_metas (
    module_id INT NOT NULL,
    tag VARCHAR(200) NOT NULL,
    value TEXT NULL,
    PRIMARY KEY (module_id, tag)
);

-- The property glossary of the modules (attribute definitions and the enum and workflow types they name): read by
-- Infrastructure (DocumentPropertiesService).
CREATE TABLE IF NOT EXISTS data_elements (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    module_id INT NOT NULL,
    name VARCHAR(256) NULL,
    element_type INT NOT NULL DEFAULT 0,
    default_column_name VARCHAR(256) NULL,
    attribute_property_type VARCHAR(512) NULL,
    enum_type_definition_name VARCHAR(256) NULL,
    enum_values LONGTEXT NULL,
    simple_workflow LONGTEXT NULL
);

-- Relation words of the vocabulary, is_traceability marking those that may name a trace: read by Infrastructure
-- (GrammaticalRepository).
CREATE TABLE IF NOT EXISTS grammaticals (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(256) NOT NULL,
    is_traceability TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS connection_configurations (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(256) NOT NULL,
    serialized_modules TEXT NULL,
    connection_type INT NULL,
    last_modification_date DATETIME(6) NULL
);

-- Engineering projects: a tree of folders and connections (holding repository modules) and perimeters
-- (selections of the project's modules). Read by Infrastructure (EngineeringProjectService).
CREATE TABLE IF NOT EXISTS engineering_projects (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(256) NOT NULL,
    description TEXT NULL
);

CREATE TABLE IF NOT EXISTS engineering_project_nodes (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    project_id INT NOT NULL,
    parent_id INT NULL,
    node_type VARCHAR(32) NOT NULL,
    name VARCHAR(256) NOT NULL,
    color VARCHAR(32) NULL
);

CREATE TABLE IF NOT EXISTS engineering_connection_modules (
    connection_id INT NOT NULL,
    module_id INT NOT NULL,
    PRIMARY KEY (connection_id, module_id)
);

CREATE TABLE IF NOT EXISTS engineering_perimeters (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    project_id INT NOT NULL,
    name VARCHAR(256) NOT NULL
);

CREATE TABLE IF NOT EXISTS engineering_perimeter_modules (
    perimeter_id INT NOT NULL,
    module_id INT NOT NULL,
    PRIMARY KEY (perimeter_id, module_id)
);

-- Named property values of the artifacts and the log of their changes: read by Infrastructure (PropertyRepository).
CREATE TABLE IF NOT EXISTS artifact_properties (
    artifact_id INT NOT NULL,
    name VARCHAR(128) NOT NULL,
    value TEXT NULL,
    history TEXT NULL,
    PRIMARY KEY (artifact_id, name)
);
-- The repository's artifacts, their types, languages and tag/value metadata: the preservation watch (026) stores
-- its alerts, profiles and scrapers as artifacts with metadata rows.
CREATE TABLE IF NOT EXISTS languages (
    LanguageId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Initial VARCHAR(10) NOT NULL,
    Name VARCHAR(100) NULL
);
-- The language the watch's repositories give new alerts, profiles and scrapers.
INSERT INTO languages (Initial, Name) SELECT 'EN', 'English' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM languages WHERE Initial = 'EN');

CREATE TABLE IF NOT EXISTS artifact_types (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(200) NOT NULL,
    JC INT NOT NULL
);

CREATE TABLE IF NOT EXISTS artifacts (
    Cod_artifact INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name TEXT NULL,
    Description LONGTEXT NULL,
    CodeInSource VARCHAR(200) NULL,
    VisualCode VARCHAR(200) NULL,
    LastModificationDate DATETIME(6) NULL,
    ArtifactTypeId INT NULL,
    LanguageId INT NOT NULL
);

CREATE TABLE IF NOT EXISTS metadata (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ArtifactId INT NULL,
    Tag VARCHAR(200) NULL,
    Value LONGTEXT NULL,
    ValueType INT NOT NULL,
    TagType INT NOT NULL
);

CREATE TABLE IF NOT EXISTS llm_configurations (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(200) NOT NULL,
    IsActive TINYINT(1) NOT NULL DEFAULT 0,
    AutoDetectContext TINYINT(1) NOT NULL DEFAULT 0,
    MainModelName VARCHAR(200) NULL,
    MainModelEndpoint VARCHAR(500) NULL,
    MainModelApiKey VARCHAR(500) NULL,
    MainModelServiceId VARCHAR(200) NULL,
    MainModelSourceType INT NOT NULL DEFAULT 0,
    EmbeddingModelName VARCHAR(200) NULL,
    EmbeddingModelEndpoint VARCHAR(500) NULL,
    EmbeddingModelApiKey VARCHAR(500) NULL,
    EmbeddingModelServiceId VARCHAR(200) NULL,
    EmbeddingModelSourceType INT NOT NULL DEFAULT 0,
    MaxTokens INT NOT NULL DEFAULT 0,
    Temperature DOUBLE NOT NULL DEFAULT 0,
    Seed INT NULL,
    UseEmbeddings TINYINT(1) NOT NULL DEFAULT 0,
    SystemPrompt LONGTEXT NULL,
    AdditionalContext LONGTEXT NULL,
    SerializedSESFunctions LONGTEXT NULL
);

CREATE TABLE IF NOT EXISTS llm_chats (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RootArtifactId INT NULL,
    CodeInSource VARCHAR(64) NOT NULL,
    Name VARCHAR(200) NOT NULL,
    Conversation LONGTEXT NULL,
    LastModificationDate DATETIME(6) NOT NULL,
    User VARCHAR(200) NULL
);

CREATE TABLE IF NOT EXISTS llm_notebooks (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(200) NOT NULL,
    Description LONGTEXT NULL,
    User VARCHAR(200) NULL,
    Shared TINYINT(1) NOT NULL DEFAULT 0,
    ModuleIds VARCHAR(1000) NULL,
    ChatId INT NULL,
    LastModificationDate DATETIME(6) NOT NULL
);

CREATE TABLE IF NOT EXISTS llm_actions (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ActionType VARCHAR(200) NOT NULL,
    Name VARCHAR(500) NULL,
    ExecutionDate DATETIME(6) NOT NULL,
    ResultData LONGTEXT NULL,
    User VARCHAR(200) NULL,
    DocumentId INT NULL,
    NotebookId INT NULL
);

-- Technical management: workproducts of the analysis modules with typed attribute values (lists as
-- JSON), the attributes each type defines, and the user-defined types (module 0: every module).
-- Read by Infrastructure (TechnicalManagementRepository).
CREATE TABLE IF NOT EXISTS tm_workproducts (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    module_id INT NOT NULL,
    name VARCHAR(512) NOT NULL,
    description TEXT NULL,
    type_in_source VARCHAR(128) NOT NULL,
    last_modified_by VARCHAR(128) NULL,
    last_modification_date DATETIME(6) NULL
);

CREATE TABLE IF NOT EXISTS tm_attribute_values (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    workproduct_id INT NOT NULL,
    name VARCHAR(256) NOT NULL,
    attribute_type INT NOT NULL,
    string_value TEXT NULL,
    integer_value INT NULL,
    datetime_value DATETIME(6) NULL,
    boolean_value TINYINT(1) NULL,
    list_value TEXT NULL
);

CREATE TABLE IF NOT EXISTS tm_attribute_definitions (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    type_in_source VARCHAR(128) NOT NULL,
    name VARCHAR(256) NOT NULL,
    attribute_type VARCHAR(32) NULL,
    is_required TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tm_types (
    type_in_source VARCHAR(128) NOT NULL PRIMARY KEY,
    display_name VARCHAR(256) NULL,
    module_id INT NOT NULL DEFAULT 0
);

-- Traceability projects, their traceability modules (the traces from a source module to a target module) and the
-- traces (relationships) between workproducts: written by SRL.Mappings.Core's TraceabilityRepository, read by
-- Infrastructure (TraceabilityProject/TraceabilityModule/Traces repositories, ImpactAnalysisService, OrphansService).
CREATE TABLE IF NOT EXISTS traceability_projects (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(256) NOT NULL,
    description TEXT NULL
);

CREATE TABLE IF NOT EXISTS traceability_modules (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    project_id INT NOT NULL,
    name VARCHAR(512) NOT NULL,
    source_module_id INT NOT NULL,
    target_module_id INT NOT NULL,
    semantic_code INT NULL
);

CREATE TABLE IF NOT EXISTS traces (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    traceability_module_id INT NOT NULL,
    source_id INT NOT NULL,
    target_id INT NOT NULL,
    semantic_code INT NOT NULL,
    sub_type VARCHAR(256) NULL,
    state VARCHAR(64) NULL,
    rationale TEXT NULL,
    created_by VARCHAR(128) NULL,
    KEY (source_id),
    KEY (target_id)
);

-- Measures: the measures of the modules with their last value (a number or text, or labelled
-- values as JSON) and their history (one raw entry a line: date, milestone, author, value, tab-separated),
-- and the system measure templates they are made from. Read by Infrastructure (MeasuresRepository, StatsService).
CREATE TABLE IF NOT EXISTS measure_templates (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(256) NOT NULL,
    description TEXT NULL,
    measure_type INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS measures (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    module_id INT NOT NULL,
    template_id INT NULL,
    name VARCHAR(256) NOT NULL,
    description TEXT NULL,
    measure_type INT NOT NULL DEFAULT 0,
    expression TEXT NULL,
    intern_expression TEXT NULL,
    indicator TEXT NULL,
    execution_log TEXT NULL,
    last_calculation_date DATETIME(6) NULL,
    engineer VARCHAR(128) NULL,
    value_type INT NOT NULL DEFAULT 0,
    value_string TEXT NULL,
    value_dictionary TEXT NULL,
    measurement_unit VARCHAR(64) NULL,
    tolerance_operator VARCHAR(16) NULL,
    tolerance_value DOUBLE NULL,
    threshold_max FLOAT NULL,
    threshold_min FLOAT NULL,
    show_as_percentage TINYINT(1) NULL,
    show_threshold TINYINT(1) NULL,
    history TEXT NULL
);

-- The saved versions of the workproducts (content: the workproduct as JSON): read and written by Infrastructure
-- (WorkproductVersionService) for 014's /versions routes.
CREATE TABLE IF NOT EXISTS workproduct_versions (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    workproduct_id INT NOT NULL,
    version_id INT NOT NULL,
    name VARCHAR(256) NULL,
    created_by VARCHAR(128) NULL,
    creation_date DATETIME(6) NOT NULL,
    last_modification_date DATETIME(6) NULL,
    content LONGTEXT NOT NULL,
    UNIQUE KEY (workproduct_id, version_id)
);

-- The quiz templates and their questions (question ids and options as JSON): read and written by Infrastructure's
-- quiz and question services.
CREATE TABLE IF NOT EXISTS quiz_templates (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(250) NOT NULL,
    Description LONGTEXT NULL,
    DurationMinutes INT NULL,
    IsActive TINYINT(1) NULL,
    IsRetriable TINYINT(1) NULL,
    IsDownloadable TINYINT(1) NULL,
    HasCorrectAnswers TINYINT(1) NULL,
    QuestionIds LONGTEXT NULL
);

CREATE TABLE IF NOT EXISTS quiz_questions (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(250) NOT NULL,
    Text LONGTEXT NULL,
    IsMultiselection TINYINT(1) NULL,
    RequiredAnswerCount INT NULL,
    SerializedOptions LONGTEXT NULL,
    SerializedAttributes LONGTEXT NULL,
    Snapshot LONGBLOB NULL
);
