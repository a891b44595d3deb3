// Stand-in for the Google Play Games plug-in's sign-in: connecting always succeeds.
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	GPConnectionState _state;

	public static GPConnectionState state
	{
		get { return _instance != null ? _instance._state : GPConnectionState.STATE_DISCONNECTED; }
	}

	public void connect()
	{
		_state = GPConnectionState.STATE_CONNECTED;
	}
}
