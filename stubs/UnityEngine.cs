// A stand-in for the Unity engine, not the engine: only what SoundBoard.cs and its start use.
using System.Collections.Generic;

namespace UnityEngine
{
    public class SerializeField : System.Attribute {}

    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type){}
    }

    public class MonoBehaviour
    {
        List<object> components = new List<object>();

        public T AddComponent<T>() where T : new(){
            var component = new T();
            components.Add(component);
            return component;
        }
        public T GetComponent<T>(){
            foreach (var component in components){
                if (component is T found){ return found; }
            }
            return default(T);
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource
    {
        // Stands in for playing the clip.
        public void PlayOneShot(AudioClip clip){
            System.Console.WriteLine(clip.name);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// Gives a value in [0, 1), never 1, unlike Unity's Random.value, which can return 1.
        /// </summary>
        public static float value { get { return (float)random.NextDouble(); } }

        public static int Range(int min, int max){
            return random.Next(min, max);
        }
    }
}
