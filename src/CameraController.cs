using UnityEngine;

public class CameraController : MonoBehaviour {

    public GameObject player;
    private Vector3 offset;

    // Use this for initialization
    void Start () {
        // The offset is captured once from the scene layout, so the camera keeps this distance but
        // never turns with the ball.
        offset = transform.position - player.transform.position;
    }
	
    // Friend to LateUpdate: Just like Update except it runs after all other Update calls have been made
	void LateUpdate () {
        transform.position = player.transform.position + offset;
	}
}
