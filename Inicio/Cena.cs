/*
 * Builds the whole scene in code and runs it for the text front end and the tests. The constructor
 * clears the engine's static state, creates every object and wires the behaviours' fields to them.
 * The order of its AddComponent calls is the order in which Engine.Frame starts and updates those
 * behaviours. Avancar runs frames with keys held, and Tela reads positions, alphas, states, sounds
 * and the darkness texture back as text.
 */
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The scene, built in code: the camera, the darkness, both players with their sprites and help
/// markers, the blocks, the exit and the end screens. Each frame lasts 0.1 s.
/// </summary>
public class Cena
{
    /// <summary>
    /// Passed to every Engine.Frame as deltaTime, so ten frames make one second of game time.
    /// </summary>
    public const float duracaoQuadro = 0.1f;

    public readonly GameObject tudoPreto, jogador1, jogador2, sprite1, sprite2, help1, help2, planosPai, Saida, gameOver, gameOverFundo, happyEnd;
    public readonly ClaraoGameScript clarao;

    public Cena()
    {
        // Must come first: otherwise an earlier scene's behaviours, played sounds and quit flag
        // would stay in the engine's static state and run or count alongside this one.
        Engine.Reset();
        // The camera made here becomes Camera.main. With size 5 at 1920 by 1080 the half-width is
        // about 8.89 units, so a player at x -4 lands on screen x (-4 / 8.89 + 1) × 960 ≈ 528.
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.orthographicSize = 5f;
        camera.pixelWidth = 1920;
        camera.pixelHeight = 1080;

        jogador1 = Jogador("jogador1", -4f, out sprite1, out help1);
        jogador2 = Jogador("jogador2", 4f, out sprite2, out help2);
        planosPai = Objeto("planosPai", 0f, 0f);
        // All eight blocks start at the origin; tests and Tela reach them by child index 0 to 7,
        // in the order they are created here.
        for (int i = 0; i < 8; i++)
            Objeto("bloqueio" + i, 0f, 0f).transform.parent = planosPai.transform;

        jogador1.AddComponent<MovimentoJogador1>();
        sprite1.AddComponent<GiraJogador1>();
        Lanterna lanterna = jogador1.AddComponent<Lanterna>();
        lanterna.outroJogador = jogador2;
        lanterna.planosPai = planosPai;
        jogador2.AddComponent<MovimentoJogador2>();
        sprite2.AddComponent<GiraJogador2>();

        tudoPreto = Objeto("tudoPreto", 0f, 0f);
        BlackScreenManager escuridao = tudoPreto.AddComponent<BlackScreenManager>();
        escuridao.player1 = jogador1;
        escuridao.player2 = jogador2;
        escuridao.spriteRenderer = tudoPreto.AddComponent<SpriteRenderer>();
        escuridao.radiusBrush = 5f;
        escuridao.rastroAtenuador = 1f;

        Saida = Objeto("Saida", 0f, -40f);
        // Hidden until a player comes near it.
        Saida.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        gameOver = Objeto("gameOver", 0f, 0f);
        gameOverFundo = Objeto("gameOverFundo", 0f, 0f);
        happyEnd = Objeto("happyEnd", 0f, 0f);

        clarao = Objeto("clarao", 0f, 0f).AddComponent<ClaraoGameScript>();
        clarao.tudoPreto = tudoPreto;
        clarao.help1 = help1;
        clarao.help2 = help2;
        clarao.Saida = Saida;
        clarao.gameOver = gameOver;
        clarao.gameOverFundo = gameOverFundo;
        clarao.happyEnd = happyEnd;
        clarao.limiteEsperaResposta = 2f;
        clarao.timeClarao = 2f;
        clarao.velEsclarece = 0.5f;
        // Clips are told apart only by name, which PlayClipAtPoint records in Engine.clipsPlayed
        // for Tela and the tests.
        clarao.hey = AudioClip.Create("hey", 1, 1, 44100, false);
        clarao.byeBye = AudioClip.Create("byeBye", 1, 1, 44100, false);
    }

    static GameObject Objeto(string nome, float x, float y)
    {
        var objeto = new GameObject(nome);
        objeto.transform.position = new Vector2(x, y);
        return objeto;
    }

    /// <summary>A player, its turning sprite and its help marker one unit above, both children.</summary>
    static GameObject Jogador(string nome, float x, out GameObject sprite, out GameObject help)
    {
        GameObject jogador = Objeto(nome, x, 0f);
        sprite = Objeto(nome + " sprite", x, 0f);
        sprite.AddComponent<Animator>();
        sprite.transform.parent = jogador.transform;
        help = Objeto(nome + " help", x, 1f);
        help.transform.parent = jogador.transform;
        return jogador;
    }

    /// <summary>Runs the frames with these keys held, stopping once the game quits.</summary>
    public void Avancar(int quadros, params KeyCode[] teclas)
    {
        // The quit flag is checked before each frame, so frames asked for after Escape are not
        // run.
        for (int i = 0; i < quadros && !Engine.quitting; i++)
            Engine.Frame(duracaoQuadro, teclas);
    }

    /// <summary>
    /// Null while the overlay's renderer has no sprite, as right after construction.
    /// </summary>
    public Texture2D Textura => tudoPreto.GetComponent<SpriteRenderer>().sprite?.texture;

    public float Alpha(GameObject objeto) => objeto.GetComponent<SpriteRenderer>().color.a;

    /// <summary>The screen as text; the overlay's texels as '#' opaque and '.' clear, top row first.</summary>
    public string Tela()
    {
        var tela = new StringBuilder();
        tela.AppendLine(LinhaJogador("jogador1", jogador1, sprite1, "Andando"));
        tela.AppendLine(LinhaJogador("jogador2", jogador2, sprite2, "isWalking"));
        tela.AppendLine($"estado {clarao.estadoAtual}  tudoPreto alpha {Alpha(tudoPreto):0.00}  help1 {help1.activeSelf}  help2 {help2.activeSelf}");
        tela.AppendLine($"Saida alpha {Alpha(Saida):0.00}  jogadorSaindo {clarao.jogadorSaindo:0.0}  gameOver {gameOver.activeSelf}  gameOverFundo {gameOverFundo.activeSelf}  happyEnd {happyEnd.activeSelf}");
        for (int i = 0; i < planosPai.transform.childCount; i++)
        {
            Transform bloqueio = planosPai.transform.GetChild(i);
            tela.AppendLine($"bloqueio {i}  posicao {Texto(bloqueio.position)}  escala {Texto(bloqueio.localScale)}");
        }
        tela.AppendLine("sons: " + string.Join(", ", Engine.clipsPlayed));
        Texture2D textura = Textura;
        // Row 0 is the bottom, so rows print from height − 1 down; with no texture the start is −1
        // and no row prints.
        for (int y = (textura?.height ?? 0) - 1; y >= 0; y--)
            tela.AppendLine(new string(Enumerable.Range(0, textura.width).Select(x => textura.GetPixel(x, y).a > 0f ? '#' : '.').ToArray()));
        return tela.ToString();
    }

    /// <summary>
    /// The players' animators use different parameter names, Andando and isWalking, so the caller
    /// passes the one to read; an unset one reads false.
    /// </summary>
    static string LinhaJogador(string nome, GameObject jogador, GameObject sprite, string andando) =>
        $"{nome}  posicao {Texto(jogador.transform.position)}  giro {sprite.transform.eulerAngles.z}  {andando} {sprite.GetComponent<Animator>().GetBool(andando)}";

    static string Texto(Vector3 v) => $"({v.x:0.00}, {v.y:0.00}, {v.z:0.00})";
}
