// Stand-in for Unity's LayerMask (the engine can't run here), with the engine's layers and the project's "player".
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] _layerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "player" };

        public int value;

        public static implicit operator int(LayerMask _mask)
        {
            return _mask.value;
        }

        public static implicit operator LayerMask(int _value)
        {
            return new LayerMask { value = _value };
        }

        public static int NameToLayer(string _layerName)
        {
            return string.IsNullOrEmpty(_layerName) ? -1 : Array.IndexOf(_layerNames, _layerName);
        }
    }
}
