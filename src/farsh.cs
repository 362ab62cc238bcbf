/*
 * Each frame, the arrow keys push a signed speed toward ±5 at 5 units per second, and with no key
 * held it decays toward zero. That speed moves and stretches this object along z, and spins,
 * shifts and rescales the linked object.
 */
using UnityEngine;

public class farsh : MonoBehaviour
{

    public GameObject ostovane;

    public float speed = 1;

    /// <summary>
    /// Set by the held key and the side of z = 0 the object is on. It keeps its last value after
    /// keys are released and is 0 before the first press.
    /// </summary>
    private int sizeSpeed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (speed < 5.0f)
            {
                // The check runs before the add, so one frame can push speed slightly past 5.
                speed += Time.deltaTime * 5;
            }
            if (transform.position.z > 0)
            {
                sizeSpeed = 1;
            }
            else
            {
                sizeSpeed = -1;
            }
            
        }
        
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            if (speed > -5.0f)
            {
                speed -= Time.deltaTime * 5;
            }
            if (transform.position.z < 0)
            {
                sizeSpeed = -1;
            }
            else
            {
                sizeSpeed = 1;
            }
        }

        else if (Mathf.Abs(speed) < 0.1f)
        {
            // Without this snap, the fixed decay step could keep overshooting zero and flip the
            // sign.
            speed = 0;
        }
        else if (speed > 0.0f)
        {
            speed -= Time.deltaTime * 5;
        }
        else
        {
            speed += Time.deltaTime * 5;
        }

        transform.position = transform.position + new Vector3(0.0f, 0.0f, Time.deltaTime * 0.25f * speed);
        // Scale grows twice as fast as position moves: speed 2 held for one second adds 0.5 to z
        // and 1.0 to z scale.
        transform.localScale = transform.localScale + new Vector3(0.0f, 0.0f, Time.deltaTime * 0.5f * speed);

        ostovane.transform.Rotate(new Vector3(0.0f, Time.deltaTime * 60.0f * speed , 0.0f));

        ostovane.transform.position = ostovane.transform.position + new Vector3(0.0f, 0.0f, Time.deltaTime * 0.5f * speed);
        ostovane.transform.localScale = ostovane.transform.localScale - new Vector3(Time.deltaTime * 0.05f * speed * sizeSpeed, 0.0f, Time.deltaTime * 0.05f * speed * sizeSpeed);

        ostovane.transform.position = ostovane.transform.position - new Vector3(0.0f, Time.deltaTime * 0.025f * speed * sizeSpeed, 0.0f);
    }
}
