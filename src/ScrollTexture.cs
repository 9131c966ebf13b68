/*
 * Scrolls the main texture of a line, trail or mesh renderer along X or Y each frame. It can also
 * make a line renderer's widths flicker at random intervals. Start fetches only the renderer
 * matching _rendererType, and Update writes the offset to that renderer's shared material.
 */
using System.Collections;
using UnityEngine;

public class ScrollTexture : MonoBehaviour
{
   public Direction _direction = Direction.Y;
	public RendererType _rendererType = RendererType.Mesh;
   public float _scrollSpeed;
   public bool _flickerLineWidth;
   public float _flickerTimeMin;
   public float _flickerTimeMax;
   public float _flickerWidthMin;
   public float _flickerWidthMax;

   LineRenderer _lineRenderer;
   TrailRenderer _trailRenderer;
   MeshRenderer _meshRenderer;
   bool _canStartRoutine;
   Vector2 _offset;

   void Start()
   {
      switch(_rendererType) {
			case RendererType.Line:
				_lineRenderer = GetComponent<LineRenderer>();
				break;
			case RendererType.Trail:
				_trailRenderer = GetComponent<TrailRenderer>();
				break;
			case RendererType.Mesh:
				_meshRenderer = GetComponent<MeshRenderer>();
				break;
			default:
				break;
		}
      _canStartRoutine = true;
   }

   void Update()
   {
      if(_direction == Direction.X) {
         // The offset comes from total elapsed time, not a running sum. A speed of 0.5 at 4
         // seconds gives an offset of 2 whatever the frame rate.
         _offset = new Vector2(_scrollSpeed * Time.time, 0f);
      }
      else if(_direction == Direction.Y) {
         _offset = new Vector2(0f, _scrollSpeed * Time.time);
      }

      switch(_rendererType) {
			case RendererType.Line:
				// Writing to sharedMaterial shifts the texture on every renderer that uses this
				// material.
				_lineRenderer.sharedMaterial.SetTextureOffset("_MainTex", _offset);
				break;
			case RendererType.Trail:
				_trailRenderer.sharedMaterial.SetTextureOffset("_MainTex", _offset);
				break;
			case RendererType.Mesh:
				_meshRenderer.sharedMaterial.SetTextureOffset("_MainTex", _offset);
				break;
			default:
				break;
		}

      // The coroutine clears _canStartRoutine, so only one flicker runs at a time. New widths are
      // picked and held for a random time, and then the next flicker starts.
      if(_canStartRoutine && _flickerLineWidth) {
         StartCoroutine(RandomWidthFlicker());
      }
   }

   IEnumerator RandomWidthFlicker()
   {
      _canStartRoutine = false;
      _lineRenderer.startWidth = Random.Range(_flickerWidthMin, _flickerWidthMax);
      _lineRenderer.endWidth = Random.Range(_flickerWidthMin, _flickerWidthMax);
      yield return new WaitForSeconds(Random.Range(_flickerTimeMin, _flickerTimeMax));
      _canStartRoutine = true;
   }

   public enum Direction
	{
		X, Y, 
	}

	public enum RendererType
	{
		Trail, Line, Mesh, 
	}
}
