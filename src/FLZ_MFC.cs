/*
 * Drives a scale through the native PCSCALE.DLL: opening the port stores parameters for scale 0 at
 * the given COM port and 9600 baud, and reading weight polls that scale until it reports status 2
 * with a nonzero value or the attempts run out. Errors are logged through DLL_Logs and returned as
 * false instead of thrown.
 */
using IT_ABS;
using System.Runtime.InteropServices;
using System.IO;
using Kcms.Class;

namespace FLZ_MFC
{
    public class FLZ_MFC : DLL_BALANCA
    {
        // Construtor
        public FLZ_MFC()
        {
        }

        public override bool AbrirPorta(int PortaCom)
        {
            try
            {
                // Checks the application directory, so the driver fails here with a log entry instead
                // of throwing when the native library is missing.
                if (!File.Exists(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "PCSCALE.DLL")))
                {
                    DLL_Logs.AddErro("Não foi encontrada a DLL PCSCALE.DLL!");
                    return false;
                }

                // Returns the native result directly, and scale index 0 here matches the index
                // PegarPeso reads from.
                return PCSCALE.SalvaParametrosBalanca(0, 6, PortaCom, 9600);
            }
            catch
            {
                DLL_Logs.AddErro("Erro ao abrir porta da balança!");
                return false;
            }
        }

        public override bool FecharPorta()
        {
            // No native call is made, so closing always reports success.
            return true;
        }

        /// <summary>
        /// Attempts are counted, not timed: with tentativasPesagem 0 or less the loop never runs,
        /// and the method returns false with Peso 0.
        /// </summary>
        public override bool PegarPeso(out decimal Peso, int tentativasPesagem)
        {
            int tentativas = 0;
            bool pesoEstabilizado = false;
            Peso = 0;

            try
            {
                PCSCALE.InicializaLeitura(0);
                while (tentativas < tentativasPesagem)
                {
                    tentativas++;
                    // Reset each attempt, so a final attempt without status 2 returns Peso 0.
                    Peso = 0;

                    int infoStatus = ConvertValue.ToInt(PCSCALE.ObtemInformacao(0, 0));

                    if (infoStatus == 2)
                    {
                        Peso = ConvertValue.ToDecimal(PCSCALE.ObtemInformacao(0, 1));
                        // A zero reading counts as unstable, so an empty scale keeps polling until
                        // attempts run out.
                        pesoEstabilizado = (Peso != 0);
                    }
                    if (pesoEstabilizado && Peso != 0)
                        break;
                }
                return pesoEstabilizado;
            }
            catch
            {
                // Reset because an exception may follow an already assigned weight.
                Peso = 0;
                DLL_Logs.AddErro("Erro ao pegar peso!");
                return false;
            }
        }
    }

    /// <summary>
    /// Each binding is resolved by the DLL name, so AbrirPorta checks the base directory before any
    /// call.
    /// </summary>
    public class PCSCALE
    {
        [DllImport("PCSCALE.DLL", EntryPoint = "InicializaLeitura")]
        public extern static bool InicializaLeitura(int Handle);
        [DllImport("PCSCALE.DLL", EntryPoint = "SalvaParametrosBalanca")]
        public extern static bool SalvaParametrosBalanca(int Balanca, int Modelo, int Porta, int BaudRate);
        [DllImport("PCSCALE.DLL", EntryPoint = "ObtemInformacao")]
        public extern static double ObtemInformacao(int Balanca, int informacao);
        [DllImport("PCSCALE.DLL", EntryPoint = "ConfiguraBalanca")]
        public extern static bool ConfiguraBalanca(int Balanca, int Handle);
    }
}
