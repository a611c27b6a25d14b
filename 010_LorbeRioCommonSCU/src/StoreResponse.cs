using LorbeRio.Common.Lib.DIMSE;


namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// Response to one StoreRequest: the C-STORE-RSP command and the state its status gives.
	/// </summary>
	public class StoreResponse
	{
		CStoreRsp m_Rsp = new CStoreRsp();
		public CStoreRsp Rsp
		{
			get { return m_Rsp; }
			set { m_Rsp = value; }
		}

		StoreResponseState m_StoreResponseState = StoreResponseState.ResponseNotMade;
		public StoreResponseState StoreResponseState
		{
			get { return m_StoreResponseState; }
			set { m_StoreResponseState = value; }
		}

		/// <summary>
		/// Maps a C-STORE status to its class: 0x0000 success, 0xB000/0xB006/0xB007 warning,
		/// 0xA7xx and 0x0122 refused, 0xA9xx, 0xCxxx and 0x01xx failure, anything else unknown.
		/// </summary>
		public static StoreResponseState StateOf(ushort status)
		{
			if (status == CStoreRsp.StatusSuccess)
				return StoreResponseState.Success;
			if (status == 0xB000 || status == 0xB006 || status == 0xB007)
				return StoreResponseState.Warning;
			if ((status & 0xFF00) == 0xA700 || status == 0x0122)
				return StoreResponseState.Refused;
			if ((status & 0xFF00) == 0xA900 || (status & 0xF000) == 0xC000 || (status & 0xFF00) == 0x0100)
				return StoreResponseState.Failure;
			return StoreResponseState.Unknown;
		}
	}
}
