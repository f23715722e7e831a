namespace Cake.Engine
{
    /// <summary>
    /// One saved connection to a requirements tool or knowledge source, as the connection windows
    /// hand it on: the tool, the connection's name and description, its server and connection
    /// string, and the project it opens.
    /// </summary>
    public class RMSConnectionParameters
    {
        public int? ConnectionId { get; set; }

        public RequirementManagementSystem DbType { get; set; }

        public string RMSConnectionName { get; set; }

        public string RMSConnectionDescription { get; set; }

        public string ServerName { get; set; }

        public string RMSConnectionString { get; set; }

        public string ProjectName { get; set; }

        public string ProjectInternalCode { get; set; }
    }
}
