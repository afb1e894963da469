using System;
using UnityEngine;

// The host's part: registers the game's levels and runs the frame loop.
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Reset();
		Console.WriteLine("No levels yet.");
	}
}
