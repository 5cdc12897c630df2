/*
 * xUnit tests drive FLZ_MFC through DLL_BALANCA, writing scripted readings to a file named COM7
 * and then opening port 7. They cover stable and unstable weighing, an unknown port, finding
 * PCSCALE.DLL from another working directory, and error logging.
 */
using System.IO;
using IT_ABS;
using Xunit;

public class FLZ_MFCTestes
{
    DLL_BALANCA balanca = new FLZ_MFC.FLZ_MFC();

    /// <summary>
    /// Open and close are asserted, so only PegarPeso's result and weight come back.
    /// </summary>
    bool Pesar(string leituras, int tentativas, out decimal peso)
    {
        File.WriteAllText("COM7", leituras);
        Assert.True(balanca.AbrirPorta(7));
        bool estavel = balanca.PegarPeso(out peso, tentativas);
        Assert.True(balanca.FecharPorta());
        return estavel;
    }

    [Fact]
    public void PesoEstabilizaDepoisDeLeiturasInstaveis()
    {
        decimal peso;
        Assert.True(Pesar("1 0\n2 0\n2 12.345\n", 5, out peso));
        Assert.Equal(12.345m, peso);
    }

    [Fact]
    public void SemPesoEstavelDentroDasTentativas()
    {
        decimal peso;
        // With two attempts the third line is never reached; failure leaves peso at zero.
        Assert.False(Pesar("1 7\n2 0\n2 5\n", 2, out peso));
        Assert.Equal(0m, peso);
    }

    [Fact]
    public void PortaInexistenteNaoAbre()
    {
        Assert.False(balanca.AbrirPorta(99));
    }

    [Fact]
    public void PcscaleDaPastaDoProgramaComOutraPastaDeTrabalho()
    {
        string pasta = Directory.GetCurrentDirectory();
        // A fresh temporary working directory means the DLL must be found beside the program.
        Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
        try
        {
            decimal peso;
            Assert.True(Pesar("2 3\n", 1, out peso));
            string dll = Path.Combine(pasta, "PCSCALE.DLL");
            // Hiding the DLL must make opening fail and log the missing-DLL message here.
            File.Move(dll, dll + ".x");
            try
            {
                Assert.False(balanca.AbrirPorta(7));
            }
            finally
            {
                File.Move(dll + ".x", dll);
            }
            Assert.Contains("Não foi encontrada a DLL PCSCALE.DLL!", File.ReadAllText("DLL_Logs.txt"));
        }
        finally
        {
            Directory.SetCurrentDirectory(pasta);
        }
    }

    [Fact]
    public void LeituraInconversivelRegistraErro()
    {
        // Deleting the log first means the asserted message comes from this reading.
        File.Delete("DLL_Logs.txt");
        decimal peso;
        // 1e300 exceeds decimal's range, so the conversion fails.
        Assert.False(Pesar("1e300 1\n", 1, out peso));
        Assert.Equal(0m, peso);
        Assert.Contains("Erro ao pegar peso!", File.ReadAllText("DLL_Logs.txt"));
    }
}
