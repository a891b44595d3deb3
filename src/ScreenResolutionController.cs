using UnityEngine;

/// <summary>
/// A controller responsible for dealing with the different screen resolutions of the devices.
/// </summary>
public class ScreenResolutionController
{
	
	public enum DeviceResolution
	{
		iPad,
		iPhone,
		iPhoneWide
	}
	
	
	private const float iPadScreenRatio = 1.33f;
	private const float iPhoneScreenRatio = 1.5f;
	private const float iPhoneWideScreenRatio = 1.78f;
	
	/// <summary>
	/// The device currently being used.
	/// </summary>
	public static DeviceResolution Device = DeviceResolution.iPad;
	public static Vector2 Resolution = new Vector2 (2048, 1536);
	
	/// <summary>
	/// Detects the device.
	/// </summary>
	public static void DetectDevice()
	{
		Resolution = new Vector2 (Screen.width, Screen.height);
		// Rounding to two places turns 2048x1536 (1.3333) into exactly 1.33, so it meets the iPad
		// limit below.
		float Ratio =  (float) System.Math.Round((double)Resolution.x / (double)Resolution.y, 2);
		
		if (Ratio <= iPadScreenRatio)
		{
			Device = DeviceResolution.iPad;
		}
		else
		{
        	// Every ratio above 1.33 is classed as a wide phone.
        	Device = DeviceResolution.iPhoneWide;
        }
	}


	/// <summary>
	/// Counts both phone kinds as a phone.
	/// </summary>
	public static bool IsIPhone()
	{
		if (Device == ScreenResolutionController.DeviceResolution.iPhone || Device == ScreenResolutionController.DeviceResolution.iPhoneWide)
			return true;
		else
			return false;
	}
}
