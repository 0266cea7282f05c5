using UnityEngine;

/// <summary>
/// Holds each player's chosen head, torso and arm indices; each index selects an entry in the
/// matching sprite array.
/// </summary>
public class PlayerManager : MonoBehaviour
{
public int cabezaPLayer1;
public int brazoPLayer1;
public int torzoPLayer1;


public int cabezaPLayer2;
public int brazoPLayer2;
public int torzoPLayer2;


/// <summary>
/// Index 0 head, torso and arm sprites; every stored index must be a valid position here.
/// </summary>
public UnityEngine.Sprite[] I_cabezas= new UnityEngine.Sprite[3];
public UnityEngine.Sprite[] I_torzos= new UnityEngine.Sprite[3];
public UnityEngine.Sprite[] I_brazos= new UnityEngine.Sprite[3];
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
