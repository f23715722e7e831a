#pragma warning disable 1591
namespace Cake.ConnectionFactory.Proxy.Client.Remote {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExecuteLoadDataTableResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ExecuteLoadDataTableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable ExecuteLoadDataTableResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string connectionGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string commandGuid;
        
        public ExecuteLoadDataTableResponse() {
        }
        
        public ExecuteLoadDataTableResponse(System.Data.DataTable ExecuteLoadDataTableResult, string connectionGuid, string commandGuid) {
            this.ExecuteLoadDataTableResult = ExecuteLoadDataTableResult;
            this.connectionGuid = connectionGuid;
            this.commandGuid = commandGuid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExecuteLoadScalar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ExecuteLoadScalarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string sql;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string connectionGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string commandGuid;
        
        public ExecuteLoadScalarRequest() {
        }
        
        public ExecuteLoadScalarRequest(string sql, string connectionGuid, string commandGuid) {
            this.sql = sql;
            this.connectionGuid = connectionGuid;
            this.commandGuid = commandGuid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExecuteLoadScalarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ExecuteLoadScalarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public object ExecuteLoadScalarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string connectionGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string commandGuid;
        
        public ExecuteLoadScalarResponse() {
        }
        
        public ExecuteLoadScalarResponse(object ExecuteLoadScalarResult, string connectionGuid, string commandGuid) {
            this.ExecuteLoadScalarResult = ExecuteLoadScalarResult;
            this.connectionGuid = connectionGuid;
            this.commandGuid = commandGuid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateTable", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateTableRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string connectionGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string tableName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string typeName;
        
        public CreateTableRequest() {
        }
        
        public CreateTableRequest(string connectionGuid, string tableName, string typeName) {
            this.connectionGuid = connectionGuid;
            this.tableName = tableName;
            this.typeName = typeName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateTableResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateTableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool CreateTableResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string connectionGuid;
        
        public CreateTableResponse() {
        }
        
        public CreateTableResponse(bool CreateTableResult, string connectionGuid) {
            this.CreateTableResult = CreateTableResult;
            this.connectionGuid = connectionGuid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DropTable", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DropTableRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string connectionGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string tableName;
        
        public DropTableRequest() {
        }
        
        public DropTableRequest(string connectionGuid, string tableName) {
            this.connectionGuid = connectionGuid;
            this.tableName = tableName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DropTableResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DropTableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool DropTableResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string connectionGuid;
        
        public DropTableResponse() {
        }
        
        public DropTableResponse(bool DropTableResult, string connectionGuid) {
            this.DropTableResult = DropTableResult;
            this.connectionGuid = connectionGuid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExistsTable", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ExistsTableRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string connectionGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string tableName;
        
        public ExistsTableRequest() {
        }
        
        public ExistsTableRequest(string connectionGuid, string tableName) {
            this.connectionGuid = connectionGuid;
            this.tableName = tableName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExistsTableResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ExistsTableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool ExistsTableResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string connectionGuid;
        
        public ExistsTableResponse() {
        }
        
        public ExistsTableResponse(bool ExistsTableResult, string connectionGuid) {
            this.ExistsTableResult = ExistsTableResult;
            this.connectionGuid = connectionGuid;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateCommandParametersAndAddToCommandAndCheckParameters", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateCommandParametersAndAddToCommandAndCheckParametersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DbParameterStructure[] parameterStructures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string commandGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string newSql;
        
        public CreateCommandParametersAndAddToCommandAndCheckParametersRequest() {
        }
        
        public CreateCommandParametersAndAddToCommandAndCheckParametersRequest(DbParameterStructure[] parameterStructures, string commandGuid, string newSql) {
            this.parameterStructures = parameterStructures;
            this.commandGuid = commandGuid;
            this.newSql = newSql;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateCommandParametersAndAddToCommandAndCheckParametersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateCommandParametersAndAddToCommandAndCheckParametersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool CreateCommandParametersAndAddToCommandAndCheckParametersResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public DbParameterStructure[] parameterStructures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string newSql;
        
        public CreateCommandParametersAndAddToCommandAndCheckParametersResponse() {
        }
        
        public CreateCommandParametersAndAddToCommandAndCheckParametersResponse(bool CreateCommandParametersAndAddToCommandAndCheckParametersResult, DbParameterStructure[] parameterStructures, string newSql) {
            this.CreateCommandParametersAndAddToCommandAndCheckParametersResult = CreateCommandParametersAndAddToCommandAndCheckParametersResult;
            this.parameterStructures = parameterStructures;
            this.newSql = newSql;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateOrUpdateCommandParametersAndAddToCommandAndCheckParameters", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DbParameterStructure[] parameterStructures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string commandGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string newSql;
        
        public CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersRequest() {
        }
        
        public CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersRequest(DbParameterStructure[] parameterStructures, string commandGuid, string newSql) {
            this.parameterStructures = parameterStructures;
            this.commandGuid = commandGuid;
            this.newSql = newSql;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public DbParameterStructure[] parameterStructures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string newSql;
        
        public CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersResponse() {
        }
        
        public CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersResponse(bool CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersResult, DbParameterStructure[] parameterStructures, string newSql) {
            this.CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersResult = CreateOrUpdateCommandParametersAndAddToCommandAndCheckParametersResult;
            this.parameterStructures = parameterStructures;
            this.newSql = newSql;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateCommandParametersAndAddToCommand", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateCommandParametersAndAddToCommandRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DbParameterStructure[] parameterStructures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string commandGuid;
        
        public CreateCommandParametersAndAddToCommandRequest() {
        }
        
        public CreateCommandParametersAndAddToCommandRequest(DbParameterStructure[] parameterStructures, string commandGuid) {
            this.parameterStructures = parameterStructures;
            this.commandGuid = commandGuid;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateCommandParametersAndAddToCommandResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateCommandParametersAndAddToCommandResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool CreateCommandParametersAndAddToCommandResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public DbParameterStructure[] parameterStructures;
        
        public CreateCommandParametersAndAddToCommandResponse() {
        }
        
        public CreateCommandParametersAndAddToCommandResponse(bool CreateCommandParametersAndAddToCommandResult, DbParameterStructure[] parameterStructures) {
            this.CreateCommandParametersAndAddToCommandResult = CreateCommandParametersAndAddToCommandResult;
            this.parameterStructures = parameterStructures;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckParameters", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CheckParametersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string commandGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string newSql;
        
        public CheckParametersRequest() {
        }
        
        public CheckParametersRequest(string commandGuid, string newSql) {
            this.commandGuid = commandGuid;
            this.newSql = newSql;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckParametersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CheckParametersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool CheckParametersResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string newSql;
        
        public CheckParametersResponse() {
        }
        
        public CheckParametersResponse(bool CheckParametersResult, string newSql) {
            this.CheckParametersResult = CheckParametersResult;
            this.newSql = newSql;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertBulk_3", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class InsertBulk_3Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable data;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool hasAutoIncremental;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string connection;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string transaction;
        
        public InsertBulk_3Request() {
        }
        
        public InsertBulk_3Request(System.Data.DataTable data, bool hasAutoIncremental, string connection, string transaction) {
            this.data = data;
            this.hasAutoIncremental = hasAutoIncremental;
            this.connection = connection;
            this.transaction = transaction;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertBulk_3Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class InsertBulk_3Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool InsertBulk_3Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Data.DataTable data;
        
        public InsertBulk_3Response() {
        }
        
        public InsertBulk_3Response(bool InsertBulk_3Result, System.Data.DataTable data) {
            this.InsertBulk_3Result = InsertBulk_3Result;
            this.data = data;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertElementReturningID", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class InsertElementReturningIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string command;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string transaction;
        
        public InsertElementReturningIDRequest() {
        }
        
        public InsertElementReturningIDRequest(string command, int id, string transaction) {
            this.command = command;
            this.id = id;
            this.transaction = transaction;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertElementReturningIDResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class InsertElementReturningIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool InsertElementReturningIDResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string command;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int id;
        
        public InsertElementReturningIDResponse() {
        }
        
        public InsertElementReturningIDResponse(bool InsertElementReturningIDResult, string command, int id) {
            this.InsertElementReturningIDResult = InsertElementReturningIDResult;
            this.command = command;
            this.id = id;
        }
    }
}
#pragma warning restore 1591
