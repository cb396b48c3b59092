// Stand-in for the Unity engine, a host that is not rebuilt: only the UnityEngine types and members
// that src/ calls, enough for its scripts to run off a Unity player. The player loop is in UnityPlayer.cs.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using com.unity3d.player;

namespace UnityEngine
{
    public class Transform
    {
    }

    public class Material
    {
    }

    public struct UIVertex
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[" + UnityPlayer.time.ToString("0.00") + "s] " + message);
        }
    }

    public static class Application
    {
        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }
    }

    public class GameObject
    {
        internal readonly string name;
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
            UnityPlayer.objects.Add(this);
        }

        /// <summary>
        /// Awake runs at once; Start runs before the next frame. Both are found by name, as Unity does.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            this.components.Add(component);
            Invoke(component, "Awake");
            UnityPlayer.starting.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour component in this.components.ToArray())
            {
                Invoke(component, methodName, value);
            }
        }

        internal static void Invoke(object target, string methodName, params object[] args)
        {
            target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class MonoBehaviour
    {
        /// <summary>
        /// Runs the routine to its first yield at once; the player loop resumes it on later frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            UnityPlayer.Step(routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Reads a local file at once, so it is done by the frame after it is yielded.
    /// </summary>
    public class WWW
    {
        readonly byte[] bytes;

        public WWW(string url)
        {
            this.bytes = File.Exists(url) ? File.ReadAllBytes(url) : null;
        }

        public Texture2D texture
        {
            get { return this.bytes == null ? null : new Texture2D(this.bytes); }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Holds the size read from a PNG file's header.
    /// </summary>
    public class Texture2D
    {
        public readonly int width;
        public readonly int height;

        internal Texture2D(byte[] png)
        {
            this.width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
            this.height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
        }
    }

    public delegate void AndroidJavaRunnable();

    /// <summary>
    /// The Java bridge: a Java class stands for the C# class of the same full name in the loaded
    /// assemblies, and its members are reached by name.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        readonly object target;
        protected Type type;

        internal AndroidJavaObject(object target)
        {
            this.target = target;
            this.type = target?.GetType();
        }

        public void Call(string methodName, params object[] args)
        {
            this.Invoke(methodName, args);
        }

        protected object Invoke(string methodName, object[] args)
        {
            return this.type.GetMethod(methodName).Invoke(this.target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null)
        {
            this.type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                ?? throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            this.Call(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)this.Invoke(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            object value = this.type.GetField(fieldName).GetValue(null);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
        }
    }
}
