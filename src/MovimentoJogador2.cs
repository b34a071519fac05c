/*
 * Moves the object by W, A, S and D at velAnda units per second, scaled by frame time.
 */
using UnityEngine;

public class MovimentoJogador2 : MonoBehaviour
{

    
    public float velAnda = 5f;
    

    void Start()
    {
        
    }

    void Update()
    {
        
            // Translate uses the object's own axes, so its rotation turns these moves. Keys held
            // together add up, and opposite keys cancel.
            if (Input.GetKey(KeyCode.S))
            {

                transform.Translate(0, -velAnda * Time.deltaTime, 0);
            }
            if (Input.GetKey(KeyCode.W))
            {

                transform.Translate(0, velAnda * Time.deltaTime, 0);
            }
            if (Input.GetKey(KeyCode.D))
            {

                transform.Translate(velAnda * Time.deltaTime, 0, 0);
            }
            if (Input.GetKey(KeyCode.A))
            {

                transform.Translate(-velAnda * Time.deltaTime, 0, 0);
            }
         
    }
}
