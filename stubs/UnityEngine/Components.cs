// Stand-in for Unity's camera, rendering, animation, audio and immediate-mode GUI: plain components
// that keep their state; what would be seen or heard goes to the EngineHost log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // A perspective view from the camera's position along +z; z of a screen point is the distance in front.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public float aspect => (float)Screen.width / Screen.height;

        float HalfHeight(float distance) => distance * (float)Math.Tan(fieldOfView * Math.PI / 360.0);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            float distance = position.z - eye.z, half = HalfHeight(distance);
            return new Vector3(Screen.width * 0.5f * (1f + (position.x - eye.x) / (half * aspect)),
                Screen.height * 0.5f * (1f + (position.y - eye.y) / half), distance);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            float half = HalfHeight(position.z);
            return new Vector3(eye.x + (position.x * 2f / Screen.width - 1f) * half * aspect,
                eye.y + (position.y * 2f / Screen.height - 1f) * half, eye.z + position.z);
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        // The size of what it draws, centred on its position.
        public Vector2 size;

        // Seen while any part of what it draws projects onto the main camera's screen.
        public bool isVisible
        {
            get
            {
                Camera camera = Camera.main;
                if (camera is null)
                {
                    return false;
                }
                Vector3 low = camera.WorldToScreenPoint(transform.position - (Vector3)(size * 0.5f));
                Vector3 high = camera.WorldToScreenPoint(transform.position + (Vector3)(size * 0.5f));
                return low.z > 0f && high.x >= 0f && low.x <= Screen.width && high.y >= 0f && low.y <= Screen.height;
            }
        }
    }

    public class Animator : Behaviour
    {
        public string state;
        public readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        public void Play(string stateName) => state = stateName;
        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing;
        float oneShotsEnd;

        // A one-shot counts as playing while it lasts.
        public bool isPlaying => playing || EngineHost.clock < oneShotsEnd;

        public void PlayOneShot(AudioClip clip)
        {
            EngineHost.Write("sound " + clip?.name + " on " + name);
            oneShotsEnd = Math.Max(oneShotsEnd, EngineHost.clock + (clip?.length ?? 0f));
        }

        // Starts the clip again from its beginning, playing or not.
        public void Play()
        {
            EngineHost.Write("play " + clip?.name + " on " + name);
            playing = true;
        }

        public void Pause() => Halt("pause");
        public void Stop() => Halt("stop");

        void Halt(string what)
        {
            if (playing)
            {
                EngineHost.Write(what + " " + clip?.name + " on " + name);
            }
            playing = false;
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public enum EventType { Layout, Repaint }

    // OnGUI runs once for each event of a frame: Layout, then Repaint.
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type;
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) => EngineHost.Write("GUI label: " + text);
    }
}
