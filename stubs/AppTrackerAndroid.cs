// Stand-in for the ad network's Android SDK, not the SDK: it shows no ad and reports each call to the host.
using UnityEngine;

public class AppTrackerAndroid {

	public static void startSession(string apiKey){
		Application.report("ad SDK: startSession " + apiKey);
	}

	public static void loadModule(string location){
		Application.report("ad SDK: loadModule " + location);
	}

	public static void loadModuleToCache(string location){
		Application.report("ad SDK: loadModuleToCache " + location);
	}
}
