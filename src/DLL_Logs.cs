/*
 * Appends a timestamped error line to DLL_Logs.txt in the current working directory, creating the
 * file if absent.
 */
using System;
using System.IO;

namespace Kcms.Class
{
    public static class DLL_Logs
    {
        public static void AddErro(string mensagem)
        {
            File.AppendAllText("DLL_Logs.txt", DateTime.Now + " " + mensagem + Environment.NewLine);
        }
    }
}
