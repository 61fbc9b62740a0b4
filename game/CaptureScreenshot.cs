/*
 * Holds inspector settings for screenshots: a folder path, a base file name, a private counter and
 * a quality level from 1 to 5.
 */
using UnityEngine;

public class CaptureScreenshot : MonoBehaviour
{
	public string path= "/users/exampleuser/desktop/4"; 
	public string fileName = "Screenshot";
	private int fileNo =0;
	
	public enum SCQuality{
		LOW = 1,
		MEDIUM = 2,
		GOOD = 3,
		HIGH = 4,
		FANTASTIC = 5
	}
	public SCQuality quality = SCQuality.LOW;
}
