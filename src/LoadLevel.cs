/*
 * Switches the game to the scene whose name is passed to its public method.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public void loadLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }
}
