/*
 * Checks the agent's episode, observation and reward behaviour on a scene built fresh for every
 * test. Step places the end joint at a height above the origin, applies an all-zero six-value
 * action and returns only that step's change in cumulative reward. Tests set joint rotations and
 * target positions directly on the transforms before acting.
 */
using UnityEngine;
using Unity.MLAgents.Sensors;
using Xunit;

public class RobotArmAgentTests
{
    /// <summary>
    /// xUnit creates a new class instance for each test, so no test sees another test's agent,
    /// rewards or poses.
    /// </summary>
    private readonly RobotArmAgent agent = Scene.Build();

    /// <summary>
    /// Built anew on each read; the order S0 to W1 is the order the first six observations are
    /// expected in.
    /// </summary>
    private GameObject[] Joints => new[] { agent.S0, agent.S1, agent.E0, agent.E1, agent.W0, agent.W1 };

    //one step's reward
    private float Step(float y)
    {
        float before = agent.GetCumulativeReward();
        agent.endJoint.transform.position = new Vector3(0f, y, 0f);
        agent.OnActionReceived(new float[6]);
        // The agent exposes only a running total, so the step's reward is the difference from the
        // total read before acting.
        return agent.GetCumulativeReward() - before;
    }

    [Fact]
    public void InitializeMovesTargetAfterGoal()
    {
        agent.target.transform.position = new Vector3(0f, 5f, 0f);
        Assert.Equal(25.5f, Step(5f)); //the goal ends the episode
        Vector3 t = agent.target.transform.localPosition;
        Assert.False(agent.goal);
        Assert.InRange(t.x, -22f, -17f);
        Assert.Equal(7f, t.y);
        Assert.InRange(t.z, -16f, -12f);
        Assert.Equal(0.5f, Step(5f)); //farther, but the last distance is forgotten
    }

    [Fact]
    public void OnEpisodeBeginRestoresStartPose()
    {
        foreach (GameObject joint in Joints)
        {
            joint.transform.rotation = new Quaternion { x = 1f };
        }
        agent.OnEpisodeBegin();
        Assert.All(Joints, joint => Assert.Equal(0f, joint.transform.rotation.x, 4));
        Assert.Equal(-0.7071f, agent.S1.transform.rotation.y, 4);
        Assert.Equal(0.7071f, agent.S1.transform.rotation.z, 4);
    }

    [Fact]
    public void CollectObservationsGivesTenInOrder()
    {
        for (int i = 0; i < 6; i++)
        {
            Joints[i].transform.rotation = new Quaternion { x = i, y = i, z = i };
        }
        agent.target.transform.position = new Vector3(7f, 8f, 9f);
        agent.endJoint.transform.position = new Vector3(7f, 8f, 19f);
        var sensor = new VectorSensor();
        agent.CollectObservations(sensor);
        // The last value is the end joint's distance from the target: (7,8,19) and (7,8,9) differ
        // only in z, by 10.
        Assert.Equal(new[] { 0f, 1f, 2f, 3f, 4f, 5f, -7f, -8f, -9f, 10f }, sensor.observations);
    }

    [Fact]
    public void OnActionReceivedRewards()
    {
        agent.target.transform.position = new Vector3(0f, 7f, 0f);
        Assert.Equal(0.5f, Step(5f)); //closer
        Assert.Equal(-0.5f, Step(5f)); //not closer
        Assert.Equal(-5.5f, Step(3f)); //too low
        Assert.Equal(-4.5f, Step(9.5f)); //too high
        agent.W1.transform.rotation = Quaternion.Euler(new Vector3(100f, 0f, 0f));
        Assert.Equal(-4.5f, Step(5f)); //wrist past its limit
    }
}
