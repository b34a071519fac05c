/*
 * Runs a two-player round where either player calls for help with a key and the other answers with
 * theirs. A call that is answered briefly lightens a full-screen black overlay; one that goes
 * unanswered lapses after a timeout. Update first checks both help objects against the exit's
 * position to fade the exit in, count down a lone leaver and end the game, then drives the state
 * machine. changeState applies each state's entry effect on the overlay's alpha.
 */
using UnityEngine;

public class ClaraoGameScript : MonoBehaviour
{

    /// <summary>
    /// This field is static, so every instance shares it. Start sets it true, and the end checks
    /// set it false, which stops everything in Update except the Escape quit.
    /// </summary>
    public static bool jogoRodando;
    public enum States { CALADOS, PRIMEIRO_PEDIU, SEGUNDO_PEDIU, CLARAO }
    public States estadoAtual;

    //Telas & Background
    public GameObject tudoPreto;
    
    //Help telas
    public GameObject help1;
    public GameObject help2;

    //Saida
    public GameObject Saida;
    private SpriteRenderer spriteRendSaida;
    public float limiteEsperaResposta = 2.0f;
    private float gradienteSaida;
    /// <summary>
    /// Counts down only while one help object is below the exit. It is never reset, so time below
    /// adds up across visits.
    /// </summary>
    public float jogadorSaindo = 10f; //maximo 10 segundos
    public float velEsclarece;

    //Variaveis para alteracao da cor do tudo preto diminuir alpha
    private SpriteRenderer spriteRend;
    private float timer;
    public float timeClarao;
    private float timerEsperaResposta;

    //Telas final
    public GameObject gameOver;
    public GameObject gameOverFundo;
    //Audios
    public AudioClip hey;
    public AudioClip byeBye;
    
    //FinalFeliz
    public GameObject happyEnd;

    /// <summary>
    /// Stops the warning clip from playing more than once.
    /// </summary>
    private bool flag;

    void Start()
    {
        flag = true;
        jogoRodando = true;

        estadoAtual = States.CALADOS;
        help1.SetActive(false);
        help2.SetActive(false);
        happyEnd.SetActive(false);

        gameOver.SetActive(false);
        gameOverFundo.SetActive(false);
        spriteRend = tudoPreto.GetComponent<SpriteRenderer>();
        spriteRendSaida = Saida.GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (jogoRodando)
        {
            //Verificação de qualquer jogador,estar na saida
            if (help1.transform.position.y - 30 < Saida.transform.position.y && help1.transform.position.x + 30 > Saida.transform.position.x || help2.transform.position.y - 30 < Saida.transform.position.y && help2.transform.position.x + 30 > Saida.transform.position.x)
            {
                // Runs while either help object is less than 30 units above the exit and no more
                // than 30 units to its left.
                mostraSaida();
            }

            //Verificando se ambos jogadores estão na saida
            if (help1.transform.position.y < Saida.transform.position.y && help2.transform.position.y < Saida.transform.position.y)
            {
                // The false flag takes effect next frame, so the countdown and the switch below
                // still run once in this frame.
                finalFeliz();
                jogoRodando = false;
            }

            //vicificação de um dos jogadores saindo
            if (help1.transform.position.y < Saida.transform.position.y)
            {
                // With the default of 10, byeBye plays once at 2 seconds left and again at 0, when
                // the end screen appears.
                jogadorSaindo -= Time.deltaTime;
                if(jogadorSaindo <= 2 && flag){
                    AudioSource.PlayClipAtPoint (byeBye, transform.position);
                    flag = false;
                }
                if (jogadorSaindo <= 0)
                {
                    AudioSource.PlayClipAtPoint (byeBye, transform.position);
                    primeiroGanhouEfeitoVisual();
                    jogoRodando = false;
                }
            }
            else if (help2.transform.position.y < Saida.transform.position.y)
            {
                // This branch runs only while help1 is not below the exit, and it shares the same
                // countdown.
                jogadorSaindo -= Time.deltaTime;
                if(jogadorSaindo <= 2 && flag){
                    AudioSource.PlayClipAtPoint (byeBye, transform.position);
                    flag = false;
                }
                if (jogadorSaindo <= 0)
                {
                   AudioSource.PlayClipAtPoint (byeBye, transform.position);
                    segundoGanhouEfeitoVisual();
                    jogoRodando = false;
                }
            }
           
        



            switch (estadoAtual)
            {

                // Keys are read as held, not pressed. If both keys are down, KeypadEnter wins
                // because its break leaves the case first.
                case States.CALADOS:
                    help1.SetActive(false);
                    help2.SetActive(false);

                    if (Input.GetKey(KeyCode.KeypadEnter))
                    {
                        changeState(States.PRIMEIRO_PEDIU);
                        AudioSource.PlayClipAtPoint (hey, transform.position);
                        break;
                    }

                    if (Input.GetKey(KeyCode.Space))
                    {
                        changeState(States.SEGUNDO_PEDIU);
                         AudioSource.PlayClipAtPoint (hey, transform.position);
                        break;
                    }
                    break;

                // Only Space answers here. Otherwise the wait timer runs, and after
                // limiteEsperaResposta seconds (default 2) the call lapses back to CALADOS.
                case States.PRIMEIRO_PEDIU:
                    helpEfeitoVisual("liga");

                    if (Input.GetKey(KeyCode.Space))
                    {
                        changeState(States.CLARAO);
                        timerEsperaResposta = 0.0f;
                         AudioSource.PlayClipAtPoint (hey, transform.position);
                        break;
                    }
                    esperaResposta();
                    break;

                case States.SEGUNDO_PEDIU:
                    helpEfeitoVisual("liga");
                    if (Input.GetKey(KeyCode.KeypadEnter))
                    {
                        changeState(States.CLARAO);
                        timerEsperaResposta = 0.0f;
                        AudioSource.PlayClipAtPoint (hey, transform.position);
                        break;
                    }
                    esperaResposta();
                    break;

                // changeState sets the overlay to alpha 0 on entry, and it then climbs by
                // velEsclarece per second, clamped to 1. For example, velEsclarece 0.5 and
                // timeClarao 3 reach 1 at 2 s and hold there until CALADOS.
                case States.CLARAO:
                    help1.SetActive(false);
                    help2.SetActive(false);
                    timer += Time.deltaTime;
                    if (timer < timeClarao)
                    {
                        Color posColor = spriteRend.color;
                        spriteRend.color = new Color(posColor.r, posColor.g, posColor.b, Mathf.Clamp(posColor.a + velEsclarece * Time.deltaTime, 0.0f, 1.0f));

                    }
                    else
                    {
                        changeState(States.CALADOS);
                    }
                    break;

            }

        }
    }


