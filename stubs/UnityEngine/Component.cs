// Stand-in for Unity's Component (the engine can't run here): a part of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;

        /// <summary>
        /// Unity throws MissingReferenceException when a destroyed component's gameObject is read;
        /// this stub still returns the object, and only transform checks.
        /// </summary>
        public GameObject gameObject { get { return _gameObject; } }

        public Transform transform
        {
            get
            {
                if (_destroyed)
                {
                    throw new MissingReferenceException("The " + GetType().Name + " has been destroyed but is still being accessed.");
                }
                return _gameObject.transform;
            }
        }

        public string tag { get { return _gameObject.tag; } }

        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return _gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return _gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return _gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return _gameObject.GetComponentsInChildren<T>();
        }
    }
}
