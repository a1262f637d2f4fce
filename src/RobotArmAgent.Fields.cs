using UnityEngine;

public partial class RobotArmAgent
{
    //set in the inspector
    public GameObject S0, S1, E0, E1, W0, W1, endJoint, target;
    public bool goal;
    /// <summary>
    /// Distance from the last step; forgotten once a goal is reached.
    /// </summary>
    private float previousDistance;
}
