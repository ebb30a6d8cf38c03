/*
 * Scales positions laid out for an 800x480 reference screen to the current screen, e.g. getX(400)
 * on a 1600-pixel-wide screen gives 800.
 */
using UnityEngine;


public class Utils  
{
	
	public static float getX(float valX)
	{
		float val = (valX/ (800f / 100f))/100;
		return (val * Screen.width);
	}
	
	public static float getY(float valY)
	{
		float val = (valY/ (480f / 100f))/100;
		return (val * Screen.height);
	}
public bool isBackKeyPressed()
	{
		return (Input.GetKeyDown(KeyCode.Escape));
	}
	
	
	
	
	/// <summary>
	/// Gives the same result as getX, computed in a different order.
	/// </summary>
	public static float percX( float valX)
	{
		float val = (valX/ (800f / 100f));
		return (val/ 100f * Screen.width);
	}
	
	public static float percY( float valY)
	{
		float val = (valY/ (480f / 100f));
		return (val/ 100f * Screen.height);
	}
}
