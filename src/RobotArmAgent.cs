/*
 * An ML-Agents agent that learns to bring its endJoint within 0.1 units of a target. Each episode
 * starts by resetting the pose of S0, S1, E0, E1, W0 and W1. The target is moved only if the
 * previous episode succeeded. Each step the agent sends ten observations. Its reward combines
 * joint-range penalties, a height-band penalty, a progress reward and a success bonus. Two fields
 * carry state across steps and episodes: previousDistance between steps, and goal from the last
 * step into the next OnEpisodeBegin.
 */
using UnityEngine;
using Unity.MLAgents;
using Unity.MLAgents.Sensors;
 
public partial class RobotArmAgent : Agent
{
    public RobotArmAgent()
    {
        // Starting at float.MaxValue means the first step's distance is always smaller, so that
        // step earns the progress reward.
        previousDistance = float.MaxValue;
    }

    public void Start () {
    }

    public override void Initialize()
    {
        previousDistance = float.MaxValue;
    
        // goal is true only after the last episode reached the target, so the target stays where
        // it is after a failed episode.
        if (goal == true)
        {
            // The target's height is fixed at 7, inside the 3.2 to 9 band that the end joint is
            // penalised for leaving.
            this.target.transform.localPosition = new Vector3(Random.Range(-22f, -17f), 7f, Random.Range(-16f, -12f));
            this.goal = false;
        }
        

    }//end method initialize

    public override void OnEpisodeBegin()
    {
        // Runs the same reset as Initialize, clearing previousDistance and moving the target after
        // a success, before the pose reset.
        Initialize();
        S0.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        S1.transform.localRotation = Quaternion.Euler(new Vector3(90, -65, 115));
        E0.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        E1.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        W0.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        W1.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        
    }//end method onEpsiodeBegin

    public override void CollectObservations(VectorSensor sensor)
    {
        Vector3 distToTarget;
        float magnitude;

        distToTarget = this.gameObject.transform.position - target.transform.position;
        magnitude = Vector3.Distance(this.target.transform.position, endJoint.transform.position);

        // Adds quaternion components, not Euler angles, then three offsets and a distance: ten
        // values in a fixed order.
        sensor.AddObservation(S0.transform.rotation.y);
        sensor.AddObservation(S1.transform.rotation.x);
        sensor.AddObservation(E0.transform.rotation.z);
        sensor.AddObservation(E1.transform.rotation.x);
        sensor.AddObservation(W0.transform.rotation.z);
        sensor.AddObservation(W1.transform.rotation.x);
       
        
        sensor.AddObservation(distToTarget.x);
        sensor.AddObservation(distToTarget.y);
        sensor.AddObservation(distToTarget.z);
        sensor.AddObservation(magnitude);
        
    }//end method CollectObservations

    //execute any actions recieved and assign rewards to each respectively 
    public override void OnActionReceived(float[] vectorAction)
    {
        float distance = Vector3.Distance(this.target.transform.position, endJoint.transform.position);

        Mathf.Clamp(vectorAction[0], -1f, 1f);
        Mathf.Clamp(vectorAction[1], -1f, 1f);
        Mathf.Clamp(vectorAction[2], -1f, 1f);
        Mathf.Clamp(vectorAction[3], -1f, 1f);
        Mathf.Clamp(vectorAction[4], -1f, 1f);
        Mathf.Clamp(vectorAction[5], -1f, 1f);


        //constraining out movement and penalising if joints go beyond
        if (Mathf.Abs( S0.transform.localRotation.y) > 0.5f
            || S1.transform.localRotation.x > 0.85f || S1.transform.localRotation.x < -0.17f
            || E1.transform.localRotation.x > 0f || E1.transform.localRotation.x < -0.85f
            || Mathf.Abs(W1.transform.localRotation.x) > 0.72)
        {
            // A penalty of -5 on every step that a joint stays out of range. For a pure y
            // rotation, |y| > 0.5 means beyond 60 degrees.
            AddReward(-5);
        }

        //penalise the agent for reaching too high or too low, for going outside the cylindrical brush area
        if (endJoint.transform.position.y < 3.2 || endJoint.transform.position.y > 9)
        {
            AddReward(-5);
        }

        //small rewards if agent is moving in correct direction

        if (distance < previousDistance)
        {
            // Equal distance counts as no progress. For example, 2.0 after 2.1 earns +0.5, while
            // 2.1 after 2.1 earns -0.5.
            AddReward(0.5f);
        }
        else
        {
            AddReward(-0.5f);
        }

        //large reward if agent reaches target
        if (distance < 0.1f)
        {
            goal = true;
            // A reaching step also collects +0.5 for progress, so it totals at least 25.5 before
            // any penalties.
            AddReward(25);
        }

        previousDistance = distance;
        if (goal)
        {
            // goal stays true into OnEpisodeBegin, where Initialize moves the target and clears
            // the flag.
            EndEpisode();
        }
    }//end of method onActionRecieved

}//end of class RobotarmAgent
