// The start: plays the Unity player's part. Reads the player's commands from standard input, one a line,
// until quit, the end of input or Application.Quit; echoes each command, and the game prints as it goes.
//   dotnet run --project Host [-- --data <dir>]    (save data and prefs: <dir>, default ./save)
using System;
using System.IO;
using Host;

var data = "save";
for (var i = 0; i < args.Length - 1; i++)
{
    if (args[i] == "--data")
    {
        data = args[i + 1];
    }
}

using var game = GameHost.Start(Path.GetFullPath(data));
string line;
while (!game.Quit && (line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0)
    {
        continue;
    }

    Console.WriteLine("> " + line.Trim());
    var result = game.Execute(line);
    if (result.Length > 0)
    {
        Console.WriteLine(result);
    }
}
