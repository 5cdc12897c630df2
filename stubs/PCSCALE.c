/* Stand-in for the scale maker's native driver PCSCALE.DLL: port N is the file COMN, one "status weight" a line. */
#include <stdio.h>

static FILE *porta;
static double peso;

int SalvaParametrosBalanca(int balanca, int modelo, int numero, int baudRate)
{
    char nome[16];
    sprintf(nome, "COM%d", numero);
    if (porta)
        fclose(porta);
    porta = fopen(nome, "r");
    return porta != NULL;
}

int InicializaLeitura(int handle)
{
    if (porta)
        rewind(porta);
    return porta != NULL;
}

double ObtemInformacao(int balanca, int informacao)
{
    double status;
    if (informacao == 1)
        return peso;
    if (!porta || fscanf(porta, "%lf %lf", &status, &peso) != 2)
        return 0;
    return status;
}
