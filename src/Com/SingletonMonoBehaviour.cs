/*
 * Generic base that gives a MonoBehaviour type T a single, persistent instance. Instance returns a
 * T already in the scene, or creates an object named "~" plus the type name. Awake keeps the first
 * instance, destroys the GameObject of any later one, and marks the survivor DontDestroyOnLoad.
 * Subclasses hook in through OnAwake and OnReleaseResource.
 */
using UnityEngine;

namespace Assets.Scripts.Com
{
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        /// <summary>
        /// Static fields belong to each closed generic type, so every T has its own instance and
        /// destroyed flag.
        /// </summary>
        private static T _instance;

        private static bool _isDestroyed = false;
        public static T Instance
        {
            get
            {
                // Once any instance has been destroyed, the flag stops Instance from creating a
                // new object.
                if (_instance == null && !_isDestroyed)
                {
                    _instance = FindObjectOfType(typeof(T)) as T;
                    if (_instance == null)
                    {
                        GameObject obj = new GameObject("~" + typeof(T).Name);
                        // AddComponent runs Awake immediately, and at that point the field is
                        // still null, so the new component registers itself.
                        _instance = obj.AddComponent<T>();
                    }
                }

                return _instance;
            }
        }

        void Awake()
        {
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }

            _instance = this as T;
            DontDestroyOnLoad(gameObject);

            OnAwake();
        }

        void OnDestroy()
        {
            _isDestroyed = true;
            OnReleaseResource();
        }

        protected virtual void OnAwake()
        {
        }

        protected virtual void OnReleaseResource()
        {
        }
    }
}
