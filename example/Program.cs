using System;
using UnityEngine;

// The start: plays the game from its boot scene on the stand-in engine.
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
	}
}
