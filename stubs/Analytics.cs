// Stand-in for the analytics plug-in: no event is sent; each is written to the console.
using System;

public class Analytics
{
	public static Analytics gua = new Analytics ();

	public void sendEventHit (string category, string action)
	{
		Console.WriteLine ("Analytics: " + category + " / " + action);
	}
}
