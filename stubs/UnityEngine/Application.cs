/*
 * Stand-in for the Unity engine (not the engine itself): Application, Debug, Random and
 * JsonUtility as src/ calls them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
        French,
        German,
        Portuguese,
        Russian,
        Spanish,
        Unknown
    }

    public static class Application
    {
        private static string dataPath;

        /// <summary>A folder that exists; the host and the tests may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    // Unity picks this folder per platform and has no setter; here it defaults to
                    // a survival-game folder under local application data, and setting it creates
                    // the folder.
                    persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "survival-game");
                }
                return dataPath;
            }
            set
            {
                Directory.CreateDirectory(value);
                dataPath = value;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// Only logged; Unity opens the URL.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.Write("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Write(Convert.ToString(message));
        }
    }

    public static class Random
    {
        /// <summary>
        /// System.Random, so a seed gives other numbers than Unity's own generator.
        /// </summary>
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>A whole number from min up to max, max excluded; min when max is not above it.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return generator.Next(min, max);
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
