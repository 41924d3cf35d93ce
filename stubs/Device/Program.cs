// The start: the stand-in Android device. It shows the app's screen as text and runs one command
// a line from standard input, each once the app is idle; EOF or `quit` ends.
using System;
using System.Collections.Concurrent;
using System.Threading;
using StandInDevice;

Phone.Start();
var shown = Phone.Screen();
Print(shown);

var input = new BlockingCollection<string>();
var reader = new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        input.Add(line);
    }
    input.CompleteAdding();
});
reader.IsBackground = true;
reader.Start();

while (!input.IsCompleted)
{
    if (input.TryTake(out var line, 50))
    {
        if (line.Trim() == "quit")
        {
            break;
        }
        Console.WriteLine("> " + line);
        var complaint = Phone.Do(line);
        if (complaint != null)
        {
            Console.WriteLine(complaint);
        }
    }
    else
    {
        // Keeps the app running (timers) while no line comes; the screen is checked every ~200 ms.
        Phone.WaitIdle();
    }

    var screen = Phone.Screen();
    if (screen != shown)
    {
        shown = screen;
        Print(shown);
    }
}

static void Print(string screen)
{
    Console.WriteLine("----------------------------------------");
    Console.WriteLine(screen);
}
