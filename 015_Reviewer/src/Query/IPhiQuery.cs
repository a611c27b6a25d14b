/*
 * Runs a query from parameter and requested-value sequences, with default requested values
 * available.
 */
using LorbeRio.Common.Lib.DataElement;

namespace Reviewer.Query
{
    public interface IPhiQuery
    {
        PhiQueryResponse Query(Sequence queryParameters, Sequence requestedValues);
        Sequence GetDefaultRequestValues();
    }
}
