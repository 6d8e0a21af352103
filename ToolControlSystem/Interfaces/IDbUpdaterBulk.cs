using System.Collections.Generic;

namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// This interface is used by file importers that have the ability to take and send in bulk to the server
    /// This will allow the file importers to be able to use DbUpdaterBulk
    /// </summary>
    /// <typeparam name="T">The type that will be added to the list of objects to import into the database</typeparam>
    public interface IDbUpdaterBulk<T> where T : class
    {
        /// <summary>
        /// Receives a whole batch in one call, so an importer can send many records together
        /// instead of one request per record. The batch is passed as a List so the caller builds
        /// the full set before handing it over.
        /// </summary>
        void Add(List<T> objectList);
    }
}
