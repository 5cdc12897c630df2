/*
 * Opens the scale's COM port numbered by args[0], reads a weight allowing args[1] attempts, prints
 * it, then closes the port.
 */
using System;
using IT_ABS;

class Program
{
    static void Main(string[] args)
    {
        DLL_BALANCA balanca = new FLZ_MFC.FLZ_MFC();
        // Missing or non-numeric arguments make int.Parse throw.
        if (!balanca.AbrirPorta(int.Parse(args[0])))
        {
            Console.WriteLine("Não foi possível abrir a porta da balança (ver DLL_Logs.txt).");
            return;
        }

        decimal peso;
        if (balanca.PegarPeso(out peso, int.Parse(args[1])))
            Console.WriteLine("Peso: " + peso);
        else
            Console.WriteLine("Nenhum peso estável.");
        balanca.FecharPorta();
    }
}
