/*
 * Drives the Cena scene through runs of frames and keys, then checks positions, turns, alphas,
 * states, sounds and end screens. xUnit makes a new instance for each test, so each test builds
 * its own Cena, whose constructor resets the static Engine. Parallel runs are off because that
 * state, like ClaraoGameScript.jogoRodando, is static and shared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each part of the game, through the start's scene, then the rules they rest on.</summary>
public class JogoTestes
{
    readonly Cena cena = new Cena();

    /// <summary>
    /// Counts by name; the list starts empty in each test because Cena's constructor clears it.
    /// </summary>
    int Tocados(string som) => Engine.clipsPlayed.Count(nome => nome == som);

    [Theory]
    [InlineData(1, KeyCode.UpArrow, KeyCode.LeftArrow, "Andando")]
    [InlineData(2, KeyCode.W, KeyCode.A, "isWalking")]
    public void JogadorAnda(int jogador, KeyCode cima, KeyCode esquerda, string andando)
    {
        GameObject corpo = jogador == 1 ? cena.jogador1 : cena.jogador2, sprite = jogador == 1 ? cena.sprite1 : cena.sprite2;
        float x = corpo.transform.position.x;
        Animator animator = sprite.GetComponent<Animator>();

        // 20 frames of 0.1 s move the player from y 0 to 10, 0.5 units a frame; x is unchanged.
        cena.Avancar(20, cima);
        Assert.Equal(x, corpo.transform.position.x);
        Assert.Equal(10f, corpo.transform.position.y, 3);
        Assert.Equal(180f, sprite.transform.eulerAngles.z);
        Assert.True(animator.GetBool(andando));

        // One frame with no key is enough to clear the walking flag.
        cena.Avancar(1);
        Assert.False(animator.GetBool(andando));

        // With several keys held, the last check wins.
        cena.Avancar(1, cima, esquerda);
        Assert.Equal(-90f, sprite.transform.eulerAngles.z);
    }

    [Fact]
    public void EscuridaoAbreUmDiscoEmVoltaDeCadaJogador()
    {
        bool claro(int x, int y) => cena.Textura.GetPixel(x, y).a == 0f;

        cena.Avancar(1);
        Assert.Equal((17, 10), (cena.Textura.width, cena.Textura.height));
        // Player one's screen point is on texel (4, 5), player two's on (12, 5). Texel (7, 5) is in
        // player two's brush square too, which leaves player one's disc clear.
        Assert.True(claro(4, 5) && claro(12, 5) && claro(7, 5));
        Assert.False(claro(0, 9) || claro(16, 0));

        // Ten frames up move player one 5 units higher, so its old texel darkens again while
        // player two's stays clear.
        cena.Avancar(10, KeyCode.UpArrow);
        Assert.False(claro(4, 5));
        Assert.True(claro(12, 5));
    }

    [Fact]
    public void PedidoRespondidoEsclareceTudo()
    {
        // KeypadEnter is player one's call: it raises help1 and plays hey once; Space from player
        // two then answers.
        cena.Avancar(1, KeyCode.KeypadEnter);
        cena.Avancar(1);
        Assert.Equal(ClaraoGameScript.States.PRIMEIRO_PEDIU, cena.clarao.estadoAtual);
        Assert.True(cena.help1.activeSelf);
        Assert.Equal(1, Tocados("hey"));

        cena.Avancar(1, KeyCode.Space);
        Assert.Equal(ClaraoGameScript.States.CLARAO, cena.clarao.estadoAtual);
        Assert.Equal(0f, cena.Alpha(cena.tudoPreto));
        Assert.Equal(2, Tocados("hey"));

        // Ten frames into the flash the darkness is half back; 15 frames later it is fully dark
        // again, in CALADOS.
        cena.Avancar(10);
        Assert.Equal(0.5f, cena.Alpha(cena.tudoPreto), 3);

        cena.Avancar(15);
        Assert.Equal(ClaraoGameScript.States.CALADOS, cena.clarao.estadoAtual);
        Assert.Equal(1f, cena.Alpha(cena.tudoPreto));
    }

    [Fact]
    public void PedidoSemRespostaVoltaACalados()
    {
        // Space alone is player two's call, giving SEGUNDO_PEDIU.
        cena.Avancar(1, KeyCode.Space);
        // The caller's own key is no answer.
        cena.Avancar(10, KeyCode.Space);
        Assert.Equal(ClaraoGameScript.States.SEGUNDO_PEDIU, cena.clarao.estadoAtual);
        Assert.Equal(1f, cena.Alpha(cena.tudoPreto));
        Assert.Equal(1, Tocados("hey"));

        // 22 frames after an unanswered call, the state is back to CALADOS and help2 is hidden.
        cena.Avancar(11);
        Assert.Equal(ClaraoGameScript.States.CALADOS, cena.clarao.estadoAtual);
        Assert.False(cena.help2.activeSelf);
    }

    [Fact]
    public void AmbosPassamDaSaidaFinalFeliz()
    {
        // 84 frames at 0.5 units a frame take both players from y 0 to −42, past the exit at −40.
        cena.Avancar(84, KeyCode.DownArrow, KeyCode.S);
        Assert.True(cena.Alpha(cena.Saida) > 0f);
        // Only the exit's alpha rises; its colour stays.
        Assert.Equal(1f, cena.Saida.GetComponent<SpriteRenderer>().color.r);
        Assert.True(cena.happyEnd.activeSelf);
        Assert.True(cena.gameOverFundo.activeSelf);
        Assert.False(cena.gameOver.activeSelf);
        Assert.False(ClaraoGameScript.jogoRodando);
    }

    [Fact]
    public void UmSoPassaDaSaidaGameOverDepoisDe10Segundos()
    {
        cena.Avancar(84, KeyCode.DownArrow);
        Assert.True(cena.Alpha(cena.Saida) > 0f);
        // The checks after 82 and then 112 more frames bracket the ten seconds, 100 frames, named
        // in the test's title.
        cena.Avancar(82);
        Assert.Equal(1, Tocados("byeBye"));
        Assert.False(cena.gameOver.activeSelf);

        cena.Avancar(30);
        Assert.Equal(2, Tocados("byeBye"));
        Assert.True(cena.gameOver.activeSelf);
        Assert.True(cena.gameOverFundo.activeSelf);
        Assert.False(cena.happyEnd.activeSelf);
        Assert.False(ClaraoGameScript.jogoRodando);

        // Escape still quits after the end.
        cena.Avancar(1, KeyCode.Escape);
        Assert.True(Engine.quitting);
    }

    [Fact]
    public void EscapeSai()
    {
        cena.Avancar(1, KeyCode.Escape);
        Assert.True(Engine.quitting);
    }

    [Fact]
    public void BloqueiosEntreOsJogadores()
    {
        Transform bloqueio(int i) => cena.planosPai.transform.GetChild(i);

        cena.Avancar(1);
        Assert.Equal(0f, bloqueio(4).position.x);
        Assert.Equal(0.7f, bloqueio(4).localScale.x, 3);

        // Player one 1.5 units above: inside the 2-unit dead zone, the blocks below stay.
        cena.Avancar(3, KeyCode.UpArrow);
        Assert.Equal(0f, bloqueio(6).position.y);
        Assert.Equal(1f, bloqueio(7).localScale.z);

        // Two more frames put player one at (−4, 2.5), with player two at (4, 0); block 6's y and
        // block 7's position, (0, 1.25), are their midpoint.
        cena.Avancar(2, KeyCode.UpArrow);
        Assert.Equal(1.25f, bloqueio(6).position.y, 3);
        Assert.Equal(0f, bloqueio(7).position.x, 3);
        Assert.Equal(1.25f, bloqueio(7).position.y, 3);
        Assert.Equal(0.7f, bloqueio(7).localScale.x, 3);
        Assert.Equal(0.15f, bloqueio(7).localScale.z, 3);
        Assert.Equal(1f, bloqueio(0).localScale.z);
    }
}
