// Starts BoomTap on the example host: one command a line from standard input, one status line after each.
using System;
using UnityEngine;

Console.WriteLine(Host.Start());
for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
    Console.WriteLine(Host.Command(line));
