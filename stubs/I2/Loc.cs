// Stand-in for I2 Localization (I2.Loc): terms come from the game's term table terms.csv (a Key column, then one column a language).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        string mTerm;

        void Awake() => LocalizationManager.live.Add(this);

        void OnEnable() => Apply();

        public bool SetTerm(string primary, string secondary = null)
        {
            if (LocalizationManager.GetTermTranslation(primary) == null) return false;
            LocalizationManager.live.Add(this);
            mTerm = primary;
            Apply();
            return true;
        }

        // Writes the translation into the object's text mesh (tk2d first, else a Unity TextMesh).
        internal void Apply()
        {
            var text = LocalizationManager.GetTermTranslation(mTerm);
            if (text == null) return;
            var tk = GetComponent<tk2dTextMesh>();
            if (tk) { tk.text = text; return; }
            var tm = GetComponent<TextMesh>();
            if (tm) tm.text = text;
        }
    }
    public static class LocalizationManager
    {
        internal static readonly HashSet<Localize> live = new HashSet<Localize>();
        static string language = "English";
        static List<string[]> table;

        public static string CurrentLanguage
        {
            get => language;
            set
            {
                language = value;
                live.RemoveWhere(l => !l);
                foreach (var l in new List<Localize>(live))
                {
                    l.Apply();
                    if (l.gameObject.activeInHierarchy) l.SendMessage("OnLocalize", SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        // Unknown term: null; a language without a column or an empty cell: English.
        public static string GetTermTranslation(string Term)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "terms.csv");
            // Without terms.csv the table holds only its header row, so every term is unknown:
            // lookups give null and SetTerm returns false.
            table ??= Parse(File.Exists(path) ? File.ReadAllText(path) : "Key,English");
            int col = Math.Max(1, Array.IndexOf(table[0], language));
            foreach (var row in table)
                if (row[0] == Term && row.Length > 1)
                    return col < row.Length && row[col] != "" ? row[col] : row[1];
            return null;
        }

        static List<string[]> Parse(string s)
        {
            var rows = new List<string[]>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted)
                {
                    if (c != '"') cell.Append(c);
                    else if (i + 1 < s.Length && s[i + 1] == '"') cell.Append(s[++i]);
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == ',' || c == '\n')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                    if (c == '\n') { rows.Add(row.ToArray()); row.Clear(); }
                }
                else if (c != '\r') cell.Append(c);
            }
            if (cell.Length > 0 || row.Count > 0) { row.Add(cell.ToString()); rows.Add(row.ToArray()); }
            return rows;
        }
    }
}
