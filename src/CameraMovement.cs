using UnityEngine;

/// <summary>
/// Keeps the camera on the player while free; ZoomCamera places it for cutscenes.
/// </summary>
public class CameraMovement : MonoBehaviour
{
    public Transform player;

    Camera cam;
    bool freeMovement = true;

    void Awake()
    {
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        if (freeMovement)
        {
            // z stays, so the camera keeps its distance from the scene.
            transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
        }
    }

    public void ZoomCamera(Vector2 position, int size, bool stopFollowing)
    {
        // Only a cutscene's start stops the following; later zooms leave it as it is.
        if (stopFollowing)
        {
            freeMovement = false;
        }
        transform.position = new Vector3(position.x, position.y, transform.position.z);
        cam.orthographicSize = size;
    }

    public void ResumeFreeMovement()
    {
        freeMovement = true;
    }
}
