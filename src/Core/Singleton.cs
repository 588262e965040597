/*
 * Exposes one static Instance per T, set from the component's own GameObject when Awake runs.
 */
using UnityEngine;

namespace Core
{
    public abstract class Singleton<T> : MonoBehaviour 
        where T : MonoBehaviour
    {
        private static T instance;
        
        public static T Instance
        {
            get { return instance; }
        }
        
        protected void Awake()
        {
            if (instance != null)
            {
                Debug.LogError(typeof(T) + " instance is already exists.");
            }

            // Runs even after the error is logged, so the last component to wake replaces the
            // earlier instance.
            instance = GetComponent<T>();
        }
    }
}
