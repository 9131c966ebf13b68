// Stand-in for Unity's Material (the engine can't run here): keeps its texture offsets.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string _name, Vector2 _value)
        {
            _offsets[_name] = _value;
        }

        public Vector2 GetTextureOffset(string _name)
        {
            return _offsets.TryGetValue(_name, out Vector2 _value) ? _value : new Vector2(0, 0);
        }
    }
}
