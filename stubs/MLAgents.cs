// Stand-in for Unity ML-Agents: only what src/ and the example call.
namespace Unity.MLAgents
{
    public class Agent : UnityEngine.MonoBehaviour
    {
        private float cumulativeReward;

        public virtual void Initialize() { }
        public virtual void OnEpisodeBegin() { }
        public virtual void CollectObservations(Sensors.VectorSensor sensor) { }
        public virtual void OnActionReceived(float[] vectorAction) { }
        public void AddReward(float increment) => cumulativeReward += increment;
        /// <summary>
        /// Cumulative reward is kept here, while the library resets it when an episode ends.
        /// </summary>
        public void EndEpisode() => OnEpisodeBegin();
        public float GetCumulativeReward() => cumulativeReward;
    }
}

namespace Unity.MLAgents.Sensors
{
    public class VectorSensor
    {
        public System.Collections.Generic.List<float> observations = new();

        public void AddObservation(float observation) => observations.Add(observation);
    }
}
