// Drives the host's scenes in this process: the engine stand-in is static, so tests run one at a time.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest
{
    protected readonly List<string> log = new List<string>();

    protected HostTest()
    {
        Engine.Log = log.Add;
        Host.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    protected static GameObject Obj(string name) => Host.Find(name);
    protected static T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();
    protected static bool Active(string name) => Obj(name).activeInHierarchy;
    protected static string Scene => Application.loadedLevelName;
}
