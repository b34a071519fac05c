/*
 * Faces the arrow-key player in the direction of the held arrow and sets its walk animation flag.
 * Each frame, the flag is first cleared, and any held arrow then sets it again.
 */
using UnityEngine;

public class GiraJogador1 : MonoBehaviour
{

    //Variavel do animador
    private Animator animator;
    public GameObject gameOver;
    
    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {

                // Clearing the flag first means it stays false in any frame with no arrow held.
                animator.SetBool("Andando", false);

                // With several arrows held, the last matching check (left, then right, up) sets the
                // angle.
                if (Input.GetKey(KeyCode.DownArrow))
                {
                    animator.SetBool("Andando", true);
                    // Z angles: down 0, up 180, right 90, left -90.
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }
                if (Input.GetKey(KeyCode.UpArrow))
                {
                    transform.eulerAngles = new Vector3(0, 0, 180);
                    animator.SetBool("Andando", true);
                }
                if (Input.GetKey(KeyCode.RightArrow))
                {
                    animator.SetBool("Andando", true);
                    transform.eulerAngles = new Vector3(0, 0, 90);
                }
                if (Input.GetKey(KeyCode.LeftArrow))
                {
                    animator.SetBool("Andando", true);
                    transform.eulerAngles = new Vector3(0, 0, -90);
                }
    }
}
