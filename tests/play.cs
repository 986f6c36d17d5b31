using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game on a scene through the host's scene loading, drives it with the
/// host's commands, and reads what the stand-ins printed.
/// </summary>
public abstract class play : IDisposable {
	const int port = 18093;
	protected StringWriter printed = new StringWriter ();
	TcpListener server;

	static play () {
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:" + port);
	}

	protected play () {
		Console.SetOut (printed);
		PlayerPrefs.DeleteAll ();
		Advertisement.result = ShowResult.Finished;
	}

	public void Dispose () {
		server?.Stop ();
	}

	protected void serve (string day) {
		server = timeserver.start (port, day);
	}

	protected T open<T> (string scene, params string[] commands) {
		host.open (scene);
		T found = find<T> ();
		run (commands);
		return found;
	}

	protected void run (params string[] commands) {
		foreach (string c in commands) {
			host.command (c);
		}
	}

	protected static T find<T> () {
		return engine.scene.SelectMany (g => g.GetComponents<T> ()).First ();
	}

	protected static string scene {
		get { return Application.loadedLevelName; }
	}

	protected static int coins {
		get { return PlayerPrefs.GetInt ("teloletCoin"); }
	}

	protected void sees (params string[] lines) {
		Assert.All (lines, line => Assert.Contains (line, printed.ToString ()));
	}

	protected int times (string line) {
		return printed.ToString ().Split (line).Length - 1;
	}
}
