using UnityEngine;

namespace Core
{
    public abstract class StaticBehaviour<T> : MonoBehaviour 
        where T : MonoBehaviour
    {
        /// <summary>
        /// Each T gets its own separate slot.
        /// </summary>
        private static T instance;
        
        protected StaticBehaviour()
        {
        }

        protected void Awake()
        {
            if (StaticBehaviour<T>.instance != null)
            {
                Debug.LogError(typeof(T) + " instance is already exists.");
            }

            // Overwrites any earlier instance even after logging the error, so the latest Awake
            // wins.
            StaticBehaviour<T>.instance = this.GetComponent(typeof(T)) as T;
        }
    }
}
