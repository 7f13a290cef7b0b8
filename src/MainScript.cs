using UnityEngine;

public class MainScript : MonoBehaviour {

	/// <summary>
	/// Sent by DinoBehaviour once the bite has played: the level's objective has failed.
	/// </summary>
	void ShowObjFail(){
		StaticVariables.ObjectiveFailNow = true;
	}
}
