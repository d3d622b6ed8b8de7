namespace Velvolio.Cloud.Targets
{
    /// <summary>
    /// A place that JobWorker copies archives to and prunes old archives from.
    /// </summary>
    public interface ITarget
    {
        bool Copy(string sourceFile);

        bool DeleteOldBackups(string dbName, out string message);
    }
}
