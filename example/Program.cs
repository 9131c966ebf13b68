/*
 * Checks two invariant-culture arguments, builds the level, sets Player1's Horizontal_1 axis once,
 * and then calls EngineHost.Step for a fixed number of frames. After each step it prints two
 * one-time events. The coin pickup is detected through the firefly's energy, and the bird's
 * take-off through its Rigidbody. It also prints a position line every 60 frames.
 */
using System;
using System.Globalization;
using Rewired;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the level, holds "Horizontal_1" at the given value for the given seconds,
/// steps the frames and prints Nyah's position once a second beside what the scripts log.
/// </summary>
public static class Program
{
    public static int Main(string[] _args)
    {
        float _input = 0;
        float _seconds = 0;
        // A wrong argument count, an unparsable number or negative seconds prints the usage and
        // exits with 2.
        if (_args.Length != 2 || !float.TryParse(_args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out _input)
            || !float.TryParse(_args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _seconds) || _seconds < 0)
        {
            Console.WriteLine("usage: dotnet run --project example -- <horizontal input -1..1> <seconds>");
            Console.WriteLine("example: dotnet run --project example -- 1 5");
            return 2;
        }

        Level _level = Level.Build();
        ReInput.players.GetPlayer("Player1").SetAxis("Horizontal_1", _input);

        bool _coinTaken = false;
        bool _birdFlying = false;
        // Rounds to whole frames: if FrameTime were 1/60, 5 seconds would give 300 steps.
        int _frames = (int)Math.Round(_seconds / EngineHost.FrameTime);
        for (int f = 1; f <= _frames; f++)
        {
            EngineHost.Step();

            if (!_coinTaken && _level._firefly._energy >= 1)
            {
                _coinTaken = true;
                Console.WriteLine("Nyah picked up the refill coin: firefly energy " + _level._firefly._energy);
            }
            if (!_birdFlying && _level._bird != null && !_level._bird.GetComponent<Rigidbody>().isKinematic)
            {
                _birdFlying = true;
                Console.WriteLine("the scenery bird flies off");
            }
            // Seconds here count 60 frames each, using integer division.
            if (f % 60 == 0)
            {
                Console.WriteLine("t=" + (f / 60) + "s Nyah at " + _level._nyah.transform.position);
            }
        }
        return 0;
    }
}
