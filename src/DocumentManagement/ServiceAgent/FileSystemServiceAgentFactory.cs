namespace MinoTia.DocumentManagement.ServiceAgent
{
    /// <summary>
    /// Hands out the one service agent that every caller shares.
    /// </summary>
    public class FileSystemServiceAgentFactory
    {
        private static IFileSystemServiceAgent _serviceAgent = new FileSystemServiceAgent();

        public static IFileSystemServiceAgent ServiceAgent
        {
            get { return _serviceAgent; }
        }
    }
}
