// Stand-in for Rewired's Player (a device's input, not served by any registry): reads the axes and buttons
// that the host sets with SetAxis and SetButton.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public class Player
    {
        readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        readonly Dictionary<string, bool> _buttons = new Dictionary<string, bool>();
        readonly Dictionary<string, int> _releaseFrames = new Dictionary<string, int>();

        public float GetAxis(string _actionName)
        {
            return _axes.TryGetValue(_actionName, out float _value) ? _value : 0;
        }

        public bool GetButton(string _actionName)
        {
            return _buttons.TryGetValue(_actionName, out bool _held) && _held;
        }

        /// <summary>
        /// True during the one frame after the button was released.
        /// </summary>
        public bool GetButtonUp(string _actionName)
        {
            return _releaseFrames.TryGetValue(_actionName, out int _frame) && _frame == Time.frameCount;
        }

        public void SetAxis(string _actionName, float _value)
        {
            _axes[_actionName] = _value;
        }

        public void SetButton(string _actionName, bool _held)
        {
            if (GetButton(_actionName) && !_held)
            {
                _releaseFrames[_actionName] = Time.frameCount + 1;
            }
            _buttons[_actionName] = _held;
        }
    }
}
