/*
 * Stand-in for the phone, as a console program: --setting key=value (repeatable) goes into the phone's settings
 * store, then the app starts and each line of standard input is a command; after each the phone
 * prints what happened and the screen. "quit" ends it.
 */
using System;
using System.Collections.Generic;

namespace PhoneStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            var settings = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                var pair = args[i + 1].Split(new[] { '=' }, 2);
                if (args[i] == "--setting" && pair.Length == 2)
                    settings[pair[0]] = pair[1];
            }

            using (var phone = new Phone(settings))
            {
                Console.Write(phone.Start());
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    Console.WriteLine("> " + line);
                    Console.Write(phone.Run(line));
                    if (line.Trim() == "quit")
                        break;
                }
            }
        }
    }
}
