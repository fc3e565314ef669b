// Stand-in for the engine's Camera.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = position.x / Screen.width * 2f - 1f, y = position.y / Screen.height * 2f - 1f, aspect = (float)Screen.width / Screen.height;
			if (orthographic) return new Ray(transform.position + transform.right * (x * orthographicSize * aspect) + transform.up * (y * orthographicSize), transform.forward);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Ray(transform.position, transform.forward + transform.right * (x * t * aspect) + transform.up * (y * t));
		}
	}
}