    /// <summary>
    /// The entry effects below run even if the state did not change.
    /// </summary>
    private void changeState(States novoEstado)
    {
        if (!novoEstado.Equals(this.estadoAtual))
        { this.estadoAtual = novoEstado; }

        switch (estadoAtual)
        {

            case States.CALADOS:
                // Returning to CALADOS always restores full black, whatever alpha CLARAO reached.
                spriteRend.color = new Color(spriteRend.color.r, spriteRend.color.g, spriteRend.color.b, 1.0f);
                break;

            case States.PRIMEIRO_PEDIU:

                break;

            case States.SEGUNDO_PEDIU:

                break;

            case States.CLARAO:
                timer = 0.0f;
                spriteRend.color = new Color(spriteRend.color.r, spriteRend.color.g, spriteRend.color.b, 0.0f);
                break;
        }
    }

    /// <summary>
    /// Called in each frame of a calling state. Resetting the timer to 0 gives the next call the
    /// full wait.
    /// </summary>
    private void esperaResposta()
    {

        timerEsperaResposta += Time.deltaTime;
        if (timerEsperaResposta > limiteEsperaResposta)
        {
            changeState(States.CALADOS);
            timerEsperaResposta = 0.0f;
        }
    }

    /* Função para eliminar o help no estado passado */
    private void helpEfeitoVisual(string helpEstado)
    {
        // Any string other than "liga" hides both helps, but the calls shown pass only "liga".
        if (helpEstado == "liga")
        {
            if (estadoAtual.Equals(States.PRIMEIRO_PEDIU))
            {
                help1.SetActive(true);
            }
            if (estadoAtual.Equals(States.SEGUNDO_PEDIU))
            {
                help2.SetActive(true);
            }
        }
        else
        {
            help1.SetActive(false);
            help2.SetActive(false);
        }
    }

    /*Funcao para ligar as saidas */
    private void mostraSaida()
    {
        // gradienteSaida grows by one per second of overlap and is never reset, so the exit keeps
        // the alpha it reached.
        spriteRendSaida.color = new Color(spriteRendSaida.color.r,
         spriteRendSaida.color.g,
          spriteRendSaida.color.b, gradienteSaida);
        gradienteSaida += Time.deltaTime;
    }

    /*Função de fim de jogo */
    private void primeiroGanhouEfeitoVisual()
    {
        gameOver.SetActive(true);
        gameOverFundo.SetActive(true);
    }

    /// <summary>
    /// Does the same as the first player's ending, so neither end screen names a winner.
    /// </summary>
    private void segundoGanhouEfeitoVisual()
    {
        gameOver.SetActive(true);
        gameOverFundo.SetActive(true);
    }

    /* Final feliz */
    private void finalFeliz()
    {
        gameOverFundo.SetActive(true);
        happyEnd.SetActive(true);
    }

}
