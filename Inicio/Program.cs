using System;
using System.Linq;
using UnityEngine;

// Each line of standard input is a count of frames and the KeyCode names held during them, such
// as "20 UpArrow"; after each line the screen is printed as text. Ends at the end of input or when
// the game quits.
var cena = new Cena();
string linha;
while (!Engine.quitting && (linha = Console.ReadLine()) != null)
{
    string[] partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (partes.Length == 0)
        continue;
    if (!int.TryParse(partes[0], out int quadros))
    {
        Console.WriteLine($"não é um número de quadros: {partes[0]}");
        continue;
    }
    string desconhecida = partes.Skip(1).FirstOrDefault(nome => !Enum.TryParse(nome, out KeyCode tecla) || !Enum.IsDefined(tecla));
    if (desconhecida != null)
    {
        Console.WriteLine($"não é um KeyCode: {desconhecida}");
        continue;
    }
    cena.Avancar(quadros, partes.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
    Console.Write(cena.Tela());
}
