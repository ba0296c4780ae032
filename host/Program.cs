/*
 * Fixes invariant culture, registers and loads sceneStart, then runs each standard-input line
 * through Commands.Run, printing its output until input ends.
 */
using System.Globalization;
using UnityEngine;

namespace GameHost
{
    public static class Program
    {
        public static void Main()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Scenes.Register();
            Engine.LoadScene("sceneStart");
            string line;
            while ((line = System.Console.ReadLine()) != null) System.Console.Write(Commands.Run(line));
        }
    }
}
