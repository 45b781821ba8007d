/*
 * Test helper: each test plays a fresh copy of the level that example/ builds, through the same
 * input lines as the start, with what it prints caught. The engine stand-in's state is global, so
 * the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected readonly Level level = Level.Build();
    private readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        Console.SetOut(printed);
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            level.Run(line);
        }
    }

    protected bool On(string name) => level[name].activeSelf;

    protected Vector3 At(string name) => level[name].transform.position;

    protected void Put(string name, float x, float y, float z) => level[name].transform.position = new Vector3(x, y, z);

    protected T Get<T>(string name) => level[name].GetComponent<T>();

    protected int Printed(string line) => printed.ToString().Split('\n').Count(shown => shown == line);

    protected void PickUpPhotoOne()
    {
        Put("Player", 0, 1, 20);
        Run("1", "1 E");
    }
}
