using UnityEngine;

/// <summary>
/// Picks one random clip at start and replays it whenever it stops.
/// </summary>
public class MusicPlayer : MonoBehaviour
{

	public AudioClip[] canciones;

	AudioSource reproductor;

    // Start is called before the first frame update
    void Start()
    {

		reproductor = GetComponent<AudioSource>();
		// The int overload excludes the upper bound, so the index stays valid. An empty array
		// makes the next line throw.
		int cancion = UnityEngine.Random.Range(0,canciones.Length);
		reproductor.clip = canciones[cancion];
       
    }

    // Update is called once per frame
    void Update()
    {
		if(!reproductor.isPlaying) {
			reproductor.Play();
		}		
	}
}
