using System;
using LorbeRio.Common.Lib.DataElement;
using Reviewer.Common.IO;
using Reviewer.Common.IOD;

namespace Reviewer.Common.Storage
{
    /// <summary>
    /// Callback that receives a single study from the store.
    /// </summary>
    public delegate void DataStoreAction(ReviewerStudy study);

    /// <summary>Defines an interface for data stores that locally persist DICOM data.</summary>
    /// <remarks>
    /// <para>The <see cref="IDataStore"/> interface unifies access to all local data store
    /// functionality such as read, write and query in an asynchronous style (as described
    /// here: http://msdn.microsoft.com/msdnmag/issues/06/10/Futures/default.aspx).</para>
    /// </remarks>
    public interface IDataStore
    {
        /// <summary>
        /// Stores one message, identified by its SOP class and instance UIDs and the calling AE
        /// title, and returns a string result.
        /// </summary>
        string Store(Sequence message, string sopClassUID, string sopInstanceUID, string callingAe);
        /// <summary>
        /// Synchronous query; BeginGetStudies and EndGetStudies offer the same query
        /// asynchronously.
        /// </summary>
        ReviewerQueryResult GetStudies(QueryParameters parameters);
        /// <summary>
        /// Deletes a whole study; DeleteSeries removes only one series within it.
        /// </summary>
        void DeleteStudy(ReviewerStudy study);
        void DeleteSeries(ReviewerSeries series);

        /// <summary>Initiates an asynchronous call to GetStudies.</summary>
        /// <param name="parameters">Standard query parameters.</param>
        /// <param name="acb">AsyncCallback delegate.</param>
        /// <param name="state">AsyncState object.</param>
        /// <returns>IAsyncResult instance.</returns>
        IAsyncResult BeginGetStudies(QueryParameters parameters, AsyncCallback acb, object state);

        /// <summary>Retrieves an asynchronous GetStudies call.</summary>
        /// <param name="asyncResult">IAsyncResult instance returned from BeginGetStudies call.</param>
        /// <returns>ReviewerQueryResult instance.</returns>
        ReviewerQueryResult EndGetStudies(IAsyncResult asyncResult);
    }
}
