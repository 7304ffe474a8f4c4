/*
 * Runs the game headless. It builds the scene with saves in the folder given as the first
 * argument, or else the current directory. It runs one frame and prints the state, then passes
 * each console line to Scene.Command until input ends or the line is quit.
 */
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main( string[] args )
    {
        string saveFolder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
        Directory.CreateDirectory( saveFolder );
        Scene.Build( saveFolder );
        EngineHost.Frame( Scene.frameLength );
        Console.WriteLine( Scene.State() );
        string line;
        while( (line = Console.ReadLine()) != null && line.Trim() != "quit" )
        {
            try
            {
                Console.WriteLine( Scene.Command( line ));
            }
            catch( Exception e ) when( e is FormatException || e is InvalidOperationException || e is System.Collections.Generic.KeyNotFoundException )
            {
                // Bad numbers, unknown view names and ids with no match print this message and the
                // loop goes on; any other exception ends the program.
                Console.WriteLine( "can't do that: " + e.Message );
            }
        }
    }
}
