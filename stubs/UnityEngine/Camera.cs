// Stand-in for the engine's Camera: it holds its viewport rect and target texture and projects
// orthographically (orthographicSize is half the view height in world units). Nothing is drawn: a
// render gives a frame cleared to black, handed to the camera's image effects (OnRenderImage) or
// copied to the target.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        public RenderTexture targetTexture { get; set; }

        public float orthographicSize { get; set; } = 5f;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.AllSceneObjects())
                {
                    Camera camera = go.tag == "MainCamera" ? go.GetComponent<Camera>() : null;
                    if (camera != null && camera.isActiveAndEnabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        // (0, 0) is the bottom left of the camera's view, (1, 1) the top right; z is the distance in
        // front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            float aspect = Screen.width * rect.width / Math.Max(1f, Screen.height * rect.height);
            return new Vector3(local.x / (2f * orthographicSize * aspect) + 0.5f, local.y / (2f * orthographicSize) + 0.5f, local.z);
        }

        public void Render()
        {
            RenderTexture target = targetTexture;
            RenderTexture frame = RenderTexture.GetTemporary(target != null ? target.width : Screen.width, target != null ? target.height : Screen.height);
            Array.Fill(frame.m_Pixels, Color.black);
            bool handled = false;
            foreach (MonoBehaviour effect in GetComponents<MonoBehaviour>())
            {
                if (effect.isActiveAndEnabled)
                {
                    handled |= effect.SendMessageByName("OnRenderImage", frame, target);
                }
            }
            if (!handled)
            {
                Graphics.Blit(frame, target);
            }
            RenderTexture.ReleaseTemporary(frame);
        }
    }
}
