// Stand-in for the Flurry analytics plug-in: prints each event instead of sending it.
using System;

public class LANRIDORFlurry {
	public static LANRIDORFlurry Instance = new LANRIDORFlurry();
	public void pSetEventKeyVal(string name, string value){
		Console.WriteLine("event " + name + ": " + value);
	}
}
