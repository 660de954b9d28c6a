using System;
using System.Collections;
using System.Collections.Generic;

namespace I2.Loc
{
    public class Localize : UnityEngine.MonoBehaviour
    {
        public bool SetTerm(string primary, string secondary = null) => throw null;
    }
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get => throw null; set => throw null; }
        public static string GetTermTranslation(string Term) => throw null;
    }
}
