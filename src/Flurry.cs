/*
 * Static calls to start a session and to log a string; both bodies are empty, so every call does
 * nothing.
 */
using UnityEngine;

public class Flurry {

    public static void startSession(string data) { }

    public static void Log(string data) { }
}
