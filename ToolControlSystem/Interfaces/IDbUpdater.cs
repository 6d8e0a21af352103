namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// This interface is used by file importers that have the ability to send updates individually, one at a time
    /// This will allow the file importers to be able to use DbUpdater
    /// </summary>
    /// <typeparam name="T">The type that will be added to the list of objects to import into the database</typeparam>
    public interface IDbUpdater<T> where T : class
    {
        /// <summary>
        /// Receives one object per call, for importers that send updates individually rather than
        /// in a batch.
        /// </summary>
        void Add(T addObject);
    }
}
