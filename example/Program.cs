/*
 * The start: does the engine's part. It loads the level, then plays each line of standard input
 * on it until the input ends.
 */
using System;

Level level = Level.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    level.Run(line);
}
