/*
 * Faces the WASD player in the direction of the held key and sets its "isWalking" animator flag.
 * The flag is cleared each frame and set again by any held key. Later checks override earlier
 * ones: D overrides W and S, and A overrides all of them.
 */
using UnityEngine;

public class GiraJogador2 : MonoBehaviour
{
    //Variavel do animador
    private Animator animator;

    void Start()
    {
       animator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        // With no key held, the flag stays false this frame.
        animator.SetBool("isWalking", false);
           

            if (Input.GetKey(KeyCode.S))
            {
                animator.SetBool("isWalking", true);
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
            if (Input.GetKey(KeyCode.W))
            {
                animator.SetBool("isWalking", true);
                transform.eulerAngles = new Vector3(0, 0, 180);
            }
            if (Input.GetKey(KeyCode.D))
            {
                animator.SetBool("isWalking", true);
                transform.eulerAngles = new Vector3(0, 0, 90);
            }
            if (Input.GetKey(KeyCode.A))
            {
                animator.SetBool("isWalking", true);
                transform.eulerAngles = new Vector3(0, 0, -90);
            }

        }
}
