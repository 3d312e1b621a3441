// Stand-in for the waypoint asset: a path of waypoints, and a mover that walks its object along one.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }

    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float speed = 5;
        int next;

        public void SetPath(PathManager newPath)
        {
            pathContainer = newPath;
            next = 0;
        }

        /// <summary>
        /// While enabled, moves toward the next waypoint at speed units a second.
        /// </summary>
        void Update()
        {
            if (pathContainer == null || next >= pathContainer.waypoints.Length)
            {
                return;
            }
            Vector3 away = pathContainer.waypoints[next].position - transform.position;
            float step = speed * Time.deltaTime;
            if (away.magnitude <= step)
            {
                transform.position = pathContainer.waypoints[next++].position;
            }
            else
            {
                transform.position += away.normalized * step;
            }
        }
    }
}
