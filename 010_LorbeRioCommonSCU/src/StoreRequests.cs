using System.Collections.Generic;

using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// The messages queued on an SCUStore, sent in the order they were added.
	/// </summary>
	public class StoreRequests : List<StoreRequest>
	{
		public StoreRequest Add(Sequence msg)
		{
			StoreRequest request = new StoreRequest(msg);
			Add(request);
			return request;
		}
	}
}
