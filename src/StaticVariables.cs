using UnityEngine;

/// <summary>
/// This class contains static variables that are to be used between different scenes.
/// </summary>
public class StaticVariables : MonoBehaviour
{
    /// <summary>
    /// Static fields outlive scene loads and need no instance of this component.
    /// </summary>
    public static bool ObjectiveFailNow;
    public static bool ObjSuccessNow;
    public static bool BiteTime;
    public static bool GameStart;
    public static bool soundsEnabled = true;
	public static int MaxLevels = 10;

	/// <summary>
    /// Use this method to reset the values of any of the variables in this class back to default.
    /// </summary>
    public static void reset()
    {
		// MaxLevels is not touched here, so a reset keeps the current level count.
		GameStart = false;
        soundsEnabled = true;
        ObjectiveFailNow= false;
        ObjSuccessNow = false;
        BiteTime = false;
    }

}
