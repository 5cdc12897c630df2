/*
 * Abstract scale contract: open a numbered COM port, read a weight within an attempt limit, close.
 */
namespace IT_ABS
{
    public abstract class DLL_BALANCA
    {
        public abstract bool AbrirPorta(int PortaCom);
        public abstract bool FecharPorta();
        public abstract bool PegarPeso(out decimal Peso, int tentativasPesagem);
    }
}
