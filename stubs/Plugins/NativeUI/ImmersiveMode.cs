// Stand-in for the Android native plug-in's immersive mode (hides the system bars): nothing to hide here.
public class ImmersiveMode : SA_Singleton<ImmersiveMode>
{
	public void EnableImmersiveMode()
	{
	}
}
