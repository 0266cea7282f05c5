/*
 * Each frame, moves this object to the target's position divided per axis, optionally negated,
 * plus a fixed offset, so it trails the target at a reduced rate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MovimientoFondo : MonoBehaviour
{
    public Transform target;
    [Range(0f,100f)]
    public float divx;
    [Range(0f,100f)]
    public float divy;
    public float extraX;
    public float extraY;
    public bool inversoX, inversoY;
    float invX = 1f , invY = 1f;

    private void Start() {
        if (inversoX) invX = -1f;
        if (inversoY) invY = -1f;
    }

    void Update()
    {
        // Example: target x 20, divx 10, inversoX set, extraX 1 gives x = -(20/10) + 1 = -1.
        gameObject.transform.position = new Vector2(invX*(target.position.x/divx) + extraX,
                                                    invY*(target.position.y/divy) + extraY);
    }

}
