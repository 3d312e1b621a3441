// Stand-in for the sample assets' third-person character: it moves and turns, with no animation.
using UnityEngine;

namespace UnitySampleAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        /// <summary>
        /// Moves the character by move each second and turns it toward lookPos.
        /// </summary>
        public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
        {
            transform.position += move * Time.deltaTime;
            Vector3 look = lookPos - transform.position;
            look.y = 0;
            if (look.magnitude > 0)
            {
                transform.rotation = Quaternion.LookRotation(look);
            }
        }
    }
}
