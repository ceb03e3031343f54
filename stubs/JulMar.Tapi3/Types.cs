// Stand-in for the JulMar ITAPI3 .NET wrapper (JulMar.Tapi3.dll over Windows tapi3.dll):
// the enums and event arguments PelroTra uses. See TTapi.cs for the stand-in device.
using System;

namespace JulMar.Tapi3
{
	public enum CALL_STATE { CS_IDLE = 0, CS_INPROGRESS = 1, CS_CONNECTED = 2, CS_DISCONNECTED = 3, CS_OFFERING = 4 }

	public enum DISCONNECT_CODE { DC_NORMAL = 0, DC_NOANSWER = 1, DC_REJECTED = 2 }

	public enum LINEADDRESSTYPES { PhoneNumber = 1 }

	[Flags]
	public enum TAPIMEDIATYPES { AUDIO = 8 }

	public enum TERMINAL_DIRECTION { TD_CAPTURE = 0 }

	public class TapiException : Exception
	{
		public TapiException(string message) : base(message) { }
	}

	public class TapiCallNotificationEventArgs : EventArgs
	{
		public TapiCallNotificationEventArgs(TCall call) { Call = call; }
		public TCall Call { get; private set; }
	}

	public class TapiCallStateEventArgs : EventArgs
	{
		public TapiCallStateEventArgs(TCall call, CALL_STATE state) { Call = call; State = state; }
		public TCall Call { get; private set; }
		public CALL_STATE State { get; private set; }
	}

	public class TapiCallMediaEventArgs : EventArgs
	{
		public TapiCallMediaEventArgs(TCall call) { Call = call; }
		public TCall Call { get; private set; }
	}

	public class TapiFileTerminalEventArgs : EventArgs
	{
		public TapiFileTerminalEventArgs(TCall call) { Call = call; }
		public TCall Call { get; private set; }
	}
}
