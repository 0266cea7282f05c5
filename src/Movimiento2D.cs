using UnityEngine;

/// <summary>
/// Keyboard movement with one ground jump plus one air jump. Stun from PersonajePropiedades blocks
/// every action except DetenerX.
/// </summary>
public class Movimiento2D : MonoBehaviour
{
    public KeyCode up;
    public KeyCode down;
    public KeyCode left;
    public KeyCode right;
    Rigidbody2D rb;

    public float velocidad = 1;
    public float velocidadBrinco = 1;

    /// <summary>
    /// Hides Component.transform; it is filled in Start and stays null until then.
    /// </summary>
    Transform transform;

    bool enSuelo = true;
    bool dobleBrinco = true;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        transform = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        //Se considera el Up Key como el botón de salto.
        if(Input.GetKeyDown(up)) { 
            Jump();
        }

        //Mover a la izquierda
        if(Input.GetKey(left)) {
            Izquierda();
        }

        //Bajada rápida, quedarse quieto mientras está en el suelo.
        if(Input.GetKeyDown(down)) {
            CaeRapido();
        }

        //Mover a la derecha
        if(Input.GetKey(right)) {
           Derecha();
        }

        //Detectar cuando soltamos la tecla izquierda o derecha para detener el movimiento.
        if(Input.GetKeyUp(left) || Input.GetKeyUp(right)) {
            DetenerX();
        }
    }

    //Saltar: si está en el suelo, o si aún le queda el doble brinco
    void Jump() {
        if (GetComponent<PersonajePropiedades>().estaBloqueado()){
            return;
        }

        // The first jump uses the ground jump, and a second one is allowed in the air. Both reset
        // only on a "Ground" trigger.
        if (enSuelo) {
            rb.velocity = new Vector2(rb.velocity.x, velocidadBrinco);
            enSuelo = false;
        }
        else if(dobleBrinco) {
            rb.velocity = new Vector2(rb.velocity.x, velocidadBrinco);
            dobleBrinco = false;
        }
    }

    //Movimiento a la izquierda
    void Izquierda() {
        if (GetComponent<PersonajePropiedades>().estaBloqueado()){
            return;
        }
        rb.velocity = new Vector2(-velocidad, rb.velocity.y);
        // A 180 degree y rotation marks facing left; Attack reads this to choose the knockback
        // direction.
        transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
    }

    //Movimiento a la derecha
    void Derecha() {
        if (GetComponent<PersonajePropiedades>().estaBloqueado()){
            return;
        }
        rb.velocity = new Vector2(velocidad, rb.velocity.y);
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }

    /*
    * Fase de acciones al presionar la tecla down.
    * Si el personaje está terminando de saltar,
    * fuersa su caída.Si el personaje está en el suelo
    * simplemente se queda quieto.
    */
    void CaeRapido() {
        if (GetComponent<PersonajePropiedades>().estaBloqueado()){
            return;
        }

        // Only pushes down while airborne; on the ground, nothing happens here.
        if(!enSuelo) {
            rb.velocity = new Vector2(rb.velocity.x, -velocidadBrinco);
        }
    }

    //Frena el movimiento en el eje x
    void DetenerX() {

        //Se mueve un 20% de su velocidad anterior.
        rb.velocity = new Vector2(rb.velocity.x*.2f, rb.velocity.y);    
    }

    //Reinicia las condiciones de brinco al tocar el suelo.
    //Existen diferentes eventos de la física para distintos
    //tipos de superficies, pero el juego se ajusta solo a 1 tipo
    void OnTriggerEnter2D(Collider2D col)
    {
        // Landing is detected by a trigger on objects tagged "Ground"; a plain collision does not
        // reset the jumps.
        if(col.gameObject.tag == "Ground") {
            dobleBrinco = enSuelo = true;
        }
    }
}
