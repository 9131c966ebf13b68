/*
 * Keeps this object on screen at the orb's screen position, held inside a margin when the orb
 * leaves the view; a coroutine started in OnEnable updates it every frame and OnDisable stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OutOfBoundsIndicator : MonoBehaviour
{
    public float _edgeBufferMin = 0.1f;
    public float _edgeBufferMax = 0.9f;
    private Camera _mainCamera;

    private void Awake()
    {
        _mainCamera = Camera.main;
    }

    private void OnEnable()
    {
        StartCoroutine(FollowOrb());
    }

    IEnumerator FollowOrb()
    {
        bool _active = true;

        Transform _orb = FriendScript.Instance.transform;

        while (_active)
        {
            // Viewport coordinates run 0 to 1 across the screen, so an orb at x 1.3 is clamped to
            // 0.9; z, the distance from the camera, is kept, so the point converts back at the
            // orb's depth.
            Vector3 _screenPosition = _mainCamera.WorldToViewportPoint(_orb.position);

            _screenPosition.x = Mathf.Clamp(_screenPosition.x, _edgeBufferMin, _edgeBufferMax);
            _screenPosition.y = Mathf.Clamp(_screenPosition.y, _edgeBufferMin, _edgeBufferMax);

            transform.position = _mainCamera.ViewportToWorldPoint(_screenPosition);

            yield return null;
        }
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }
}
