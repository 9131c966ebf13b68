// Stand-in for Unity's Animator (the engine can't run here): no animation, it keeps the parameters,
// triggers and layer weights that scripts set, for a host or test to read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> _triggers = new Dictionary<string, int>();
        readonly Dictionary<int, float> _layerWeights = new Dictionary<int, float>();

        public void SetTrigger(string _name)
        {
            _triggers[_name] = TriggerCount(_name) + 1;
        }

        /// <summary>
        /// How often the trigger has been set.
        /// </summary>
        public int TriggerCount(string _name)
        {
            return _triggers.TryGetValue(_name, out int _count) ? _count : 0;
        }

        public void SetBool(string _name, bool _value)
        {
            _bools[_name] = _value;
        }

        public bool GetBool(string _name)
        {
            return _bools.TryGetValue(_name, out bool _value) && _value;
        }

        public void SetFloat(string _name, float _value)
        {
            _floats[_name] = _value;
        }

        /// <summary>
        /// Moves the parameter toward the value, as far as the time step allows against the damping time.
        /// </summary>
        public void SetFloat(string _name, float _value, float _dampTime, float _deltaTime)
        {
            float _current = GetFloat(_name);
            _floats[_name] = _current + (_value - _current) * (_deltaTime / (_dampTime + _deltaTime));
        }

        public float GetFloat(string _name)
        {
            return _floats.TryGetValue(_name, out float _value) ? _value : 0;
        }

        public void SetLayerWeight(int _layerIndex, float _weight)
        {
            _layerWeights[_layerIndex] = _weight;
        }

        public float GetLayerWeight(int _layerIndex)
        {
            return _layerWeights.TryGetValue(_layerIndex, out float _weight) ? _weight : 0;
        }
    }
}
