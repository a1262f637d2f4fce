// The host's part: builds the scene and steps the agent.
using System;
using UnityEngine;
using Unity.MLAgents.Sensors;

var agent = Scene.Build();
agent.target.transform.localPosition = new Vector3(-20f, 7f, -14f);
agent.Initialize();
agent.OnEpisodeBegin();

// Loops until standard input closes, when ReadLine returns null.
while (Console.ReadLine() is string line)
{
    // Each line needs at least three space-separated floats; float.Parse uses the current culture
    // and throws on a blank or malformed line, which ends the program.
    float[] p = Array.ConvertAll(line.Split(' '), float.Parse);
    agent.endJoint.transform.position = new Vector3(p[0], p[1], p[2]);
    var sensor = new VectorSensor();
    agent.CollectObservations(sensor);
    agent.OnActionReceived(new float[6]);
    Console.WriteLine(string.Join(" ", sensor.observations) + " reward " + agent.GetCumulativeReward() + " target " + agent.target.transform.localPosition);
}

public static class Scene
{
    /// <summary>
    /// Each GameObject gets its own Transform at the origin with identity rotation.
    /// </summary>
    public static RobotArmAgent Build() => new RobotArmAgent
    {
        S0 = new(), S1 = new(), E0 = new(), E1 = new(), W0 = new(), W1 = new(), endJoint = new(), target = new()
    };
}
