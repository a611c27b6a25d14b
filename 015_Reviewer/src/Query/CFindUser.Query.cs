using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.SCU;

namespace Reviewer.Query
{
    public partial class CFindUser
    {
        /// <summary>
        /// Sends one C-FIND to the configured device: the requested values as return keys, the
        /// query parameters as matching keys over them. Each match is a result; Status holds the
        /// final response's status.
        /// </summary>
        public virtual PhiQueryResponse Query(Sequence queryParameters, Sequence requestedValues)
        {
            Sequence request = new Sequence();
            request.Add(requestedValues);
            request.Add(queryParameters);

            SCUFind find = new SCUFind(DicomDeviceConfiguration.Host, (ushort)DicomDeviceConfiguration.Port, new TlsConfiguration(), CallingAeTitle, DicomDeviceConfiguration.AeTitle, FindSopClass);
            find.Requests.Add(request);
            find.Query();

            PhiQueryResponse results = new PhiQueryResponse();
            results.Status = new Sequence();
            if (find.Responses.Count > 0)
            {
                FindResponse response = find.Responses[0];
                results.Status.Add(new US(DicomTag.Status, response.Rsp.GetFirst_Status()));
                for (int i = 0; i < response.IntermediateResponses.Count; i++)
                {
                    results.Results.Add(response.IntermediateResponses[i].Message);
                }
            }
            return results;
        }
    }
}
