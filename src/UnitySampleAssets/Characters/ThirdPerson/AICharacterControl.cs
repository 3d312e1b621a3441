using UnityEngine;


namespace UnitySampleAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof (UnityEngine.AI.NavMeshAgent))]
    [RequireComponent(typeof (ThirdPersonCharacter))]
    public class AICharacterControl : MonoBehaviour
    {
        public UnityEngine.AI.NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding
        public ThirdPersonCharacter character { get; private set; } // the character we are controlling
		public Transform target;                                    // target to aim for
        Vector3 targetPos;                           // target to aim for
		public float targetChangeTolerance=1f;


        private void Start()
        {
            // get the components on the object we need ( should not be null due to require component so no need to check )
            agent = GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
            character = GetComponent<ThirdPersonCharacter>();

        }


        private void Update()
        {
            if (target != null)
            {
                // Re-paths only when the target has moved more than targetChangeTolerance (default
                // 1 unit), so SetDestination is not called every frame for a target that stays
                // still.
                if ((target.position - targetPos).magnitude > targetChangeTolerance)
                {
                    targetPos = target.position;
                    agent.SetDestination(targetPos);
                }
                // Keeps the agent at the character's position, so desiredVelocity is measured from
                // where the character actually stands rather than where the agent drifted.
                agent.transform.position = transform.position;
                character.Move(agent.desiredVelocity, false, false,targetPos);
            }
           
            else
            {
                // We still need to call the character's move function, but we send zeroed input as the move param.
                character.Move(Vector3.zero, false, false, transform.position + transform.forward*100);
            }
        }


        public void SetTarget(Transform target)
        {
            this.target = target;
        }
    }
}
