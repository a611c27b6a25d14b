namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// Outcome of one C-STORE request, taken from the status class of its C-STORE-RSP (PS3.4 B.2.3).
	/// </summary>
	public enum StoreResponseState
	{
		/// <summary>Queued or sent, but no C-STORE-RSP was received for it.</summary>
		ResponseNotMade,
		/// <summary>Status 0x0000.</summary>
		Success,
		/// <summary>Status 0xB000, 0xB006, 0xB007: stored with coercion or elements discarded.</summary>
		Warning,
		/// <summary>Status 0xA7xx (out of resources) or 0x0122 (SOP class not supported).</summary>
		Refused,
		/// <summary>Status 0xA9xx, 0xCxxx or another failure code of PS3.7 C.4.2.</summary>
		Failure,
		/// <summary>The association broke while the request was sent or its response awaited.</summary>
		NoCommunication,
		/// <summary>A status that belongs to no C-STORE status class, e.g. a pending code.</summary>
		Unknown
	}
}
