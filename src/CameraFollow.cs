using UnityEngine;

/// <summary>
/// Keeps both fighters in view: it centers on their midpoint and zooms with their distance.
/// </summary>
public class CameraFollow : MonoBehaviour
{
  
    public Transform personaje1;
    public Transform personaje2;

    private Vector2 pos_media;
    private Camera camera;
    public float smoothSpeed = 0.125f;
    public float minCameraSize = 4f;

    // Start is called before the first frame update
    void Start()
    {
        camera = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate() {
        float tamanoActual = TamanoActual();        
        // Never smaller than minCameraSize, so fighters standing close together do not zoom the
        // view too far in.
        camera.orthographicSize = (tamanoActual > minCameraSize) ? tamanoActual : minCameraSize;
        pos_media = Vector2.Lerp(personaje1.position, personaje2.position, 0.5f); 
        //from pos1 to pos2, go 50% in between
        transform.position =  Vector3.Lerp(transform.position, pos_media, 0.15f) +
                                new Vector3(0,0,-10);
    }

    private float TamanoActual() {
        float distance = Vector2.Distance (personaje1.position,personaje2.position);
        // Half the distance, for example fighters 12 apart give an orthographic size of 6.
        return distance * .5f; 
    }
}
