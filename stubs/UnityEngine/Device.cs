// Stand-in for the engine's device APIs: screen size, touches and location are set by the host,
// vibration is counted, device information describes this machine and the stand-in's CPU renderer.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 720;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static Touch[] s_Touches = new Touch[0];

        public static int touchCount
        {
            get { return s_Touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }

        // Not part of the engine: the host sets the touches of the frames that follow.
        public static void SetTouches(params Touch[] touches)
        {
            s_Touches = touches ?? new Touch[0];
        }

        // Not part of the engine: the device's position that the host gives, as { longitude,
        // latitude } in degrees; null when it gives none.
        public static double[] location { get; private set; }

        public static void SetLocation(double[] longitudeLatitude)
        {
            location = longitudeLatitude;
        }
    }

    public static class Handheld
    {
        // Not part of the engine: how many times Vibrate was called.
        public static int vibrateCount { get; private set; }

        public static void Vibrate()
        {
            vibrateCount++;
        }
    }

    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)s_Random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public enum DeviceType
    {
        Desktop = 3,
    }

    public static class SystemInfo
    {
        public static string deviceModel
        {
            get { return RuntimeInformation.OSDescription; }
        }

        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        // A stable id of this machine.
        public static string deviceUniqueIdentifier
        {
            get { return Environment.MachineName + "-" + Environment.UserName; }
        }

        public static DeviceType deviceType
        {
            get { return DeviceType.Desktop; }
        }

        // In megabytes.
        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); }
        }

        // The stand-in runs image effects' blits on the CPU.
        public static bool supportsImageEffects
        {
            get { return true; }
        }

        public static bool supportsRenderTextures
        {
            get { return true; }
        }

        public static string graphicsDeviceName
        {
            get { return "Null Device"; }
        }

        public static Rendering.GraphicsDeviceType graphicsDeviceType
        {
            get { return Rendering.GraphicsDeviceType.Null; }
        }

        public static string graphicsDeviceVendor
        {
            get { return ""; }
        }

        public static int graphicsDeviceVendorID
        {
            get { return 0; }
        }

        public static string graphicsDeviceVersion
        {
            get { return "Null (CPU pixels)"; }
        }

        // In megabytes: there is no graphics memory.
        public static int graphicsMemorySize
        {
            get { return 0; }
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        Null = 4,
    }
}
