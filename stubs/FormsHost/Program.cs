// Stand-in for the Android device: starts the app, then reads one command a line from standard
// input (tap NAME, tap BUTTON-OF-ALERT, set NAME VALUE) and prints the screen after each. It ends
// at end of input.
using System;

namespace FormsHost
{
    static class Program
    {
        static void Main()
        {
            var host = Host.Start();
            host.Shown += line => Console.WriteLine(line);
            Console.Write(host.Screen());
            string command;
            while ((command = Console.ReadLine()) != null)
                Console.Write(host.Do(command));
        }
    }
}
