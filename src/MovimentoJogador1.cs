/*
 * Moves the object by arrow keys at velAnda units per second, scaled by frame time.
 */
using UnityEngine;

public class MovimentoJogador1 : MonoBehaviour
{

    public float velAnda = 5f;

    void Start()
    {
    }

    void Update()
    {
           
            // Translate moves along the object's own axes, so its rotation sets the real
            // direction. Two keys held together add up: up plus right moves √2 times faster, and
            // opposite keys cancel.
            if (Input.GetKey(KeyCode.DownArrow))
            {

                transform.Translate(0, -velAnda * Time.deltaTime, 0);
            }
            if (Input.GetKey(KeyCode.UpArrow))
            {

                transform.Translate(0, velAnda * Time.deltaTime, 0);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {

                transform.Translate(velAnda * Time.deltaTime, 0, 0);
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {

                transform.Translate(-velAnda * Time.deltaTime, 0, 0);
            }
        
    }
}
